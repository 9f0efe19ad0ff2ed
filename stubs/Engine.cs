// Stand-in for the Unity engine: the frame loop, the script lifecycle, messages and scene loading,
// in their plainest form. It is not Unity's code. A host registers scenes built in code and runs
// frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator steps;
			public int after_frame;
			public float after_time;
			public bool done;
		}

		// Where logged lines, opened addresses, sounds and animations go.
		public static Action<string> output = Console.WriteLine;
		// Exceptions thrown by scripts: logged and passed over, as the engine does.
		public static readonly List<Exception> exceptions = new List<Exception> ();
		public static bool quit_requested;

		internal static readonly object no_value = new object ();
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Routine> routines = new List<Routine> ();
		internal static readonly List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)> ();
		internal static readonly List<(Object target, float due)> doomed = new List<(Object, float)> ();
		internal static AsyncOperation pending;
		internal static string active_scene = "";
		internal static int frame;
		// Timers fall due this much early, so that summed frame times do not cost a frame.
		const float early = 1e-4f;
		static bool building;
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo> ();

		public static IReadOnlyList<GameObject> Objects { get { return objects; } }
		public static int Loads { get; private set; }

		public static void AddScene (string name, Action build) { scenes[name] = build; }

		// Forgets every object and timer; prefs go back to memory only.
		public static void Reset () {
			foreach (GameObject o in objects) {
				o.destroyed = true;
				o.components.ForEach (c => c.destroyed = true);
			}
			objects.Clear ();
			routines.Clear ();
			invokes.Clear ();
			doomed.Clear ();
			exceptions.Clear ();
			pending = null;
			quit_requested = false;
			frame = 0;
			Time.time = Time.timeSinceLevelLoad = Time.deltaTime = 0;
			Time.timeScale = 1;
			PlayerPrefs.Open (null);
		}

		// Takes an object and its children out of the scene, to be copied by Instantiate.
		public static GameObject Prefab (GameObject original) {
			original.prefab = true;
			objects.Remove (original);
			foreach (Transform child in original.transform.children) Prefab (child.gameObject);
			return original;
		}

		// Destroys the old scene (but kept objects), builds the named one, then wakes it.
		internal static void load (string name) {
			foreach (GameObject o in objects.Where (o => o.transform.parent == null && !o.kept).ToList ())
				destroy_now (o);
			active_scene = name;
			Loads++;
			Time.timeSinceLevelLoad = 0;
			building = true;
			try {
				scenes[name] ();
			} finally {
				building = false;
			}
			foreach (GameObject o in objects.Where (o => o.transform.parent == null).ToList ())
				refresh (o);
		}

		public static void Frame (float seconds = 1f / 30) {
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			var behaviours = objects.SelectMany (o => o.components).OfType<MonoBehaviour> ().ToList ();
			foreach (MonoBehaviour b in behaviours.Where (b => b.on && !b.started)) {
				b.started = true;
				call (b, "Start");
			}
			foreach (MonoBehaviour b in behaviours) if (b.on && b.started) call (b, "Update");
			foreach (MonoBehaviour b in behaviours) if (b.on && b.started) call (b, "FixedUpdate");
			foreach (var due in invokes.Where (i => i.due <= Time.time + early).ToList ()) {
				invokes.Remove (due);
				if (due.owner) call (due.owner, due.method);
			}
			foreach (Routine r in routines.ToList ())
				if (!r.done && frame > r.after_frame && Time.time + early >= r.after_time) step (r);
			if (pending != null) {
				pending.progress = Math.Min (0.9f, pending.progress + 0.3f);
				if (pending.allowSceneActivation && pending.progress == 0.9f) {
					AsyncOperation done = pending;
					pending = null;
					load (done.scene);
					done.progress = 1;
					done.isDone = true;
				}
			}
			foreach (var due in doomed.Where (d => d.due <= Time.time + early).ToList ()) {
				doomed.Remove (due);
				if (due.target is GameObject o) destroy_now (o);
			}
		}

		// Runs a coroutine to its next yield and notes what it waits for.
		internal static void step (Routine r) {
			bool more;
			try {
				more = r.steps.MoveNext ();
			} catch (Exception e) {
				report (e);
				more = false;
			}
			if (!more) {
				r.done = true;
				routines.Remove (r);
				return;
			}
			r.after_frame = frame;
			r.after_time = r.steps.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
		}

		internal static void stop_routines (MonoBehaviour owner) {
			foreach (Routine r in routines.Where (r => r.owner == (object)owner).ToList ()) {
				r.done = true;
				routines.Remove (r);
			}
		}

		// Brings each behaviour of the object and its children in line with its activity:
		// Awake once and OnEnable when it becomes active, OnDisable when it stops.
		internal static void refresh (GameObject o) {
			if (building || o.prefab || o.destroyed) return;
			foreach (Behaviour b in o.components.OfType<Behaviour> ().ToList ()) {
				bool should = o.activeInHierarchy && b.enabled;
				if (should && !b.on) {
					if (!b.awoken) {
						b.awoken = true;
						call (b, "Awake");
						if (!o.activeInHierarchy || !b.enabled) continue;
					}
					b.on = true;
					call (b, "OnEnable");
				} else if (!should && b.on) {
					b.on = false;
					call (b, "OnDisable");
					if (b is MonoBehaviour m) stop_routines (m);
				}
			}
			foreach (Transform child in o.transform.children.ToList ()) refresh (child.gameObject);
		}

		static void destroy_now (GameObject o) {
			if (o.destroyed) return;
			foreach (Transform child in o.transform.children.ToList ()) destroy_now (child.gameObject);
			foreach (Component c in o.components) {
				if (c.on) {
					c.on = false;
					call (c, "OnDisable");
				}
				if (c.awoken) call (c, "OnDestroy");
				if (c is MonoBehaviour m) stop_routines (m);
				c.destroyed = true;
			}
			o.destroyed = true;
			objects.Remove (o);
			o.transform.parent?.children.Remove (o.transform);
		}

		internal static GameObject clone (GameObject source, Transform parent) {
			var copy = source.transform is RectTransform ? new GameObject (source.name, typeof (RectTransform)) : new GameObject (source.name);
			copy.tag = source.tag;
			if (!source.activeSelf) copy.SetActive (false);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			if (parent != null) copy.transform.attach (parent);
			copy.components.AddRange (source.components.Skip (1).Select (c => c.copy_to (copy)));
			foreach (Transform child in source.transform.children) clone (child.gameObject, copy.transform);
			return copy;
		}

		// Calls the method on every behaviour of an active object; an argument goes to a method
		// that takes one.
		internal static void send (GameObject o, string method, object value, bool require) {
			if (!o.activeInHierarchy) return;
			bool received = false;
			foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour> ().ToList ()) {
				MethodInfo m = find (b.GetType (), method, value != no_value) ?? find (b.GetType (), method, value == no_value);
				if (m == null) continue;
				received = true;
				object[] args = m.GetParameters ().Length == 0 ? null : new[] { value == no_value ? null : value };
				invoke (b, m, args);
			}
			if (!received && require) Debug.LogError ("SendMessage " + method + " has no receiver!");
		}

		internal static MethodInfo find (Type type, string method, bool with_value) {
			if (!methods.TryGetValue ((type, method, with_value), out MethodInfo found)) {
				for (Type t = type; t != null && found == null; t = t.BaseType)
					found = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault (m => m.Name == method && m.GetParameters ().Length == (with_value ? 1 : 0));
				methods[(type, method, with_value)] = found;
			}
			return found;
		}

		static void call (Component c, string method) {
			MethodInfo m = find (c.GetType (), method, false);
			if (m != null) invoke (c, m, null);
		}

		static void invoke (Component c, MethodInfo m, object[] args) {
			try {
				m.Invoke (c, args);
			} catch (TargetInvocationException e) {
				report (e.InnerException);
			}
		}

		static void report (Exception e) {
			exceptions.Add (e);
			Debug.LogError (e.GetType ().Name + ": " + e.Message + "\n" + e.StackTrace?.Split ('\n').FirstOrDefault ());
		}
	}
}
