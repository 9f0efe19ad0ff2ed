using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The weapon selection panel. It shows one weapon card and its character, numbered from 1 as
/// game_data stores the character, and plays the level with the one on show.
/// </summary>
public class weapon_selection : MonoBehaviour {

	// The guns cards, weapon 1 first.
	public GameObject[] weapons;
	public characer_selection_env characters;
	public Text total_coins_text;
	public GameObject loading_panel;
	public string level_scene_name;

	int weapon_no;

	void OnEnable () {
		weapon_no = game_data.Instance.get_ist_character_no ();
		show_weapon ();
		show_total_coins ();
	}

	/// <summary>
	/// Next and previous wrap over the weapons: after the last comes weapon 1.
	/// </summary>
	public void next_weapon_btn_click () {
		weapon_no = weapon_no % weapons.Length + 1;
		show_weapon ();
	}

	public void prev_weapon_btn_click () {
		weapon_no = (weapon_no + weapons.Length - 2) % weapons.Length + 1;
		show_weapon ();
	}

	void show_weapon () {
		for (int i = 0; i < weapons.Length; i++) {
			weapons [i].SetActive (i == weapon_no - 1);
		}
		characters.make_charater_on (weapon_no);
	}

	/// <summary>
	/// Stores the character on show, so nec_selection can bring it back.
	/// </summary>
	public void make_character_disable () {
		characters.make_charater_off (weapon_no);
	}

	public void make_character_enable () {
		characters.make_charater_on (weapon_no);
	}

	public void show_total_coins () {
		total_coins_text.text = PlayerPrefs.GetInt ("total_coins").ToString ();
	}

	public void play_btn_pressed () {
		game_data.Instance.set_ist_character_no (weapon_no);
		loading_panel.SetActive (true);
		loading_panel.SendMessage ("start_loading", level_scene_name);
	}
}
