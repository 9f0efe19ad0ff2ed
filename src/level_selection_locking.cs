/*
 * Each time it is enabled, works out which level buttons of the mission chosen in main_menu_1 are
 * open, from the saved level number.
 */
using UnityEngine;

public class level_selection_locking : MonoBehaviour {

	
	private int mission_selected;
	public GameObject[] unlocked_levels;
	public GameObject[] locked_levels;
	int levels_unlocked = 1;

	void OnEnable(){
		levels_unlocked=game_data.Instance.get_level_no();

		mission_selected=main_menu_1.mission_no;
		int open_levels;

		// With 20 levels per mission and 25 unlocked, mission 1 opens 5 and mission 2 opens 0.
		// Mission 0 gets 25, which opens all 20.
		if (levels_unlocked / mission_sel_locking.levels_in_mission == mission_selected) {
			open_levels = levels_unlocked % mission_sel_locking.levels_in_mission ;
		} else if (levels_unlocked / mission_sel_locking.levels_in_mission < mission_selected) {
			open_levels = 0; 
		} else {
			open_levels = levels_unlocked;
		}

		// Indexes run from 1 to levels_in_mission, so both arrays need one extra entry, and index
		// 0 is never touched.
		for (int i = 1; i <= mission_sel_locking.levels_in_mission; i++) {
			if (i <= open_levels) {
				unlocked_levels [i].SetActive (true);
			} else {
				unlocked_levels [i].SetActive (false);
			}

			if (i > open_levels) {
				locked_levels [i].SetActive (true);
			} else {
				locked_levels [i].SetActive (false);
			}
		}
	}
	
}
