using UnityEngine;

/// <summary>
/// Shows only the character picked in saved settings during the entry scene, and raises a static
/// flag that player_entry clears when gameplay starts.
/// </summary>
public class entry_character : MonoBehaviour {
	 
	public GameObject [] characters;
    public static bool is_entry = false;
	// Use this for initialization
	void Start () {
        is_entry = true;


		for (int i = 0; i < characters.Length; i++) {
			characters [i].SetActive (false);
		}
		// The stored choice defaults to 1, so characters needs at least two entries even when
		// nothing has been saved.
		characters [game_data.Instance.get_ist_character_no ()].SetActive (true);

		is_entry = true;
    }

    public void skip()
    {
        characters[game_data.Instance.get_ist_character_no()].SendMessage("skip");
    }

}
