/*
 * Closes the nec panel. On OK it turns the ad panel back on if the main menu is showing and, when
 * weapon selection is active, asks the object tagged characters to show its character again. It
 * then disables its own object.
 */
using UnityEngine;

public class nec_selection : MonoBehaviour {

	public GameObject settings_panel;
	public GameObject recieved_coins;
	public GameObject weapon_selection_panel;
	public GameObject adv_panel;
	public GameObject main_menu_panel;
	public GameObject canvas;
	private GameObject prev_panel;
	#region Mono
	// Use this for initialization
	void Start () {
		
	}
	
	void Awake () {

	}


	#endregion


	public void ok_pressed ()
	{
		if (main_menu_panel != null && main_menu_panel.activeInHierarchy && adv_panel != null) {

			adv_panel.SetActive (true);

		}
		if (weapon_selection_panel.activeInHierarchy) {
			
			GameObject.FindGameObjectWithTag ("characters").GetComponent<characer_selection_env> ().make_charater_on_nec ();

		}

		this.gameObject.SetActive (false);

	}

	/// <summary>
	/// Refreshes every active show_values so that its text matches the current PlayerPrefs.
	/// </summary>
	void show_val(){
		show_values[] s=FindObjectsOfType(typeof(show_values)) as show_values[];
		foreach (var item in s) {

			item.show ();

		}


	}

	public void set_prev_panel (GameObject setter_obj) {
		prev_panel = setter_obj;
	}

	public void recived_btn_ok ()
	{
		recieved_coins.SetActive (false);
	}



}
