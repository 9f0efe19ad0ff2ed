using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Runs the example's scenes on the engine stand-in, prefs in memory, and fails a test on any
/// exception a script threw.
/// </summary>
public class Game : IDisposable {

	protected readonly List<string> lines = new List<string> ();

	public Game () {
		Engine.Reset ();
		Engine.output = lines.Add;
		Scenes.register ();
		GameManager.make_weapon_selection = false;
		IngameGui.rate_us_iterator = 1;
		main_menu_1.mission_no = 0;
	}

	public void Dispose () {
		Assert.Empty (Engine.exceptions);
	}

	protected void load (string scene) {
		SceneManager.LoadScene (scene);
		Engine.Frame ();
	}

	protected void level (int level_no, int character = 1) {
		game_data.Instance.level_no = level_no;
		PlayerPrefs.SetInt ("character_sel_1", character);
		load ("level");
	}

	protected GameObject find (string name) {
		return Program.find (name);
	}

	protected T get<T> (string name) {
		return find (name).GetComponent<T> ();
	}

	protected bool shown (string name) {
		return find (name).activeInHierarchy;
	}

	protected string text (string name) {
		return get<Text> (name).text;
	}

	protected void tap (string name, string method, object value = null) {
		if (value == null) find (name).SendMessage (method);
		else find (name).SendMessage (method, value);
	}

	protected void wait (float seconds) {
		Program.wait (seconds);
	}

	protected int count (string tag) {
		return GameObject.FindGameObjectsWithTag (tag).Length;
	}
}

/// <summary>
/// Counts the messages that objects outside this code (the player, enemies) would handle.
/// </summary>
public class receiver : MonoBehaviour {
	public List<string> calls = new List<string> ();
	void game_end () { calls.Add ("game_end"); }
	void die_with_air_strike () { calls.Add ("die " + Time.time); }
	void change_tex (int number) { calls.Add ("tex " + number); }
}
