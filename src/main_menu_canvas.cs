using UnityEngine;

/// <summary>
/// Switches between menu panels. Only title to level selection is wired here.
/// </summary>
public class main_menu_canvas : MonoBehaviour {

	public GameObject main_menu_panel,level_selection_panel,character_selection_panel,settings_panel;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}


	public void continue_main_menu_title_pressed () {
		level_selection_panel.SetActive (true);
		main_menu_panel.SetActive (false);
	}



	public void level_selected (int id) {
	}


	public void character_selected () {
	}
}
