using UnityEngine;

/// <summary>
/// Persistent settings shared through the Singleton base, which finds the one scene copy or creates
/// a kept-alive one. The current level is held in memory, while the selected character and
/// unlocked-level count live in PlayerPrefs.
/// </summary>
public class game_data : Singleton<game_data> {

	/// <summary>
	/// Read by enemy_spawner as an index into its per-level arrays.
	/// </summary>
	public int level_no= 1;
	public static game_data Instance { 
		get { return ( game_data)mInstance; }
		set { mInstance = value; } 
	}

	// Use this for initialization
	void Start () {
		
	}

	/// <summary>
	/// On first use, it stores and returns 1.
	/// </summary>
	public int get_ist_character_no () {
		if (!PlayerPrefs.HasKey ("character_sel_1"))
			PlayerPrefs.SetInt("character_sel_1",1);
		
		return PlayerPrefs.GetInt ("character_sel_1");
	}

	public void set_ist_character_no (int character_number) {
		PlayerPrefs.SetInt ("character_sel_1", character_number);
	}

	public void set_level_no(int levels_unlocked) {
        PlayerPrefs.SetInt("levels_unlocked",levels_unlocked);
	}

	/// <summary>
	/// This works on the unlocked-level count, not on the level_no field. It defaults to 1 when
	/// unset.
	/// </summary>
	public int get_level_no () {
		if (!PlayerPrefs.HasKey ("levels_unlocked"))
			PlayerPrefs.SetInt("levels_unlocked",1);
		
		return PlayerPrefs.GetInt ("levels_unlocked");
	}
}
