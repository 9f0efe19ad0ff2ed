/*
 * Drives the main menu scene. Each test loads it, presets PlayerPrefs, sends button messages to
 * named objects, and checks panels, texts, prefs, audio mute states and output lines. Coins,
 * unlocks and upgrade levels live in PlayerPrefs, so tests write them before loading and read them
 * back afterwards. pick_level follows play and level choice into weapon selection, where most of
 * the later tests start.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Game {

	void menu () {
		load ("main_menu");
	}

	void pick_level (int level_no) {
		menu ();
		tap ("main_menu", "play_btn_presssed");
		tap ("main_menu", "level_btn_pressed", level_no);
		// The extra frame after choosing a level lets the weapon selection scene update before the
		// checks read it.
		Engine.Frame ();
	}

	[Fact]
	public void menu_start_writes_defaults_once_and_shows_coins () {
		PlayerPrefs.SetInt ("total_coins", 40);
		PlayerPrefs.SetInt ("yes_no_rate_us", -1);
		menu ();
		// A GetInt fallback of 9 would reveal a key that was never written. The preset −1 and 40
		// come back unchanged, while the other three keys get 1, 0 and 0.
		Assert.Equal (new[] { 1, 0, 0, -1, 40 }, new[] { "consent_taken_or_not", "fb_in_app", "rate_us_in_app", "yes_no_rate_us", "total_coins" }.Select (k => PlayerPrefs.GetInt (k, 9)));
		Assert.True (PlayerPrefs.HasKey ("which_country"));
		Assert.Equal ("40", text ("coins_text"));
		Assert.Equal (SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Assert.Equal (ScreenOrientation.LandscapeLeft, Screen.orientation);
		Assert.True (shown ("main_menu_panel") && shown ("adv_panel") && !shown ("level_selection_panel"));
		Assert.Contains ("ads: banner shown", lines);
	}

	[Fact]
	public void banner_is_asked_for_only_in_a_release_build () {
		menu ();
		// Start runs a second time with dev_release off. Clearing lines first limits the check to
		// this run's output, and 1.1 s allows for a delayed banner request.
		read_date.dev_release = false;
		lines.Clear ();
		tap ("main_menu", "Start");
		wait (1.1f);
		Assert.DoesNotContain ("ads: banner shown", lines);
	}

	[Fact]
	public void coming_back_from_a_level_opens_level_selection () {
		// The menu consumes the flag: set before loading, it opens level selection and reads false
		// afterwards.
		GameManager.make_weapon_selection = true;
		menu ();
		Assert.True (shown ("level_selection_panel") && !shown ("main_menu_panel"));
		Assert.False (GameManager.make_weapon_selection);
	}

	[Fact]
	public void music_and_sound_taps_flip_pref_sprite_and_sources () {
		menu ();
		// The button object is passed as the message value. One music tap stores "yes", shows the
		// off sprite and mutes only music. A second tap restores the on sprite, and the sound tap
		// mutes only sound.
		tap ("main_menu", "music_clicked", find ("music_btn"));
		Engine.Frame ();
		Assert.Equal ("yes", PlayerPrefs.GetString ("Music"));
		Assert.Equal ("off", get<Image> ("music_btn").sprite.name);
		Assert.True (get<AudioSource> ("music").mute);
		Assert.False (get<AudioSource> ("sound").mute);
		tap ("main_menu", "music_clicked", find ("music_btn"));
		tap ("main_menu", "sound_clicked", find ("sound_btn"));
		Engine.Frame ();
		Assert.Equal ("on", get<Image> ("music_btn").sprite.name);
		Assert.Equal ("off", get<Image> ("sound_btn").sprite.name);
		Assert.False (get<AudioSource> ("music").mute);
		Assert.True (get<AudioSource> ("sound").mute);
	}

	[Fact]
	public void missions_and_level_buttons_follow_levels_unlocked () {
		// With 25 unlocked, mission 1 is open and mission 2 locked. Each level has an unlocked and
		// a locked object, and mission taps redraw which one of each pair shows. Back restores the
		// main menu and its close button.
		PlayerPrefs.SetInt ("levels_unlocked", 25);
		menu ();
		tap ("main_menu", "play_btn_presssed");
		Assert.True (shown ("level_selection_panel") && !shown ("main_menu_panel") && !shown ("close_btn"));
		Assert.True (shown ("mission_1") && !shown ("mission_locked_1") && shown ("mission_locked_2") && !shown ("mission_2"));
		Assert.True (shown ("level_20") && !shown ("level_locked_20"));
		tap ("main_menu", "mission_btn_pressed", 1);
		Assert.True (shown ("level_5") && !shown ("level_6") && shown ("level_locked_6"));
		tap ("main_menu", "mission_btn_pressed", 2);
		Assert.True (!shown ("level_1") && shown ("level_locked_1"));
		tap ("main_menu", "back_of_level_selection_pressed");
		Assert.True (shown ("main_menu_panel") && shown ("close_btn") && !shown ("level_selection_panel"));
	}

	[Fact]
	public void level_list_snaps_back_into_range_unless_dragged () {
		menu ();
		tap ("main_menu", "play_btn_presssed");
		var content = (RectTransform)find ("content").transform;
		// Content pulled to −300 snaps back to between −1 and 0 within a second, and content
		// pushed to 2500 settles just above 1900. After StartDrag, the position is left as set.
		content.anchoredPosition = new Vector2 (0, -300);
		wait (1);
		Assert.InRange (content.anchoredPosition.y, -1f, 0f);
		content.anchoredPosition = new Vector2 (0, 2500);
		wait (1);
		Assert.InRange (content.anchoredPosition.y, 1900f, 1901f);
		tap ("levels", "StartDrag");
		content.anchoredPosition = new Vector2 (0, -300);
		wait (1);
		Assert.Equal (-300, content.anchoredPosition.y);
	}

	[Fact]
	public void picking_a_level_stores_it_and_opens_weapon_selection () {
		// The chosen level 7 goes into game_data's level_no. Entering weapon selection hides
		// adv_panel and requests an interstitial.
		pick_level (7);
		Assert.Equal (7, game_data.Instance.level_no);
		Assert.True (shown ("Weapon_Selection") && !shown ("level_selection_panel") && !shown ("adv_panel"));
		Assert.Contains ("ads: interstitial shown", lines);
	}

	[Fact]
	public void weapon_selection_runs_switches_and_plays_the_shown_character () {
		// The stored character 3, with weapon 3 unlocked, picks the opening weapon. After 0.5 s
		// the landing sound plays once and a dust clone appears. After run_away_next, character 3
		// stays shown for a frame; one second later weapon 4 shows as locked.
		PlayerPrefs.SetInt ("total_coins", 30);
		PlayerPrefs.SetInt ("weapons_unlocked_3", 1);
		PlayerPrefs.SetInt ("character_sel_1", 3);
		pick_level (1);
		Assert.Equal ("30", text ("weapon_coins"));
		Assert.True (shown ("gun_3") && shown ("unlocked_3") && shown ("character_3") && !shown ("gun_1"));
		wait (0.5f);
		Assert.Single (lines, l => l == "sound land on character_3");
		Assert.Contains (Engine.Objects, o => o.name == "dust(Clone)");
		tap ("character_3", "run_away_next");
		Engine.Frame ();
		Assert.True (shown ("character_3"));
		wait (1);
		Assert.True (shown ("gun_4") && shown ("locked_4") && shown ("character_4") && !shown ("character_3"));
		tap ("character_4", "run_away_previous");
		wait (1);
		Assert.True (shown ("gun_3") && shown ("character_3"));
		// Play stores the shown character in character_sel_1 and loads the level with the matching
		// entry character.
		tap ("Weapon_Selection", "play_btn_pressed");
		wait (1);
		Assert.Equal ("level", UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name);
		Assert.Equal (3, PlayerPrefs.GetInt ("character_sel_1"));
		Assert.True (shown ("entry_character_3") && !shown ("entry_character_1"));
	}

	[Fact]
	public void weapons_wrap_and_only_weapon_one_starts_unlocked () {
		pick_level (1);
		Assert.True (shown ("unlocked_1") && !shown ("locked_1"));
		// Previous from weapon 1 wraps to weapon 5, and next from 5 wraps back to 1. Weapon 5 is
		// locked because no pref unlocks it.
		tap ("character_1", "run_away_previous");
		wait (1);
		Assert.True (shown ("gun_5") && shown ("locked_5") && !shown ("unlocked_5"));
		tap ("character_5", "run_away_next");
		wait (1);
		Assert.True (shown ("gun_1"));
	}

	[Fact]
	public void upgrade_takes_coins_and_redraws () {
		// Worked example: the damage upgrade costs 50, leaving 70 of 120 coins. It raises
		// weapon_1_damage to 2, the next price to 100 and the bar fill to 0.4. A clip size upgrade
		// takes another 50, leaving 20, and shows blips up to 2.
		PlayerPrefs.SetInt ("total_coins", 120);
		pick_level (1);
		Assert.Equal ("50", text ("damage_price_1"));
		tap ("damage_1", "upgrade_pressed");
		Assert.Equal (2, PlayerPrefs.GetInt ("weapon_1_damage"));
		Assert.Equal (70, PlayerPrefs.GetInt ("total_coins"));
		Assert.Equal ("100", text ("damage_price_1"));
		Assert.Equal (0.4f, get<Image> ("damage_1").fillAmount, 3);
		Assert.Equal ("70", text ("weapon_coins"));
		tap ("clipsize_1", "upgrade_pressed");
		tap ("clipsize_1", "activate_blips");
		Assert.True (shown ("blip_1_2") && !shown ("blip_1_3"));
		Assert.Equal (20, PlayerPrefs.GetInt ("total_coins"));
	}

	[Fact]
	public void upgrade_without_coins_or_at_the_top_changes_nothing () {
		// 49 coins is one short of the 50 price, so the popup shows, nothing changes, and it hides
		// by 1.6 s. Clip size 5 is the top level: no upgrade button, an empty price and the fifth
		// blip shown.
		PlayerPrefs.SetInt ("total_coins", 49);
		PlayerPrefs.SetInt ("weapon_1_clipsize", 5);
		pick_level (1);
		tap ("damage_1", "upgrade_pressed");
		Assert.True (shown ("not_enough_coins"));
		Assert.Equal (1, PlayerPrefs.GetInt ("weapon_1_damage"));
		Assert.Equal (49, PlayerPrefs.GetInt ("total_coins"));
		wait (1.6f);
		Assert.False (shown ("not_enough_coins"));
		Assert.True (!shown ("clipsize_upgrade_1") && text ("clipsize_price_1") == "" && shown ("blip_1_5"));
	}

	[Fact]
	public void not_enough_coins_popup_hides_and_restores_the_character () {
		pick_level (1);
		// While this popup is open the weapon character is hidden; ok restores it. The received
		// coins notice closes on its own button.
		tap ("main_menu", "nec_open");
		Assert.True (shown ("nec_panel") && !shown ("character_1"));
		find ("recieved_coins").SetActive (true);
		tap ("nec_panel", "recived_btn_ok");
		Assert.False (shown ("recieved_coins"));
		tap ("nec_panel", "ok_pressed");
		Assert.True (!shown ("nec_panel") && shown ("character_1"));
	}

	[Fact]
	public void settings_open_over_menu_and_weapon_selection () {
		menu ();
		// Back from settings over the menu shows adv_panel even though it was hidden before. Over
		// weapon selection, settings hide the character, and back restores the character while
		// adv_panel stays hidden.
		find ("adv_panel").SetActive (false);
		tap ("header_panel", "setting_btn_pressed");
		Assert.True (shown ("setting_menu_panel"));
		tap ("header_panel", "back_of_settings_pressed");
		Assert.True (!shown ("setting_menu_panel") && shown ("adv_panel"));
		tap ("main_menu", "play_btn_presssed");
		tap ("main_menu", "level_btn_pressed", 1);
		tap ("header_panel", "setting_btn_pressed");
		Assert.False (shown ("character_1"));
		tap ("header_panel", "back_of_settings_pressed");
		Assert.True (shown ("character_1") && !shown ("adv_panel"));
	}

	[Fact]
	public void exit_shows_rate_popup_and_share_panel () {
		menu ();
		// With default prefs, exit shows the rate popup with share_panal1, not share_panel.
		// Closing the rate popup requests quit.
		tap ("main_menu", "exit");
		Assert.True (shown ("rate_us_panel") && shown ("share_panal1") && !shown ("share_panel"));
		tap ("main_menu", "close_btn_rate_us");
		Assert.True (Engine.quit_requested);
	}

	[Fact]
	public void each_exit_branch () {
		menu ();
		// −1 first asks want_to_rate. With that prompt hidden, exit shows share_panal1. Answer 1
		// stores 1 and opens rating. After rating from the menu, exit shows share_panel without
		// quitting, and answer 0 stores 0 and quits.
		PlayerPrefs.SetInt ("yes_no_rate_us", -1);
		tap ("main_menu", "exit");
		Assert.True (shown ("want_to_rate") && !shown ("share_panal1"));
		find ("want_to_rate").SetActive (false);
		tap ("main_menu", "exit");
		Assert.True (!shown ("want_to_rate") && shown ("share_panal1") && !shown ("rate_us_panel"));
		tap ("main_menu", "yes_or_no", 1);
		Assert.True (shown ("rate_us_panel") && PlayerPrefs.GetInt ("yes_no_rate_us") == 1);
		tap ("main_menu", "rate_us_main_menu");
		tap ("main_menu", "exit");
		Assert.True (shown ("share_panel"));
		Assert.False (Engine.quit_requested);
		tap ("main_menu", "yes_or_no", 0);
		Assert.True (Engine.quit_requested && PlayerPrefs.GetInt ("yes_no_rate_us") == 0);
	}

	[Fact]
	public void menu_links_open_their_addresses () {
		menu ();
		tap ("main_menu", "more_game_pressed");
		tap ("main_menu", "privacy_pressed");
		tap ("main_menu", "rate_us_main_menu");
		tap ("header_panel", "rate_us_btn_pressed");
		// Links must open in tap order. The menu and header rate buttons both open the rate link
		// and set rate_us_pressed to 1. The rate link contains Application.identifier.
		Assert.Equal (new[] { links.more_games_link, links.privacy_link, links.rate_us_link, links.rate_us_link }.Select (l => "open " + l), lines.Where (l => l.StartsWith ("open ")));
		Assert.Equal (1, PlayerPrefs.GetInt ("rate_us_pressed"));
		Assert.Contains (Application.identifier, links.rate_us_link);
	}

	[Fact]
	public void menu_shares_the_store_link () {
		menu ();
		tap ("main_menu", "simple_share");
		tap ("main_menu", "share_btn_pressed");
		tap ("header_panel", "share_simple");
		// Each of the three share buttons writes the same mailto line, with the escaped rate link
		// as its body.
		Assert.Equal (3, lines.Count (l => l == "open mailto:?body=" + System.Uri.EscapeDataString (links.rate_us_link)));
	}

	[Fact]
	public void remove_ads_answers_unpaid () {
		menu ();
		tap ("main_menu", "no_ads");
		tap ("header_panel", "no_ads");
		// Both remove-ads buttons report not purchased. The Fb_custom_banner loaded flag is true
		// afterwards.
		Assert.Equal (2, lines.Count (l => l.Contains ("not purchased")));
		Assert.True (get<Fb_custom_banner> ("ads_obj").is_loaded_fb_custom_banner);
	}

	[Fact]
	public void loading_climbs_holds_at_99_for_15_frames_then_activates () {
		menu ();
		find ("loading_panel").SetActive (true);
		tap ("loading_panel", "start_loading", "level");
		Text percent = get<Text> ("percent");
		Image bar = get<Image> ("bar");
		int loads = Engine.Loads;
		var shown_texts = new System.Collections.Generic.List<string> ();
		// Frames run until Engine.Loads changes, recording the percent text after each frame. The
		// expected sequence is 0%, 33%, 66%, fifteen frames at 99%, then Done: 19 frames in all,
		// with the bar full and the level's entry_characters shown.
		while (Engine.Loads == loads) {
			Engine.Frame ();
			shown_texts.Add (percent.text);
		}
		Assert.Equal (new[] { "0%", "33%", "66%" }.Concat (Enumerable.Repeat ("99%", 15)).Append ("Done"), shown_texts);
		Assert.Equal (1f, bar.fillAmount);
		Assert.True (shown ("entry_characters"));
	}
}
