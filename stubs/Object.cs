// Stand-in for the Unity engine: objects, components and the transform hierarchy, written from
// what src/ calls. It is not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		string own_name = "";
		internal bool destroyed;

		public virtual string name { get { return own_name; } set { own_name = value; } }

		// A destroyed object counts as null, as in the engine.
		public static implicit operator bool (Object o) { return !(o is null) && !o.destroyed; }

		public static bool operator == (Object a, Object b) {
			bool a_gone = !a, b_gone = !b;
			if (a_gone || b_gone) return a_gone && b_gone;
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) { return !(a == b); }

		public static void Destroy (Object obj, float seconds = 0f) {
			if (obj) Engine.doomed.Add ((obj, Time.time + seconds));
		}

		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			GameObject source = original as GameObject ?? (original as Component).gameObject;
			GameObject copy = Engine.clone (source, null);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.refresh (copy);
			if (original is GameObject) return copy as T;
			return copy.components[source.components.IndexOf (original as Component)] as T;
		}

		public static Object FindObjectOfType (Type type) {
			return FindObjectsOfType (type).FirstOrDefault ();
		}

		// The array's runtime type is type[], so callers can cast it with `as T[]`.
		public static Object[] FindObjectsOfType (Type type) {
			var found = Engine.objects.Where (o => o.activeInHierarchy && !o.destroyed)
				.SelectMany (o => o.components).Where (type.IsInstanceOfType).ToArray ();
			var array = Array.CreateInstance (type, found.Length);
			Array.Copy (found, array, found.Length);
			return (Object[])array;
		}

		public static void DontDestroyOnLoad (Object target) {
			(target as GameObject ?? (target as Component).gameObject).transform.root.gameObject.kept = true;
		}

		public override bool Equals (object other) { return base.Equals (other); }
		public override int GetHashCode () { return base.GetHashCode (); }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Component : Object {
		internal bool awoken, on, started;

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }

		/// <summary>
		/// Searches this object, then each child depth first, whatever their active state; Unity's
		/// GetComponentInChildren skips components on inactive objects unless told to include them.
		/// </summary>
		public T GetComponentInChildren<T> () {
			T own = GetComponent<T> ();
			if (own != null) return own;
			foreach (Transform child in transform.children) {
				T found = child.GetComponentInChildren<T> ();
				if (found != null) return found;
			}
			return default;
		}

		public void SendMessage (string method) { gameObject.SendMessage (method); }
		public void SendMessage (string method, object value) { gameObject.SendMessage (method, value); }

		internal Component copy_to (GameObject owner) {
			var copy = (Component)MemberwiseClone ();
			copy.gameObject = owner;
			copy.awoken = copy.on = copy.started = false;
			return copy;
		}
	}

	public class Behaviour : Component {
		bool is_enabled = true;
		public bool enabled { get { return is_enabled; } set { is_enabled = value; Engine.refresh (gameObject); } }
	}

	public class Coroutine { }

	public class MonoBehaviour : Behaviour {
		public Coroutine StartCoroutine (IEnumerator routine) {
			if (!gameObject.activeInHierarchy) {
				Debug.LogError ("Coroutine couldn't be started because " + name + " is inactive");
				return null;
			}
			var running = new Engine.Routine { owner = this, steps = routine };
			Engine.routines.Add (running);
			Engine.step (running);
			return new Coroutine ();
		}

		public Coroutine StartCoroutine (string method) {
			return StartCoroutine ((IEnumerator)Engine.find (GetType (), method, false).Invoke (this, null));
		}

		public void StopAllCoroutines () { Engine.stop_routines (this); }

		public void Invoke (string method, float seconds) {
			Engine.invokes.Add ((this, method, Time.time + seconds));
		}

		public static void print (object message) { Debug.Log (message); }
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component> ();
		internal bool kept, prefab;
		bool active = true;

		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public string tag { get; set; } = "Untagged";
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get { return active && !prefab && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		// A RectTransform among the types becomes the object's transform, as on a UI object.
		public GameObject (string name, params Type[] types) {
			this.name = name;
			transform = types.Contains (typeof (RectTransform)) ? new RectTransform () : new Transform ();
			transform.gameObject = this;
			components.Add (transform);
			Engine.objects.Add (this);
			foreach (Type type in types.Where (t => !typeof (Transform).IsAssignableFrom (t)))
				AddComponent (type);
		}

		public Component AddComponent (Type type) {
			var component = (Component)Activator.CreateInstance (type);
			component.gameObject = this;
			components.Add (component);
			Engine.refresh (this);
			return component;
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }

		public T[] GetComponents<T> () { return components.OfType<T> ().ToArray (); }

		public void SetActive (bool value) {
			if (active == value) return;
			active = value;
			Engine.refresh (this);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return FindGameObjectsWithTag (tag).FirstOrDefault ();
		}

		/// <summary>
		/// An undefined tag just gives an empty array here, where Unity throws for a tag missing
		/// from the tag manager.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.objects.Where (o => o.tag == tag && o.activeInHierarchy).ToArray ();
		}

		public void SendMessage (string method) { Engine.send (this, method, Engine.no_value, true); }
		public void SendMessage (string method, object value) { Engine.send (this, method, value, true); }
		public void SendMessage (string method, SendMessageOptions options) {
			Engine.send (this, method, Engine.no_value, options == SendMessageOptions.RequireReceiver);
		}

		public void SendMessageUpwards (string method) { SendMessageUpwards (method, Engine.no_value); }

		/// <summary>
		/// Passes false as the receiver flag that SendMessage passes as true, while Unity's
		/// SendMessageUpwards defaults to RequireReceiver.
		/// </summary>
		public void SendMessageUpwards (string method, object value) {
			for (Transform t = transform; t != null; t = t.parent)
				Engine.send (t.gameObject, method, value, false);
		}
	}

	public class Transform : Component {
		Transform parent_transform;
		internal readonly List<Transform> children = new List<Transform> ();

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		Vector3 lossy_scale { get { return parent == null ? localScale : Vector3.Scale (parent.lossy_scale, localScale); } }

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * Vector3.Scale (parent.lossy_scale, localPosition); }
			set {
				localPosition = parent == null ? value
					: Vector3.Scale (Vector3.inverse (parent.lossy_scale), Quaternion.Inverse (parent.rotation) * (value - parent.position));
			}
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value; }
		}

		// Reparenting keeps the world position and rotation; null detaches.
		public Transform parent {
			get { return parent_transform; }
			set {
				Vector3 world_position = position;
				Quaternion world_rotation = rotation;
				parent_transform?.children.Remove (this);
				parent_transform = value;
				value?.children.Add (this);
				position = world_position;
				rotation = world_rotation;
				Engine.refresh (gameObject);
			}
		}

		public Transform root { get { return parent == null ? this : parent.root; } }

		/// <summary>
		/// Matches only direct children by exact name, where Unity's Find also follows paths split
		/// by slashes.
		/// </summary>
		public Transform Find (string child_name) { return children.FirstOrDefault (c => c.name == child_name); }

		public void LookAt (Transform target) { LookAt (target.position); }

		public void LookAt (Vector3 point) {
			if (point != position) rotation = Quaternion.LookRotation (point - position);
		}

		public void Rotate (float x, float y, float z) { localRotation = localRotation * Quaternion.Euler (x, y, z); }

		public Vector3 InverseTransformDirection (Vector3 direction) { return Quaternion.Inverse (rotation) * direction; }

		internal void attach (Transform new_parent) {
			parent_transform = new_parent;
			new_parent.children.Add (this);
		}
	}

	public class RectTransform : Transform {
		public Vector2 anchoredPosition {
			get { return new Vector2 (localPosition.x, localPosition.y); }
			set { localPosition = new Vector3 (value.x, value.y, localPosition.z); }
		}
	}
}
