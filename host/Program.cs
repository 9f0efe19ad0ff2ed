using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The example host: does the engine's part for the two scenes. Typed commands stand for the
/// player's touches; after each one it prints what changed on screen.
/// </summary>
public static class Program {

	const string usage = "commands: tap <object> <method> [arg] | wait <seconds> | show <object> | kill <tag> | look | quit";

	public static void Main (string[] args) {
		PlayerPrefs.Open (args.Length > 0 ? args[0] : "prefs.txt");
		Scenes.register ();
		SceneManager.LoadScene ("main_menu");
		Engine.Frame ();
		Console.WriteLine (usage);
		look ();
		string line;
		while (!Engine.quit_requested && (line = Console.ReadLine ()) != null) {
			string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			if (words[0] == "quit") break;
			int loads = Engine.Loads;
			var before = screen ();
			run (words);
			if (Engine.Loads != loads) Console.WriteLine ("scene " + SceneManager.GetActiveScene ().name);
			else changes (before, screen ());
		}
	}

	// The named object, an active one first.
	public static GameObject find (string name) {
		return Engine.Objects.Where (o => o.name == name).OrderBy (o => !o.activeInHierarchy).FirstOrDefault ();
	}

	// Runs frames of 1/30 s.
	public static void wait (float seconds) {
		for (int i = 0; i < Math.Round (seconds * 30); i++) Engine.Frame ();
	}

	static void run (string[] words) {
		string what = words.Length > 1 ? words[1] : "";
		GameObject target = find (what);
		if (words[0] == "wait" && float.TryParse (what, out float seconds)) {
			wait (seconds);
		} else if (words[0] == "kill" && words.Length == 2) {
			foreach (GameObject o in GameObject.FindGameObjectsWithTag (what)) UnityEngine.Object.Destroy (o);
			Engine.Frame ();
		} else if (words[0] == "look") {
			look ();
		} else if (target == null && (words[0] == "tap" || words[0] == "show")) {
			Console.WriteLine ("no object " + what);
		} else if (words[0] == "tap" && !target.activeInHierarchy) {
			Console.WriteLine (what + " is hidden");
		} else if (words[0] == "show") {
			target.SetActive (true);
		} else if (words[0] == "tap" && words.Length == 3) {
			target.SendMessage (words[2]);
		} else if (words[0] == "tap" && words.Length > 3) {
			target.SendMessage (words[2], argument (target, words[2], string.Join (" ", words.Skip (3))));
		} else {
			Console.WriteLine (usage);
		}
	}

	// A whole number, the name of an object for a GameObject parameter, or text.
	static object argument (GameObject target, string method, string text) {
		Type type = target.GetComponents<MonoBehaviour> ().Select (c => c.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			.Where (m => m != null && m.GetParameters ().Length == 1).Select (m => m.GetParameters ()[0].ParameterType).FirstOrDefault ();
		if (type == typeof (GameObject)) return find (text);
		if (type != typeof (string) && int.TryParse (text, out int number)) return number;
		return text;
	}

	// What an object shows: its text, else its image's sprite.
	static string shows (GameObject o) {
		return o.GetComponent<Text> ()?.text ?? o.GetComponent<Image> ()?.sprite?.name;
	}

	// Each object's activity and what it shows.
	static Dictionary<GameObject, (bool shown, string text)> screen () {
		return Engine.Objects.ToDictionary (o => o, o => (o.activeInHierarchy, shows (o)));
	}

	// Names the topmost object that was shown or hidden, and each visible text or sprite that changed.
	static void changes (Dictionary<GameObject, (bool shown, string text)> before, Dictionary<GameObject, (bool shown, string text)> after) {
		bool shown_before (GameObject o) { return before.TryGetValue (o, out var b) && b.shown; }
		bool shown_after (GameObject o) { return after.TryGetValue (o, out var a) && a.shown; }
		foreach (GameObject o in before.Keys.Union (after.Keys)) {
			GameObject parent = o.transform.parent?.gameObject;
			bool parent_flipped = parent is not null && shown_before (parent) != shown_after (parent);
			if (shown_before (o) != shown_after (o) && !parent_flipped)
				Console.WriteLine ((shown_after (o) ? "shown " : "hidden ") + o.name);
			if (shown_after (o) && after[o].text != null && (!before.ContainsKey (o) || before[o].text != after[o].text))
				Console.WriteLine ((o.GetComponent<Text> () ? "text " : "sprite ") + o.name + ": " + after[o].text);
		}
	}

	static void look () {
		foreach (GameObject o in Engine.Objects.Where (o => o.activeInHierarchy)) {
			string text = shows (o);
			Console.WriteLine ("  " + o.name + (text != null ? ": " + text : ""));
		}
	}
}
