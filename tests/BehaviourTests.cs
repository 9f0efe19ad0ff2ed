/*
 * xUnit tests of the game's behaviours built on the stub engine. Each test makes small scenes from
 * GameObjects, or loads a level through the inherited Game helpers. It then advances time with
 * Engine.Frame or wait and taps buttons. It checks world positions, which panels are shown,
 * PlayerPrefs values and the strings gathered in lines. The tests share the stub's static state:
 * Engine.Objects, PlayerPrefs and the lines list.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BehaviourTests : Game {

	/// <summary>
	/// The new object has no parent, so the stub Transform stores the given world position straight
	/// into localPosition.
	/// </summary>
	GameObject make (string name, float x = 0, float y = 0, float z = 0) {
		var o = new GameObject (name);
		o.transform.position = new Vector3 (x, y, z);
		return o;
	}

	[Fact]
	public void air_strike_flies_over_the_player_and_strikes_each_soldier () {
		level (1);
		GameObject[] soldiers = { make ("a"), make ("b") };
		foreach (GameObject s in soldiers) {
			s.tag = "enemy_soldier";
			s.AddComponent<receiver> ();
		}
		// The strike object is inactive until here, so its script first runs on the next frame.
		find ("air_strike").SetActive (true);
		Engine.Frame ();
		Transform strike = find ("air_strike").transform;
		Assert.Equal (new Vector3 (0, 0, -45), strike.position);
		// The strike holds at z = -45 for about 1.4 s, then moves forward. At 1.6 s it is between
		// -44 and -30. At 3.6 s it rests at 155, 200 units from its start.
		wait (1.4f);
		Assert.Equal (-45, strike.position.z);
		wait (0.2f);
		Assert.InRange (strike.position.z, -44, -30);
		wait (2);
		Assert.Equal (155, strike.position.z, 3);
		// Each soldier's receiver must hold exactly one call whose second word parses as a time.
		// The second soldier's call must come 0.1 s after the first one's.
		float[] times = soldiers.Select (s => float.Parse (s.GetComponent<receiver> ().calls.Single ().Split (' ')[1])).ToArray ();
		Assert.Equal (0.1f, times[1] - times[0], 2);
		// After a further 4.5 s, no object named air_strike remains.
		wait (4.5f);
		Assert.DoesNotContain (Engine.Objects, o => o.name == "air_strike");
	}

	[Fact]
	public void air_strike_without_player_logs () {
		var strike = make ("strike");
		// No level is loaded in this test, so the strike script has no player to find on its first
		// frame.
		strike.AddComponent<air_strike_movement> ();
		Engine.Frame ();
		Assert.Contains ("Player not found", lines);
	}

	[Fact]
	public void tutorial_runs_once_through_its_steps () {
		level (1);
		tap ("entry_characters", "skip");
		Engine.Frame ();
		// Each tutorial tap moves the stored "tut" step forward: 1, then 2, then 3, then 5 on
		// completion. Only the panel for the current step stays shown.
		Assert.True (shown ("move_tut_panel") && tutorial.is_tut_running && PlayerPrefs.GetInt ("tut") == 1);
		tap ("tutorial", "Zoom_tut");
		Assert.True (!shown ("move_tut_panel") && shown ("zoom_btn_panel") && PlayerPrefs.GetInt ("tut") == 2);
		tap ("tutorial", "zoom_move_tut");
		Assert.True (!shown ("zoom_btn_panel") && shown ("shoot_tut_panel") && PlayerPrefs.GetInt ("tut") == 3);
		tap ("tutorial", "complete_tut");
		Assert.True (!shown ("tutorial") && !tutorial.is_tut_running && PlayerPrefs.GetInt ("tut") == 5);
		// Reloading with "tut" already at 5 shows the tutorial object without its first panel, so
		// the steps do not run a second time.
		level (1);
		tap ("entry_characters", "skip");
		Engine.Frame ();
		Assert.True (shown ("tutorial") && !shown ("move_tut_panel"));
	}

	[Fact]
	public void tester_drives_the_health_bar () {
		level (1);
		make ("tester").AddComponent<tester> ().health_bar_obj = find ("health_bar");
		Transform fill = find ("health_fill").transform;
		// Both asserted pairs fit localPosition.x = -1.5 × (1 − scale.x). At scale 0.7 that gives
		// -1.5 × 0.3 = -0.45, and at scale 0 it gives -1.5. The bar shrinks toward a fixed left
		// edge.
		wait (2.1f);
		Assert.Equal (new Vector3 (0.7f, 1, 1), fill.localScale);
		Assert.Equal (-0.45f, fill.localPosition.x, 4);
		wait (3);
		Assert.Equal (0.35f, fill.localScale.x, 4);
		wait (5);
		Assert.Equal (0, fill.localScale.x);
		Assert.Equal (-1.5f, fill.localPosition.x, 4);
		// The "called" lines must appear in order 1, 2, 3, one for each step of the health change.
		Assert.Equal (new[] { "called 1", "called 2", "called 3" }, lines.Where (l => l.StartsWith ("called")));
	}

	[Fact]
	public void controls_and_in_game_panel_hide_and_show () {
		level (1);
		tap ("Ingamegui", "make_controls_false");
		Assert.False (shown ("controls"));
		tap ("Ingamegui", "DeactivateInGamePanel");
		Assert.False (shown ("ingame_panel"));
		tap ("Ingamegui", "ActivateInGamePanel");
		Assert.True (shown ("ingame_panel"));
	}

	[Fact]
	public void movers_move () {
		var spin = make ("spin").AddComponent<rotate> ();
		var odd = make ("odd").AddComponent<rotate> ();
		odd.rotate_along = "w";
		var car = make ("car").AddComponent<moving_car_script> ();
		car.first_pos = make ("first").transform;
		car.sec_pos = make ("second", 2).transform;
		var looker = make ("looker").AddComponent<look_at_player> ();
		make ("player", 10).tag = "Player";
		var hint = make ("hint").AddComponent<hint_mover> ();
		hint.get_enemy_obj (make ("enemy", 0, 0, 5));
		var spinner = make ("spinner").AddComponent<testing> ();
		make ("tester1").AddComponent<tester1> ().player1 = spinner.gameObject;
		var swing = make ("swing", 5).AddComponent<testing1> ();
		swing.can_vibrate = true;
		var spawner = make ("spawner").AddComponent<testing_ins> ();
		spawner.obj = Engine.Prefab (make ("block"));
		GameObject parent = make ("parent", 1);
		GameObject child = make ("child", 3);
		// The child stays at world x = 3 because setting parent keeps world position. The
		// disbale_parent script on it must detach it within one frame, as the asserts after the
		// frame show.
		child.transform.parent = parent.transform;
		child.AddComponent<disbale_parent> ();
		make ("short").AddComponent<destroy_after> ();
		var hide = make ("hide").AddComponent<diable_after> ();
		Engine.Frame ();
		// One frame turns the spinner by 10/30 degrees about y. The rotate_along value "w" is not
		// an axis, so it only logs a complaint naming the object.
		Assert.Equal (Quaternion.Euler (0, 10 / 30f, 0), spin.transform.rotation);
		Assert.Contains ("please! check your cordinate for rotating for odd", lines);
		Assert.Equal (Quaternion.Euler (0, 100, 0), spinner.transform.rotation);
		Assert.Null (child.transform.parent);
		Assert.Equal (3, child.transform.position.x);
		wait (0.4f);
		Assert.Equal (2, car.transform.position.x);
		// The hint pointed at the enemy is destroyed by 0.4 s. The stub's bool conversion treats a
		// destroyed object as false, so Assert.False passes.
		Assert.False (hint);
		wait (1.2f);
		Assert.Equal (2, car.transform.position.x);
		Assert.False (hide.gameObject.activeSelf);
		// The looker must face the player placed at x = 10, so its forward vector ends within 0.02
		// of (1, 0, 0).
		Assert.InRange (Vector3.Distance (new Vector3 (1, 0, 0), looker.transform.rotation * Vector3.forward), 0, 0.02f);
		wait (1.5f);
		// The car goes from first (x = 0) to second (x = 2) by 0.4 s. It is still at 2 at 1.6 s
		// and back at 0 by 3.1 s.
		Assert.Equal (0, car.transform.position.x);
		Assert.DoesNotContain (Engine.Objects, o => o.name == "short");
		wait (0.6f);
		// By 3.7 s exactly one block clone exists, at y = -1.39. Three seconds later the newest
		// clone is at -0.39.
		Assert.Equal (new[] { -1.39f }, Engine.Objects.Where (o => o.name == "block(Clone)").Select (o => o.transform.position.y));
		wait (3);
		Assert.Equal (-0.39f, Engine.Objects.Last (o => o.name == "block(Clone)").transform.position.y, 4);
		// Over 45 frames the swing starting at x = 5 reaches 2 and 8, so it moves 3 units each
		// way.
		var swings = Enumerable.Range (0, 45).Select (i => { Engine.Frame (); return swing.transform.position.x; }).ToList ();
		Assert.Equal (new[] { 2f, 8f }, new[] { swings.Min (), swings.Max () });
	}

	[Fact]
	public void popups_animations_and_labels () {
		var popup_object = make ("popup");
		// The popup is inactive while its fields are set, so it starts working only after curve,
		// scales and next_obj are assigned.
		popup_object.SetActive (false);
		var popup = popup_object.AddComponent<popup_scaling_disable> ();
		popup.curve = AnimationCurve.Linear (0, 0, 1, 1);
		popup.initial_scale_factor = 0.5f;
		popup.final_scale_factor = 1;
		popup.next_obj = new[] { make ("next") };
		popup_object.SetActive (true);
		Engine.Frame ();
		// The next object is still hidden after one frame and shown by 0.6 s. By 1.1 s the popup's
		// x scale has grown from 0.5 to 1 along the linear curve.
		Assert.False (shown ("next"));
		wait (0.6f);
		Assert.True (shown ("next"));
		wait (0.5f);
		Assert.Equal (1, popup.transform.localScale.x, 3);

		var sounding = make ("sounding");
		sounding.AddComponent<AudioSource> ();
		var sound_popup = sounding.AddComponent<popup_scaling_disable> ();
		sound_popup.curve = popup.curve;
		sound_popup.next_obj = new[] { make ("after_sound") };
		sound_popup.is_sound_depended = true;
		sound_popup.hit_sound = new AudioClip { name = "hit", length = 1 };
		sound_popup.sound_end_effect = Engine.Prefab (make ("burst"));
		// The sound-dependent popup plays its hit clip and spawns a burst clone at (-22, -22,
		// -22). It shows after_sound between 0.4 s and 0.6 s.
		wait (0.4f);
		Assert.Contains ("sound hit on sounding", lines);
		Assert.Equal (new Vector3 (-22, -22, -22), find ("burst(Clone)").transform.position);
		Assert.False (shown ("after_sound"));
		wait (0.2f);
		Assert.True (shown ("after_sound"));

		var animated = make ("animated");
		animated.SetActive (false);
		animated.AddComponent<Animation> ().AddClip (new AnimationClip { length = 0.5f }, "fired_anim_1");
		animated.AddComponent<on_enable_anim> ();
		animated.AddComponent<fade> ().anim_name = "fade_in";
		animated.SetActive (true);
		Engine.Frame ();
		tap ("animated", "fade_in");
		// Enabling plays fired_anim_1, and the fade_in tap plays fade_in. After the clip's 0.5 s
		// length, the object has turned itself off.
		Assert.Equal (new[] { "animation fired_anim_1 on animated", "animation fade_in on animated" }, lines.Where (l => l.StartsWith ("animation")));
		wait (0.5f);
		Assert.False (animated.activeSelf);

		var tip = make ("tip").AddComponent<Text> ();
		tip.gameObject.AddComponent<show_random_texts> ().texts = new[] { "only" };
		var price = make ("price").AddComponent<purchase_meta> ();
		price.text_label = make ("label").AddComponent<Text> ();
		price.price = 250;
		PlayerPrefs.SetInt ("total_coins", 7);
		PlayerPrefs.SetInt ("medic_pack_count", 2);
		PlayerPrefs.SetInt ("air_strike_count", 3);
		var counters = new[] { show_values.value_type.coins, show_values.value_type.medic, show_values.value_type.airstrike, show_values.value_type.stars }.Select (type => {
			GameObject o = make (type.ToString ());
			// Each counter is set up while its object is inactive, so it shows its value with type
			// and text already assigned.
			o.SetActive (false);
			var counter = o.AddComponent<show_values> ();
			counter.type = type;
			counter.text = o.AddComponent<Text> ();
			o.SetActive (true);
			return counter.text;
		}).ToArray ();
		var forward = make ("forward").AddComponent<texture_no> ();
		forward.obj = make ("textured");
		var got = forward.obj.AddComponent<receiver> ();
		Engine.Frame ();
		forward.texture_is (4);
		Assert.Equal ("only", tip.text);
		Assert.Equal ("250", price.text_label.text);
		// Coins, medic packs and air strikes read back the prefs set above. Stars were never set,
		// so that counter shows 0.
		Assert.Equal (new[] { "7", "2", "3", "0" }, counters.Select (t => t.text));
		// texture_is(4) must reach the receiver on the target object as the single call "tex 4".
		Assert.Equal (new[] { "tex 4" }, got.calls);
	}

	[Fact]
	public void title_continue_opens_level_selection () {
		load ("main_menu");
		// Pressing continue on the title hides the main menu panel and shows level selection.
		tap ("main_menu", "continue_main_menu_title_pressed");
		Assert.True (shown ("level_selection_panel") && !shown ("main_menu_panel"));
	}
}
