/*
 * Handles the header buttons that every menu shares: opening and closing settings, sharing, buying
 * ad removal and rating. It looks up the object tagged ads_obj at start, and no_ads looks again if
 * that failed. Ad and purchase requests reach that object by message name, so they do nothing when
 * no such object exists. Opening settings tells an active weapon selection to disable its
 * character, and closing settings tells it to enable the character again.
 */
using UnityEngine;

public class header_panel : MonoBehaviour {


	public GameObject setting_menu_panel;
	public GameObject main_menu_panel;
	public GameObject adv_panel;
	public GameObject Weapon_Selection;
	GameObject ads_obj;
	#region Mono

	// Use this for initialization
	void Start () {
		if(GameObject.FindGameObjectWithTag("ads_obj")!= null)
		{
			ads_obj=GameObject.FindGameObjectWithTag("ads_obj");
		}

	}

	// Update is called once per frame
	void Update () {

	}
	#endregion

	public void setting_btn_pressed ()
	{
		if (read_date.dev_release) {
			show_ads ();
		}
		setting_menu_panel.SetActive (true);

		if (Weapon_Selection.activeInHierarchy) {
			Weapon_Selection.SendMessage ("make_character_disable");
		}





	}
	public void share_simple ()
	{

		Share share= FindObjectOfType (typeof(Share)) as Share;
		share.share_game ();

	}

	public void no_ads ()
	{
		if(ads_obj==null)
		{
			ads_obj=GameObject.FindGameObjectWithTag("ads_obj");
		}
		if(ads_obj!=null)
		{
			ads_obj.SendMessage ("buy_remove_ads");
		}

	}
	public void rate_us_btn_pressed ()
	{

		Application.OpenURL (links.rate_us_link);

	}
	public void show_ads ()
	{
		if (ads_obj != null) {
			ads_obj.SendMessage ("start_ad");
		}
	}
	public void back_of_settings_pressed ()
	{
		setting_menu_panel.SetActive (false);	
		if (Weapon_Selection.activeInHierarchy) {
			Weapon_Selection.SendMessage ("make_character_enable");
		}
		// Turns the ad panel back on only when settings was opened over the main menu, not over
		// level or weapon selection.
		if (main_menu_panel.activeInHierarchy) {
			adv_panel.SetActive (true);
		}
			
	}


}
