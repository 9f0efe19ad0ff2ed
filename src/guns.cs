using UnityEngine;

/// <summary>
/// Shows the locked or unlocked view of one weapon, based on a PlayerPrefs flag keyed by weapon
/// number. On first run, only weapon 1 starts unlocked. Awake runs before the first OnEnable, so
/// the key text and default flag are ready before the view is toggled.
/// </summary>
public class guns : MonoBehaviour {

	public GameObject locked_obj;
	public GameObject unlocked_obj;
	string weapon_string;
	//1.pistol 2. shotty 3. assault 4.rocket 5.sniper

	public int this_weapon_no = 2;
    int max_upgrade_limit = 5;

	void Awake () {
		weapon_string = this_weapon_no.ToString ();
		set_player_prefs ();
	}
	
	void Start () { }

	void OnEnable() { 
		activate_lock_unlock ();
	}

	public void set_player_prefs() {
		// An existing value is never overwritten, so unlocking elsewhere persists.
		if (!PlayerPrefs.HasKey ("weapons_unlocked_" + weapon_string)) {
			if (this_weapon_no == 1)
                PlayerPrefs.SetInt("weapons_unlocked_" + weapon_string, 1);
			else
                PlayerPrefs.SetInt("weapons_unlocked_" + weapon_string, 0);
        }
	}

	public void activate_lock_unlock () {
		// Zero shows the locked view. Any other value shows the unlocked view.
		if (PlayerPrefs.GetInt ("weapons_unlocked_" + weapon_string) == 0){
            locked_obj.SetActive(true);
            unlocked_obj.SetActive(false);
        }
        else {
            locked_obj.SetActive(false);
            unlocked_obj.SetActive(true);
        }
	}
}
