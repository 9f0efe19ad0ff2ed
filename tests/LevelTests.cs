/*
 * Drives the level scene through the helpers of Game. Each test sets prefs or static flags, loads
 * a level, sends messages to named scene objects and advances time. It then checks which panels
 * are shown, label texts, prefs and the lines written to the output. start_play skips the entry
 * walk and win finishes a level at once; these are the two common openings. Tests run one at a
 * time because they share static state such as GameManager.waves_completed, Time.timeScale and
 * Application.platform.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelTests : Game {

	/// <summary>
	/// Skipping hands over at once, so a test can start from live play without waiting out the
	/// entry sequence, which the entry test shows takes about six seconds.
	/// </summary>
	void start_play (int level_no) {
		level (level_no);
		tap ("entry_characters", "skip");
	}

	// Raises the spawner's flag with no enemy left, then waits out the end animation.
	void win (int level_no, int enemies = -1, float seconds = 0) {
		level (level_no);
		get<GameManager> ("Ingamegui").total_enemies = enemies;
		get<IngameGui> ("Ingamegui").time_remain = seconds;
		// Setting the static flag skips playing through the waves. The 3.1-second wait then passes
		// the delay before the success panel, which the first-clear test expects to appear after
		// 2.8 and by 3.1 seconds.
		GameManager.waves_completed = true;
		wait (3.1f);
	}

	[Fact]
	public void entry_walks_the_selected_character_in_and_hands_over () {
		// Character 2 is chosen so the test can check that only the matching entry character
		// shows. The expected timeline: z −30 at 0.5 s, the walker's go flag set by 0.7 s, about z
		// −20 by 1.8 s, the entry panel still up at 5.3 s, and the starter, spawner and game
		// camera in charge by 6.0 s.
		level (1, 2);
		Assert.True (shown ("entry_character_2") && !shown ("entry_character_1") && entry_character.is_entry);
		wait (0.5f);
		Assert.Equal (-30, find ("entry_character_2").transform.position.z);
		wait (0.2f);
		Assert.True (find ("walker_2").GetComponent<Animator> ().GetBool ("go"));
		wait (1.1f);
		// The third argument is a decimal precision, so the float position only has to match −20
		// to three places.
		Assert.Equal (-20, find ("entry_character_2").transform.position.z, 3);
		wait (3.5f);
		Assert.True (shown ("entry_panel") && !shown ("game_starter"));
		wait (0.7f);
		Assert.True (shown ("game_starter") && shown ("enemy_spawner") && shown ("game_cam"));
		Assert.True (!shown ("entry_panel") && !shown ("entry_cam") && !shown ("entry_character_2") && !entry_character.is_entry);
	}

	[Fact]
	public void skip_hands_over_at_once () {
		level (1);
		// The handover must finish inside this call, with no frame run between the skip and the
		// checks.
		tap ("entry_characters", "skip");
		Assert.True (shown ("game_starter") && !shown ("entry_panel") && !shown ("entry_character_1") && !entry_character.is_entry);
	}

	[Fact]
	public void player_moves_to_start_and_initial_enemies_spawn_one_a_frame () {
		level (1);
		// Loading alone must already place the player at (0, 0, 5), before any skip.
		Assert.Equal (new Vector3 (0, 0, 5), find ("Player").transform.position);
		tap ("entry_characters", "skip");
		// One frame after the skip gives one enemy and the next frame the second. The count still
		// being 2 a second later shows the initial spawns stop there.
		Engine.Frame ();
		Assert.Equal (1, count ("Enemy"));
		Engine.Frame ();
		Assert.Equal (2, count ("Enemy"));
		wait (1);
		Assert.Equal (2, count ("Enemy"));
		// Each enemy must sit exactly on one of the three spawn points, compared by Vector3
		// equality.
		var spawns = Enumerable.Range (1, 3).Select (n => find ("spawn_" + n).transform.position).ToList ();
		Assert.All (GameObject.FindGameObjectsWithTag ("Enemy"), e => Assert.Contains (e.transform.position, spawns));
	}

	[Fact]
	public void waves_come_when_no_enemy_is_left_until_the_last () {
		start_play (2);
		wait (2);
		Assert.Equal (11, get<GameManager> ("Ingamegui").total_enemies);
		Assert.Equal (2, count ("Enemy"));
		// Each pass clears every enemy. 0.3 s later a wave of three must be up, with three spawn
		// effect clones in the scene, and the 2-second wait settles it before the next pass.
		for (int wave = 1; wave <= 3; wave++) {
			Assert.False (GameManager.waves_completed);
			foreach (GameObject e in GameObject.FindGameObjectsWithTag ("Enemy")) Object.Destroy (e);
			wait (0.3f);
			Assert.Equal (3, count ("Enemy"));
			Assert.Equal (3, Engine.Objects.Count (o => o.name == "spawn_effect(Clone)"));
			wait (2);
		}
		Assert.True (GameManager.waves_completed && shown ("controls"));
		// After the last wave, removing only one of the remaining enemies keeps the controls up;
		// only when none is left are they hidden.
		Object.Destroy (GameObject.FindGameObjectWithTag ("Enemy"));
		wait (1);
		Assert.True (shown ("controls"));
		foreach (GameObject e in GameObject.FindGameObjectsWithTag ("Enemy")) Object.Destroy (e);
		wait (1);
		Assert.True (!shown ("controls") && count ("Enemy") == 0);
		level (2);
		// With an empty initial list the reported total drops from 11 to 9, so the two initial
		// enemies are counted in the total.
		get<enemy_spawner> ("enemy_spawner").intial_enmies = new int[0];
		tap ("entry_characters", "skip");
		Engine.Frame ();
		Assert.Equal (9, get<GameManager> ("Ingamegui").total_enemies);
	}

	[Fact]
	public void first_clear_of_the_furthest_level_pays_and_unlocks () {
		// Worked example: level 4 is the furthest unlocked, so clearing it pays 35 on top of 10,
		// giving 45, and raises levels_unlocked to 5. 125.7 seconds shows as 02:05, that is 2
		// minutes and 5 whole seconds.
		PlayerPrefs.SetInt ("total_coins", 10);
		PlayerPrefs.SetInt ("levels_unlocked", 4);
		level (4);
		get<GameManager> ("Ingamegui").total_enemies = 4;
		get<IngameGui> ("Ingamegui").time_remain = 125.7f;
		// receiver records the game_end message sent to the Player, proving it goes out on the
		// first frame after the flag is raised.
		find ("Player").AddComponent<receiver> ();
		GameManager.waves_completed = true;
		Engine.Frame ();
		Assert.True (!shown ("controls") && find ("Player").GetComponent<receiver> ().calls.Contains ("game_end"));
		wait (2.8f);
		Assert.False (shown ("level_success_panel"));
		wait (0.3f);
		Assert.True (shown ("level_success_panel") && shown ("adv_panel") && !shown ("ingame_panel"));
		Assert.Equal (45, PlayerPrefs.GetInt ("total_coins"));
		Assert.Equal (5, PlayerPrefs.GetInt ("levels_unlocked"));
		Assert.Equal ("35", text ("coins_won"));
		Assert.Equal ("02:05", text ("time_taken"));
		Assert.Equal ("4", text ("enemies_killed"));
	}

	[Fact]
	public void replay_pays_only_the_kill_bonus () {
		// With 5 levels unlocked, level 2 is a replay, so levels_unlocked must stay at 5. The
		// first win, starting from no coins, pays 6. The second, with 51 seconds, adds 3 for a
		// total of 9.
		PlayerPrefs.SetInt ("levels_unlocked", 5);
		win (2, 5, 50);
		Assert.Equal (6, PlayerPrefs.GetInt ("total_coins"));
		Assert.Equal ("6", text ("coins_won"));
		win (2, 5, 51);
		Assert.Equal (9, PlayerPrefs.GetInt ("total_coins"));
		Assert.Equal (5, PlayerPrefs.GetInt ("levels_unlocked"));
	}

	[Fact]
	public void losing_asks_for_an_interstitial_and_shows_fail_panel () {
		level (1);
		// The loss is triggered by sending the message directly. The interstitial request shows
		// only as a line in the output.
		tap ("Ingamegui", "game_lost_called");
		Assert.True (shown ("level_fail_panel") && GameManager.is_game_ended);
		Assert.Contains ("ads: interstitial shown", lines);
	}

	[Fact]
	public void timer_counts_up_and_halts_while_paused_and_after_the_end () {
		start_play (1);
		// 2.1 s shows as 00:02, so the clock displays whole seconds. Two seconds of pause add
		// nothing, nor does time after a loss.
		wait (2.1f);
		Assert.Equal ("00:02", text ("time_text"));
		tap ("Ingamegui", "game_pause");
		wait (2);
		Assert.Equal ("00:02", text ("time_text"));
		tap ("Ingamegui", "resume_pressed");
		wait (1);
		Assert.Equal ("00:03", text ("time_text"));
		tap ("Ingamegui", "game_lost_called");
		wait (2);
		Assert.Equal ("00:03", text ("time_text"));
	}

	[Fact]
	public void pause_and_help_stop_time_and_follow_with_panels_and_banner () {
		level (1);
		// Pausing sets timeScale to 0 and asks for both a banner and an interstitial. Resuming
		// restores 1 and disposes the banner. The help panel stops and restarts time the same way.
		tap ("Ingamegui", "game_pause");
		Assert.True (Time.timeScale == 0 && shown ("pause_panel") && shown ("adv_panel"));
		Assert.True (lines.Contains ("ads: banner shown") && lines.Contains ("ads: interstitial shown"));
		tap ("Ingamegui", "resume_pressed");
		Assert.True (Time.timeScale == 1 && !shown ("pause_panel") && !shown ("adv_panel"));
		Assert.Contains ("ads: banner disposed", lines);
		tap ("Ingamegui", "open_help_panel");
		Assert.True (Time.timeScale == 0 && shown ("help_panel"));
		tap ("Ingamegui", "resume_help");
		Assert.True (Time.timeScale == 1 && !shown ("help_panel"));
	}

	[Fact]
	public void after_the_level_next_restart_and_home_load_through_the_loading_panel () {
		level (3);
		tap ("Ingamegui", "game_pause");
		// Restarting from the pause must set timeScale back to 1 as well. The loading panel then
		// completes one scene load within a second, counted by Engine.Loads.
		tap ("Ingamegui", "restart_btn_pressed");
		Assert.True (shown ("loading_panel") && Time.timeScale == 1);
		int loads = Engine.Loads;
		wait (1);
		Assert.Equal (loads + 1, Engine.Loads);
		Assert.Equal ("level", SceneManager.GetActiveScene ().name);
		// Next raises level_no from 3 to 4 and lands on the menu's level selection rather than in
		// the level. Home opens the main menu panel instead.
		tap ("Ingamegui", "next_btn_pressed");
		wait (1);
		Assert.Equal (4, game_data.Instance.level_no);
		Assert.True (shown ("level_selection_panel"));
		level (3);
		tap ("Ingamegui", "home_btn_pressed");
		wait (1);
		Assert.True (shown ("main_menu_panel") && !shown ("level_selection_panel"));
	}

	[Fact]
	public void every_other_eligible_win_prompts_rate_then_share () {
		// The Game constructor resets rate_us_iterator to 1. With yes_no_rate_us at 1, the first
		// win shows nothing and the second shows the rate panel. Once rate_us_pressed is stored,
		// the fourth win offers sharing instead of rating again.
		PlayerPrefs.SetInt ("levels_unlocked", 9);
		PlayerPrefs.SetInt ("yes_no_rate_us", 1);
		win (1);
		Assert.True (!shown ("rate_us_panel") && !shown ("share_us_panel"));
		win (1);
		Assert.True (shown ("rate_us_panel"));
		tap ("Ingamegui", "rate_us_pressed");
		Assert.True (!shown ("rate_us_panel") && PlayerPrefs.GetInt ("rate_us_pressed") == 1);
		Assert.Contains ("open " + links.rate_us_link, lines);
		win (1);
		Assert.False (shown ("share_us_panel"));
		win (1);
		Assert.True (shown ("share_us_panel") && !shown ("rate_us_panel"));
		tap ("Ingamegui", "share_close_btn");
		Assert.False (shown ("share_us_panel"));
	}

	[Fact]
	public void rate_prompt_on_level_two_and_the_answers () {
		// With −1 stored, the level 2 win first asks want_to_rate. Answer 1 stores 1 and opens the
		// rate panel; answer 0 stores 0.
		PlayerPrefs.SetInt ("yes_no_rate_us", -1);
		PlayerPrefs.SetInt ("levels_unlocked", 9);
		win (2);
		Assert.True (shown ("want_to_rate") && !shown ("rate_us_panel"));
		tap ("Ingamegui", "yes_or_no", 1);
		Assert.True (!shown ("want_to_rate") && shown ("rate_us_panel") && PlayerPrefs.GetInt ("yes_no_rate_us") == 1);
		tap ("Ingamegui", "rate_us_clossed");
		Assert.False (shown ("rate_us_panel"));
		tap ("Ingamegui", "yes_or_no", 0);
		Assert.Equal (0, PlayerPrefs.GetInt ("yes_no_rate_us"));
	}

	[Fact]
	public void rewards_double_and_share_adds_coins_once_offered () {
		// With default prefs, winning level 1 pays 20 coins. The rewarded video doubles this to
		// 40, in both the pref and the labels. Sharing then adds 100 to reach 140 and sets
		// share_us_propmt to 1.
		win (1);
		Assert.Equal (20, PlayerPrefs.GetInt ("total_coins"));
		tap ("Ingamegui", "reward_video_add_coins");
		Assert.True (shown ("doubled_panel") && text ("double_coins") == "40" && text ("coins_won") == "40");
		Assert.Equal (40, PlayerPrefs.GetInt ("total_coins"));
		tap ("Ingamegui", "ok_pressed_doubled");
		Assert.False (shown ("doubled_panel"));
		tap ("Ingamegui", "share_game");
		Assert.Equal (140, PlayerPrefs.GetInt ("total_coins"));
		Assert.True (PlayerPrefs.GetInt ("share_us_propmt") == 1 && shown ("share_added_coins") && !shown ("share_us_panel"));
		Assert.Contains ("open mailto:?body=" + System.Uri.EscapeDataString (links.rate_us_link), lines);
		tap ("Ingamegui", "ok_pressed_share_added_coins");
		Assert.False (shown ("share_added_coins"));
	}

	[Fact]
	public void in_game_links_share_and_remove_ads () {
		level (1);
		tap ("Ingamegui", "more_game_pressed1");
		tap ("Ingamegui", "simple_rate_us");
		tap ("Ingamegui", "simple_share");
		tap ("Ingamegui", "no_ads");
		// no_ads opens nothing and only reports not purchased, so exactly three open lines are
		// expected, in tap order. The in-game simple rate leaves rate_us_pressed at 0.
		Assert.Equal (new[] { "open " + links.more_games_link1, "open " + links.rate_us_link, "open mailto:?body=" + System.Uri.EscapeDataString (links.rate_us_link) }, lines.Where (l => l.StartsWith ("open ")));
		Assert.Contains (lines, l => l.Contains ("not purchased"));
		Assert.Equal (0, PlayerPrefs.GetInt ("rate_us_pressed"));
	}

	[Fact]
	public void a_loaded_banner_closes_the_house_banners () {
		// Visiting the main menu first loads the banner, so the level then hides both house
		// banners. After dispose_custom_banner, the next level load shows them.
		load ("main_menu");
		level (1);
		Engine.Frame ();
		Assert.True (!shown ("custom_banner") && !shown ("custom_banner_timer"));
		tap ("ads_obj", "dispose_custom_banner");
		level (1);
		Engine.Frame ();
		Assert.True (shown ("custom_banner") && shown ("custom_banner_timer"));
	}

	[Fact]
	public void house_ads_rotate_and_open_store_pages () {
		level (1);
		tap ("ads_obj", "dispose_custom_banner");
		level (1);
		// Exactly one of the three ad panels must show, both before and after the 5.1-second
		// rotation. The custom banner's store id ends with the last character of the shown game
		// name.
		Assert.Single (Enumerable.Range (1, 3), n => shown ("ad_panel_" + n));
		wait (5.1f);
		Assert.Single (Enumerable.Range (1, 3), n => shown ("ad_panel_" + n));
		Assert.Contains (text ("game_name"), new[] { "Game 1", "Game 2" });
		tap ("custom_banner", "open_link");
		Assert.Contains ("open https://play.google.com/store/apps/details?id=com.example.game" + text ("game_name").Last (), lines);
		tap ("custom_banner_timer", "open_link", "com.example.game3");
		Assert.Contains ("open https://play.google.com/store/apps/details?id=com.example.game3", lines);
		find ("adv_panel").SetActive (true);
		int first = Enumerable.Range (1, 3).Single (n => shown ("games_panel_" + n));
		tap ("games_panel_" + first, "open_link", "com.example.game4");
		Assert.Contains ("open https://play.google.com/store/apps/details?id=com.example.game4", lines);
		int before = 0;
		// Application.platform is static, so the finally restores Android for later tests. On
		// iPhone a bare id becomes an itms-apps link; on Linux no line is written, which the saved
		// line count checks.
		try {
			Application.platform = RuntimePlatform.IPhonePlayer;
			tap ("games_panel_" + first, "open_link", "4");
			Application.platform = RuntimePlatform.LinuxPlayer;
			before = lines.Count;
			tap ("games_panel_" + first, "open_link", "5");
		} finally {
			Application.platform = RuntimePlatform.Android;
		}
		Assert.Single (lines, l => l == "open itms-apps://itunes.apple.com/app/id4");
		Assert.Equal (before, lines.Count);
		// Toggling adv_panel advances the games panel to the next of three and wraps around, so
		// panel 3 is followed by panel 1.
		find ("adv_panel").SetActive (false);
		find ("adv_panel").SetActive (true);
		Assert.True (shown ("games_panel_" + (first % 3 + 1)));
	}
}
