/*
 * Builds the main menu and level scenes in code, for Engine.AddScene. Each builder creates objects
 * with make, attaches components with add, fills the fields their scripts read, and links objects
 * to one another through those fields. Engine.load runs a builder with its building flag set, so
 * no Awake or OnEnable runs until the whole scene exists and every field is filled. Order inside a
 * builder therefore matters only where one object is needed to build another. Both scenes begin
 * with common. Objects made inactive here stay hidden until something calls SetActive on them,
 * such as the host's show command.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The two scenes, laid out in code as the editor would: objects, tags, components and the
/// inspector fields their code reads. Art, clips and curves are blank placeholders.
/// </summary>
public static class Scenes {

	/// <summary>
	/// The highest level number. per_level makes arrays of levels + 1 entries, so level numbers 1
	/// to 60 index them directly and slot 0 is filler.
	/// </summary>
	public const int levels = 60;

	/// <summary>
	/// The keys "main_menu" and "level" are the names Engine.load looks up, so this must run before
	/// the first SceneManager.LoadScene. "level" is also the scene name that weapon_selection is
	/// given.
	/// </summary>
	public static void register () {
		Engine.AddScene ("main_menu", main_menu);
		Engine.AddScene ("level", level);
	}

	/// <summary>
	/// Every object gets a RectTransform, which is what lets the casts of content and center to
	/// RectTransform for the snap script succeed. The parent is set before SetActive, so an object
	/// made inactive under an active parent is hidden together with its children.
	/// </summary>
	static GameObject make (string name, GameObject parent = null, bool active = true, string tag = "Untagged") {
		var o = new GameObject (name, typeof (RectTransform));
		if (parent != null) o.transform.parent = parent.transform;
		o.tag = tag;
		o.SetActive (active);
		return o;
	}

	/// <summary>
	/// Sets the world position and hands the object back, so a call can wrap make inline.
	/// </summary>
	static GameObject at (GameObject o, float x, float y, float z) {
		o.transform.position = new Vector3 (x, y, z);
		return o;
	}

	static T add<T> (GameObject o) where T : Component {
		return o.AddComponent<T> ();
	}

	static Text text (string name, GameObject parent) {
		return add<Text> (make (name, parent));
	}

	/// <summary>
	/// Makes count children named prefix plus a running number starting at first, returned in that
	/// order. For example, (missions, "mission_", 0, 3) gives mission_0, mission_1 and mission_2.
	/// </summary>
	static GameObject[] children (GameObject parent, string prefix, int first, int count, bool active = true) {
		return Enumerable.Range (first, count).Select (i => make (prefix + i, parent, active)).ToArray ();
	}

	// Level data, indexed by level number.
	static int[] per_level (Func<int, int> value) {
		// value receives each index from 0 to levels. For example, n => 1 + n % 3 gives 1 at level
		// 0, 2 at level 1, 3 at level 2, 1 at level 3 and 2 at level 4.
		return Enumerable.Range (0, levels + 1).Select (value).ToArray ();
	}

	// What both scenes hold: the release flag, the ads object, sharing and the audio sources.
	static void common () {
		// Set to true, so read_date's Awake copies true into read_date.dev_release in both scenes.
		add<read_date> (make ("read_date")).is_dev_release = true;
		// Fb_custom_banner keeps its banner state in a static, so building a fresh ads object in
		// each scene does not reset it.
		add<Fb_custom_banner> (make ("ads_obj", tag: "ads_obj"));
		add<Share> (make ("share"));
		// Two audio objects, music then sound. Each gets its own AudioSource and a
		// music_sound_on_off whose isMusic is true only on music.
		foreach (bool music in new[] { true, false }) {
			GameObject source = make (music ? "music" : "sound");
			add<AudioSource> (source);
			add<music_sound_on_off> (source).isMusic = music;
		}
	}

	static GameObject loading_panel (GameObject parent) {
		// Starts inactive. weapon_selection.play_btn_pressed activates it and then sends it
		// start_loading with the scene name.
		GameObject panel = make ("loading_panel", parent, false);
		var loading = add<loading_text> (panel);
		loading.objs = new GameObject[0];
		loading.percentage_loaded = text ("percent", panel);
		loading.loading_bar = add<Image> (make ("bar", panel));
		loading.loading_bar_bg = add<Image> (make ("bar_bg", panel));
		Text tip = text ("tip", panel);
		add<show_random_texts> (tip.gameObject).texts = new[] { "Clear every wave to win", "Upgrade your weapons with coins" };
		return panel;
	}

	static void more_games_panel (GameObject parent) {
		GameObject more = make ("more_games", parent);
		// Three panels, games_panel_1 to games_panel_3, each with its own open_adv_games. The same
		// array is handed to more_games, and both scenes build this group.
		GameObject[] panels = children (more, "games_panel_", 1, 3);
		foreach (GameObject panel in panels) add<open_adv_games> (panel);
		add<more_games> (more).games_panels = panels;
	}

	static void main_menu () {
		common ();
		GameObject root = make ("main_menu");
		// main_menu_1 and main_menu_canvas share the root object. Their panel fields are filled at
		// the end, once every panel exists.
		var menu = add<main_menu_1> (root);
		var canvas = add<main_menu_canvas> (root);

		GameObject main_panel = make ("main_menu_panel", root);
		menu.coins_text = text ("coins_text", main_panel);
		// Each sound button gets an Image and a sprite_switch with sprites named on and off. The
		// host prints an image's sprite name, so these names are what its listings report.
		foreach (string name in new[] { "music_btn", "sound_btn" }) {
			GameObject button = make (name, main_panel);
			add<Image> (button);
			var swap = add<sprite_switch> (button);
			swap.image_1 = new Sprite { name = "on" };
			swap.image_2 = new Sprite { name = "off" };
		}
		menu.close_btn = make ("close_btn", main_panel);
		GameObject showcase = make ("showcase", main_panel);
		add<rotate> (showcase);
		menu.anim = new[] { showcase };

		GameObject header = make ("header_panel", root);
		var head = add<header_panel> (header);
		add<show_values> (header).text = text ("header_coins", header);

		GameObject adv = make ("adv_panel", root);
		more_games_panel (adv);

		GameObject level_selection = make ("level_selection_panel", root, false);
		GameObject missions = make ("missions", level_selection);
		var mission_lock = add<mission_sel_locking> (missions);
		mission_lock.mission_unlocked = children (missions, "mission_", 0, 3);
		mission_lock.mission_locked = children (missions, "mission_locked_", 0, 3);
		GameObject level_list = make ("levels", level_selection);
		GameObject content = make ("content", level_list);
		var level_lock = add<level_selection_locking> (level_list);
		// A null first slot lines index n up with level_n for levels 1 to 20, so each list is 21
		// long. The locked list keeps the same numbering, so index n in both refers to level n.
		level_lock.unlocked_levels = new GameObject[] { null }.Concat (children (content, "level_", 1, 20)).ToArray ();
		level_lock.locked_levels = new GameObject[] { null }.Concat (children (content, "level_locked_", 1, 20)).ToArray ();
		var snap = add<ScrollRectSnap_vertical> (level_list);
		snap.panel = (RectTransform)content.transform;
		snap.center = (RectTransform)make ("center", level_list).transform;
		// Skip(1) drops the null slot, so i runs from 0 to 19: level_1 sits at y 0, level_2 at
		// -100, and so on down to level_20 at -1900. Each of them gets a Button, in that order.
		snap.bttn = level_lock.unlocked_levels.Skip (1).Select ((b, i) => add<Button> (at (b, 0, -100 * i, 0))).ToArray ();

		GameObject settings = make ("setting_menu_panel", root, false);
		// One shared not_enough_coins object, handed through gun_card to every upgrade bar on
		// every card.
		GameObject not_enough = make ("not_enough_coins", root, false);
		add<diable_after> (not_enough);
		GameObject loading = loading_panel (root);

		GameObject selection_panel = make ("Weapon_Selection", root, false);
		var selection = add<weapon_selection> (selection_panel);
		selection.total_coins_text = text ("weapon_coins", selection_panel);
		// The loading panel is built before this point, so weapon_selection can hold it.
		selection.loading_panel = loading;
		selection.level_scene_name = "level";
		// Card order fixes the numbering: weapons[0] is gun_1, and weapon_selection shows
		// weapons[weapon_no - 1] for weapon_no 1 to 5.
		selection.weapons = Enumerable.Range (1, 5).Select (n => gun_card (selection_panel, n, not_enough)).ToArray ();
		selection.characters = selection_characters (selection_panel, selection);

		GameObject nec = make ("nec_panel", root, false);
		var nec_popup = add<nec_selection> (nec);
		nec_popup.settings_panel = settings;
		nec_popup.recieved_coins = make ("recieved_coins", nec, false);
		nec_popup.weapon_selection_panel = selection_panel;
		nec_popup.adv_panel = adv;
		nec_popup.main_menu_panel = main_panel;
		nec_popup.canvas = root;

		// Chained assignments let several scripts share one object per panel. main_menu_1,
		// header_panel and main_menu_canvas each see the same panel object wherever they have a
		// field for it.
		menu.level_selection_panel = canvas.level_selection_panel = level_selection;
		menu.setting_menu_panel = head.setting_menu_panel = canvas.settings_panel = settings;
		menu.main_menu_panel = head.main_menu_panel = canvas.main_menu_panel = main_panel;
		menu.Weapon_Selection = head.Weapon_Selection = canvas.character_selection_panel = selection_panel;
		menu.adv_panel = head.adv_panel = adv;
		menu.header_panel = header;
		menu.nec_panel = nec;
		menu.rate_us_panel = make ("rate_us_panel", root, false);
		menu.want_to_rate = make ("want_to_rate", root, false);
		menu.share_panel = make ("share_panel", root, false);
		menu.share_panal1 = make ("share_panal1", root, false);
	}

	/// <summary>
	/// Builds one weapon card: locked and unlocked children, and under the unlocked one a damage
	/// bar and a clipsize bar. Each bar is an inventory upgrade with its own price text, upgrade
	/// button and bar image.
	/// </summary>
	static GameObject gun_card (GameObject parent, int weapon, GameObject not_enough) {
		GameObject card = make ("gun_" + weapon, parent);
		var gun = add<guns> (card);
		gun.this_weapon_no = weapon;
		gun.locked_obj = make ("locked_" + weapon, card);
		gun.unlocked_obj = make ("unlocked_" + weapon, card);
		foreach (string stat in new[] { "damage", "clipsize" }) {
			GameObject bar = make (stat + "_" + weapon, gun.unlocked_obj);
			var upgrade = add<inventory> (bar);
			upgrade.inventory_name = stat;
			upgrade.weapon_number = weapon;
			upgrade.final_value = 5;
			// Six entries, as many as the values 0 through final_value 5; the first two are 0.
			upgrade.upgrade_prices = new[] { 0, 0, 50, 100, 150, 200 };
			upgrade.upgrade_price_text = text (stat + "_price_" + weapon, bar);
			upgrade.upgrade_btn = make (stat + "_upgrade_" + weapon, bar);
			upgrade.bar_image = add<Image> (bar);
			upgrade.not_enough_coinobj = not_enough;
			// Only the clipsize bar also gets a clip_size_controller. It receives the very same
			// price array, text and button as the inventory beside it, not copies, plus six blips
			// named blip_n_0 to blip_n_5.
			if (stat != "clipsize") continue;
			var clip = add<clip_size_controller> (bar);
			clip.weapon_number = weapon;
			clip.final_value = upgrade.final_value;
			clip.upgrade_prices = upgrade.upgrade_prices;
			clip.upgrade_price_text = upgrade.upgrade_price_text;
			clip.upgrade_btn = upgrade.upgrade_btn;
			clip.blips = children (bar, "blip_" + weapon + "_", 0, 6);
		}
		return card;
	}

	/// <summary>
	/// Slot 0 holds a hidden no_character, so slot n holds character_n for the weapon numbers 1 to
	/// 5 that weapon_selection passes to make_charater_on and make_charater_off.
	/// </summary>
	static characer_selection_env selection_characters (GameObject parent, weapon_selection selection) {
		GameObject env_object = make ("characters", parent, tag: "characters");
		var env = add<characer_selection_env> (env_object);
		GameObject start = at (make ("start_point", env_object), 0, 0, 0);
		GameObject target = at (make ("run_target", env_object), 3, 0, 0);
		// Engine.Prefab takes the dust out of the scene's objects before destroy_after is added.
		// The dust therefore never wakes in place, and only its copies, which carry destroy_after,
		// appear in the scene.
		GameObject dust = Engine.Prefab (make ("dust"));
		add<destroy_after> (dust);
		env.characters = new GameObject[6];
		env.characters[0] = make ("no_character", env_object, false);
		// Each character starts hidden and holds a child model carrying the Animator. Its movement
		// script gets run_target, 3 units along x, as target and the start point as target_intial.
		for (int n = 1; n <= 5; n++) {
			GameObject character = make ("character_" + n, env_object, false);
			add<CapsuleCollider> (character);
			add<AudioSource> (character);
			add<Animator> (make ("model_" + n, character));
			var anim = add<character_selection_player_anim> (character);
			anim.DustEffectLand = dust;
			anim.land_sound = new AudioClip { name = "land", length = 0.5f };
			anim.CollisionLayer = 1;
			anim.weapon_selection_script = selection;
			anim.intail_pos = start;
			var run = add<character_selection_player_movement> (character);
			run.target = target;
			run.target_intial = start;
			run.weapon_selection_script = selection;
			env.characters[n] = character;
		}
		return env;
	}

	static void level () {
		common ();
		// Tagged Player, with no components here.
		make ("Player", tag: "Player");
		add<air_strike_movement> (make ("air_strike", active: false));
		// Each enemy prefab carries a soldier child tagged enemy_soldier. Prefab removes the enemy
		// and its children from the scene, and the same three prefabs go to both array_start_pos
		// and enemy_spawner.
		GameObject[] enemies = Enumerable.Range (1, 3).Select (n => {
			GameObject enemy = make ("enemy_" + n, tag: "Enemy");
			make ("soldier_" + n, enemy, tag: "enemy_soldier");
			return Engine.Prefab (enemy);
		}).ToArray ();
		GameObject effect = Engine.Prefab (make ("spawn_effect"));
		add<destroy_after> (effect);

		GameObject level_object = make ("level", tag: "level");
		var starts = add<array_start_pos> (level_object);
		starts.player_start_pos = at (make ("player_start", level_object), 0, 0, 5).transform;
		// Three spawn points, at x 0, 10 and 20, all at z 40. The player start sits at z 5, and
		// the single entry point at z -20.
		starts.enemy_start_pos = children (level_object, "spawn_", 1, 3).Select ((s, i) => at (s, 10 * i, 0, 40).transform).ToArray ();
		starts.enemy = enemies;
		GameObject entry_points = make ("entry_pos", tag: "entry_pos");
		var points = add<class_of_trans> (entry_points);
		points.trasn = new[] { at (make ("entry_point_1", entry_points), 0, 0, -20).transform };
		add<draw_gizmos> (points.trasn[0].gameObject);
		add<array_class_of_trans> (level_object).class_of_trans_array = new[] { points };

		// The game starter, the enemy spawner and the game camera all start inactive, and every
		// entry character holds all three in its fields.
		GameObject game_starter = make ("game_starter", active: false);
		add<time_controller> (game_starter);
		GameObject tut = make ("tutorial", game_starter);
		var steps = add<tutorial> (tut);
		steps.move_tut_panel = make ("move_tut_panel", tut, false);
		steps.zoom_btn_panel = make ("zoom_btn_panel", tut, false);
		steps.shoot_tut_panel = make ("shoot_tut_panel", tut, false);
		GameObject spawner_object = make ("enemy_spawner", active: false);
		var spawner = add<enemy_spawner> (spawner_object);
		// Two initial enemies at every level; waves cycle 1, 2, 3 by level number, as traced at
		// per_level.
		spawner.intial_enmies = per_level (n => 2);
		spawner.number_of_waves = per_level (n => 1 + n % 3);
		spawner.enemy_soldier_prefab = enemies;
		spawner.effect = effect;
		GameObject cam = make ("game_cam", active: false);
		add<look_at_player> (cam);
		var car = add<moving_car_script> (make ("car"));
		car.first_pos = at (make ("car_stop_1"), -20, 0, 60).transform;
		car.sec_pos = at (make ("car_stop_2"), 20, 0, 60).transform;

		GameObject gui_object = make ("Ingamegui", tag: "Ingamegui");
		// IngameGui and GameManager share Ingamegui. Of the panels below, only ingame_panel,
		// entry_panel and the two banner objects start shown.
		var gui = add<IngameGui> (gui_object);
		add<GameManager> (gui_object);
		gui.ingame_panel = make ("ingame_panel", gui_object);
		gui.controls = make ("controls", gui.ingame_panel);
		gui.time_remain_text = text ("time_text", gui.ingame_panel);
		GameObject health = make ("health_bar", gui.ingame_panel);
		add<Image> (health);
		add<health_bar_controller> (health).fg_object = make ("health_fill", health);
		GameObject entry_panel = make ("entry_panel", gui_object);

		gui.level_success_panel = make ("level_success_panel", gui_object, false);
		var popup = add<popup_scaling_disable> (gui.level_success_panel);
		popup.curve = AnimationCurve.Linear (0, 0, 1, 1);
		popup.initial_scale_factor = 0.5f;
		popup.final_scale_factor = 1;
		popup.next_obj = new[] { make ("success_buttons", gui.level_success_panel) };
		gui.game_end_total_coins = text ("coins_won", gui.level_success_panel);
		gui.game_end_total_time = text ("time_taken", gui.level_success_panel);
		gui.game_end_enemies_killed = text ("enemies_killed", gui.level_success_panel);
		gui.level_fail_panel = make ("level_fail_panel", gui_object, false);
		gui.pause_panel = make ("pause_panel", gui_object, false);
		gui.help_panel = make ("help_panel", gui_object, false);
		gui.rate_us_panel = make ("rate_us_panel", gui_object, false);
		gui.share_us_panel = make ("share_us_panel", gui_object, false);
		gui.want_to_rate = make ("want_to_rate", gui_object, false);
		gui.doubled_panel = make ("doubled_panel", gui_object, false);
		gui.double_coins_text = text ("double_coins", gui.doubled_panel);
		gui.share_added_coins = make ("share_added_coins", gui_object, false);
		gui.adv_panel = make ("adv_panel", gui_object, false);
		more_games_panel (gui.adv_panel);
		gui.loading_panel = loading_panel (gui_object);

		GameObject banner = make ("custom_banner", gui_object, tag: "custom_banner");
		var house_ad = add<custom_ad_static> (banner);
		house_ad.icon = make ("icon", banner);
		add<Image> (house_ad.icon);
		house_ad.game_name = text ("game_name", banner);
		// The three house-ad arrays line up by index, with two entries each, so index i pairs one
		// sprite, one name and one link.
		house_ad.game_images = new[] { new Sprite { name = "icon_1" }, new Sprite { name = "icon_2" } };
		house_ad.game_names = new[] { "Game 1", "Game 2" };
		house_ad.games_links = new[] { "com.example.game1", "com.example.game2" };
		GameObject timer = make ("custom_banner_timer", gui_object, tag: "custom_banner_timer");
		add<custom_ad_panel> (timer).panels = children (timer, "ad_panel_", 1, 3);

		GameObject entry_cam = make ("entry_cam");
		GameObject walkers = make ("entry_characters");
		var entry = add<entry_character> (walkers);
		// Same layout as selection_characters: slot 0 is a hidden filler and slot n holds
		// entry_character_n, for n from 1 to 5. Each character starts hidden at z -30.
		entry.characters = new GameObject[6];
		entry.characters[0] = make ("no_entry_character", walkers, false);
		for (int n = 1; n <= 5; n++) {
			GameObject character = at (make ("entry_character_" + n, walkers, false), 0, 0, -30);
			add<Animator> (make ("walker_" + n, character));
			var walk = add<player_entry> (character);
			walk.obj_to_dis = new[] { entry_cam };
			walk.enemy_spawner = spawner_object;
			walk.game_starter = game_starter;
			walk.game_cam = cam;
			walk.entry_panel = entry_panel;
			entry.characters[n] = character;
		}
	}
}
