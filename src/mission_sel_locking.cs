/*
 * Each time it is enabled, opens missions up to levels_unlocked / levels_in_mission. For example,
 * 45 levels with 20 per mission opens missions 0 to 2. Exactly three missions are handled.
 */
using UnityEngine;

public class mission_sel_locking : MonoBehaviour {


	public GameObject[] mission_locked;
	public GameObject[] mission_unlocked;

	int levels_unlocked = 1;

	void OnEnable(){
		levels_unlocked = PlayerPrefs.GetInt ("levels_unlocked");
		int mission_no = levels_unlocked / levels_in_mission; 
		for (int i = 0; i < 3; i++) {
			if (i <= mission_no) {
				mission_unlocked [i].SetActive (true);
				mission_locked [i].SetActive (false);
			} else {
				mission_unlocked [i].SetActive (false);
				mission_locked [i].SetActive (true);
			}
		}
	}

	public static int levels_in_mission = 20;

}
