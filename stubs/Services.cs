// Stand-in for the Unity engine: time, prefs, logging, the device, scenes, audio, animation,
// physics and UI, each in its plainest form. It is not Unity's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class Time {
		public static float deltaTime, timeSinceLevelLoad, time;
		public static float timeScale = 1;
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction {
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation : YieldInstruction {
		internal string scene;
		public float progress;
		public bool isDone, allowSceneActivation = true;
	}

	// Values live in memory and, once a file is opened, are read from it and written back on
	// every change.
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> values = new Dictionary<string, object> ();
		static string file;

		public static void Open (string path) {
			values.Clear ();
			file = path;
			if (file == null || !File.Exists (file)) return;
			foreach (string[] line in File.ReadAllLines (file).Select (l => l.Split ('\t'))) {
				if (line.Length != 3) continue;
				values[line[1]] = line[0] == "int" ? int.Parse (line[2]) : line[2];
			}
		}

		public static bool HasKey (string key) { return values.ContainsKey (key); }
		public static int GetInt (string key, int default_value = 0) {
			return values.TryGetValue (key, out object v) && v is int i ? i : default_value;
		}
		public static string GetString (string key, string default_value = "") {
			return values.TryGetValue (key, out object v) && v is string s ? s : default_value;
		}
		public static void SetInt (string key, int value) { set (key, value); }
		public static void SetString (string key, string value) { set (key, value); }

		static void set (string key, object value) {
			values[key] = value;
			if (file != null)
				File.WriteAllLines (file, values.Select (p => (p.Value is int ? "int" : "string") + "\t" + p.Key + "\t" + p.Value));
		}
	}

	public static class Debug {
		public static void Log (object message) { Engine.output (message?.ToString ()); }
		public static void LogError (object message) { Engine.output ("Error: " + message); }
	}

	public enum RuntimePlatform { WindowsEditor, WindowsPlayer, OSXPlayer, LinuxPlayer, IPhonePlayer, Android }

	public static class Application {
		// Build settings; an unset project keeps these defaults.
		public static string identifier = "com.Company.ProductName";
		public static string companyName = "DefaultCompany";

		// The phone the game is made for.
		public static RuntimePlatform platform = RuntimePlatform.Android;

		public static void OpenURL (string url) { Engine.output ("open " + url); }

		public static void Quit () {
			Engine.output ("quit");
			Engine.quit_requested = true;
		}
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1, SystemSetting = -2;
	}

	public enum ScreenOrientation { Portrait = 1, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

	public static class Screen {
		public static int sleepTimeout = SleepTimeout.SystemSetting;
		public static ScreenOrientation orientation = ScreenOrientation.Portrait;
	}

	public class Sprite : Object { }

	public class SpriteRenderer : Behaviour { }

	public class AudioClip : Object {
		public float length;
	}

	public class AudioSource : Behaviour {
		public bool mute;

		/// <summary>
		/// The volume argument is ignored; a call only writes a line of output.
		/// </summary>
		public void PlayOneShot (AudioClip clip, float volume = 1f) {
			if (!mute) Engine.output ("sound " + clip?.name + " on " + name);
		}
	}

	public class Animator : Behaviour {
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		public bool GetBool (string name) { return bools.TryGetValue (name, out bool b) && b; }
		public void SetBool (string name, bool value) { bools[name] = value; }
	}

	public class AnimationClip : Object {
		public float length;
	}

	public class AnimationState {
		public float length;
	}

	public class Animation : Behaviour {
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();

		public AnimationState this[string name] { get { return states.TryGetValue (name, out AnimationState s) ? s : null; } }

		public void AddClip (AnimationClip clip, string new_name) { states[new_name] = new AnimationState { length = clip.length }; }

		public void CrossFade (string animation) { Engine.output ("animation " + animation + " on " + name); }
	}

	public class AnimationCurve {
		float start_time, start_value, end_time = 1, end_value;

		public static AnimationCurve Linear (float time_start, float value_start, float time_end, float value_end) {
			return new AnimationCurve { start_time = time_start, start_value = value_start, end_time = time_end, end_value = value_end };
		}

		public float Evaluate (float time) {
			return Mathf.Lerp (start_value, end_value, (time - start_time) / (end_time - start_time));
		}
	}

	public class CapsuleCollider : Component {
		public float radius = 0.5f;
		public Vector3 center;
	}

	public struct LayerMask {
		public int value;
		public static implicit operator int (LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask (int value) { return new LayerMask { value = value }; }
	}

	// The world is one flat ground at y = 0 on layer 0.
	public static class Physics {
		public static bool CheckCapsule (Vector3 start, Vector3 end, float radius, int layer_mask) {
			return (layer_mask & 1) != 0 && Math.Min (start.y, end.y) - radius <= 0;
		}
	}

	public static class Gizmos {
		public static Color color;
		/// <summary>
		/// Draws nothing, unlike Unity, which draws a solid sphere in the Scene view.
		/// </summary>
		public static void DrawSphere (Vector3 center, float radius) { }
	}

	public class PropertyAttribute : Attribute { }
	public class HideInInspector : Attribute { }
	public class RangeAttribute : PropertyAttribute {
		/// <summary>
		/// The limits are dropped, where Unity's RangeAttribute keeps them in its min and max
		/// fields.
		/// </summary>
		public RangeAttribute (float min, float max) { }
	}
}

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public string name;
	}

	public static class SceneManager {
		public static Scene GetActiveScene () { return new Scene { name = Engine.active_scene }; }

		public static void LoadScene (string name) { Engine.load (name); }

		// Progress climbs a frame at a time and holds at 0.9 until activation is allowed.
		public static AsyncOperation LoadSceneAsync (string name) {
			Engine.pending = new AsyncOperation { scene = name };
			return Engine.pending;
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text = "";
	}

	public class Image : Behaviour {
		public Sprite sprite;
		public float fillAmount = 1;
	}

	public class Button : Behaviour { }
}

// The namespace only: a script names it, none uses its types.
namespace UnityEngine.AI {
	internal class NavMeshAgent : Behaviour { }
}
