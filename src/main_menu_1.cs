/*
 * Runs the main menu. It seeds missing PlayerPrefs defaults, restores the mute flags and coin
 * count, and switches between the main menu, level selection, weapon selection, settings, rate and
 * share panels as buttons are pressed. The chosen mission and level are passed on through the
 * static mission_no and game_data.Instance.level_no. Ad calls go by message to the object tagged
 * ads_obj and run only when read_date.dev_release is set. Exit decides between rate and share
 * prompts from rate_us_pressed and yes_no_rate_us.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class main_menu_1 : MonoBehaviour {
	/// <summary>
	/// Static so that level_selection_locking can read the mission picked here; it is written by
	/// mission_btn_pressed.
	/// </summary>
	public static int mission_no;
	public Text coins_text;

	int total_coins;
	public GameObject share_panal1;

	bool isMusicMute;
	bool isSoundMute;
	public GameObject close_btn;
	public GameObject level_selection_panel;
	public GameObject setting_menu_panel;
	public GameObject main_menu_panel;
	public GameObject Weapon_Selection;
	public GameObject rate_us_panel;
	public GameObject adv_panel;
	public GameObject header_panel;
	public GameObject nec_panel;
	public GameObject want_to_rate;
	public GameObject share_panel;

	int level_no;
	int levels_unlocked=1;



	GameObject ads_obj;
	bool once = false;

	public GameObject[] anim;


	#region Mono
	/// <summary>
	/// Awake runs before this object's Start, so the defaults written here exist before Start reads
	/// total_coins. It also copies the inspector flag into the static ignore_country.
	/// </summary>
	void Awake () {
		set_player_prefs ();
		ignore_country = can_ignore_country;
	}

	// Use this for initialization
	void Start () {

		// A stored "yes" means muted. The two flags mirror the prefs so that the toggles below
		// flip in the right direction.
		if (PlayerPrefs.GetString ("Music") == "yes") {
			isMusicMute = true;
		} else {
			isMusicMute = false;
		}

		if (!PlayerPrefs.HasKey("fb_in_app")) {
			PlayerPrefs.SetInt ("fb_in_app", 0);
		}
		if (!PlayerPrefs.HasKey("rate_us_in_app")) {
			PlayerPrefs.SetInt ("rate_us_in_app", 0);
		}

		if (PlayerPrefs.GetString ("Sound") == "yes") {
			isSoundMute = true;
		}
		else
		{
			isSoundMute=false;
		}

		level_no=game_data.Instance.get_level_no();



		// When this static flag is set, the menu opens on level selection instead; the flag is
		// cleared so this happens once for each time it is set.
		if(GameManager.make_weapon_selection)
		{
			GameManager.make_weapon_selection=false;
			main_menu_panel.SetActive (false);
			level_selection_panel.SetActive (true);
		}

		if(GameObject.FindGameObjectWithTag("ads_obj")!= null)
		{
			ads_obj=GameObject.FindGameObjectWithTag("ads_obj");
		}
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		// The main menu shows only when level selection is not already active, which also covers
		// the jump above.
		main_menu_panel.SetActive (!level_selection_panel.activeSelf);
		total_coins = PlayerPrefs.GetInt ("total_coins");
		coins_text.text = total_coins.ToString ();

		adv_panel.SetActive (true);

		// OnEnable runs before Start, when ads_obj is still null, so its banner requests do
		// nothing. The call here and the one a second later through lateshowbanner can actually
		// reach the ad object.
		Show_Banner ();
		Invoke ("lateshowbanner", 1);
	}
	void OnEnable(){
		
			
		Show_Banner ();
		Invoke ("lateshowbanner", 1);
	
	}
	void lateshowbanner(){
		Show_Banner ();

	}
	#endregion

	#region Main Menu Panel


	public void play_btn_presssed ()
	{

		main_menu_panel.SetActive (false);
		adv_panel.SetActive (false);
		level_selection_panel.SetActive (true);

		if (anim.Length > 0) {
			foreach (var item in anim) {
				item.SetActive (false);
			}
		}

		close_btn.SetActive (false);
	}
	public void show_pop_up ()
	{
		rate_us_panel.SetActive (true);
	}

	public void exit ()
	{
		if (read_date.dev_release) {
			show_ads ();
		}

		// Checked in order: if the rate link was pressed, the share panel opens. If yes_no_rate_us
		// is -1, the want_to_rate prompt opens, at most once per session. If it is 1, the rate
		// popup opens along with share_panal1. Any other value opens only share_panal1.
		if(PlayerPrefs.GetInt("rate_us_pressed")==1)
		{
			share_panel.SetActive (true);
		}
		else if((!once) && (PlayerPrefs.GetInt("yes_no_rate_us") == -1))
		{
			want_to_rate.SetActive (true);
			once = true;
		}

		else if (PlayerPrefs.GetInt ("yes_no_rate_us") == 1) {

			show_pop_up ();
			share_panal1.SetActive (true);

		} else {
			share_panal1.SetActive (true);
		}
	}
	/// <summary>
	/// An answer of 1 stores yes and opens the rate popup, and 0 stores no and quits. Any other
	/// value does nothing.
	/// </summary>
	public void yes_or_no (int answer)
	{
		
		if (answer == 1) {
			want_to_rate.SetActive (false);			
			PlayerPrefs.SetInt ("yes_no_rate_us", 1);

			show_pop_up ();

		} else if (answer == 0) {

			want_to_rate.SetActive (false);

			PlayerPrefs.SetInt ("yes_no_rate_us", 0);
			Application.Quit ();

		}

	}



	public void more_game_pressed ()
	{
		Application.OpenURL (links.more_games_link);

	}
	public void privacy_pressed ()
	{
		Application.OpenURL (links.privacy_link);

	}


	/// <summary>
	/// Stores the pressed level in game_data, then swaps level selection for weapon selection with
	/// the ad panel hidden.
	/// </summary>
	public void level_btn_pressed (int level_no_pressed)
	{
		level_no = level_no_pressed;
		game_data.Instance.level_no=level_no;
		level_selection_panel.SetActive (false);

		if (read_date.dev_release) {
			show_ads ();
		}

		Weapon_Selection.SetActive (true);
		adv_panel.SetActive (false);
		
	}


	/// <summary>
	/// Stores the pressed mission and shows level selection again, so its level buttons are worked
	/// out for that mission.
	/// </summary>
	public void mission_btn_pressed (int mission_pressed)
	{
		mission_no = mission_pressed;
		level_selection_panel.SetActive (false);
		level_selection_panel.SetActive (true);
	}

	public void back_of_level_selection_pressed ()
	{
		level_selection_panel.SetActive (false);
		main_menu_panel.SetActive (true);
		close_btn.SetActive (true);
		adv_panel.SetActive (true);
	}

	/// <summary>
	/// Writes the pref before sending sprite_swap, because sprite_switch reads the pref to choose
	/// the sprite.
	/// </summary>
	public void music_clicked (GameObject button_clicked)
	{
		if(!isMusicMute)
		{
			isMusicMute = true;
			PlayerPrefs.SetString("Music", "yes");
		}
		else
		{
			isMusicMute = false;
			PlayerPrefs.SetString("Music", "no");
		}
		button_clicked.SendMessage("sprite_swap");
	}
	



		/// <summary>
		/// Works like music_clicked, but for the Sound pref and sprite_swap2.
		/// </summary>
		public void sound_clicked(GameObject sound_btnClicked)
		{
		if(!isSoundMute)
		{
			isSoundMute = true;
			PlayerPrefs.SetString("Sound", "yes");
		}
		else
		{
			isSoundMute = false;
			PlayerPrefs.SetString("Sound", "no");
		}
		sound_btnClicked.SendMessage("sprite_swap2");

		}

	#endregion

	#region  Setting Panel

	// settings buttons are inside header panel

	public void show_ads ()
	{

		if (ads_obj != null) {
			ads_obj.SendMessage ("start_ad");
		}

	}

	#endregion


	/// <summary>
	/// Hides weapon selection's character while the panel is open. nec_selection.ok_pressed brings
	/// it back through make_charater_on_nec.
	/// </summary>
	public void nec_open()
	{
		if (!nec_panel.activeSelf) {
			nec_panel.SetActive (true);
		}
		if(Weapon_Selection.activeInHierarchy)
		{
			Weapon_Selection.SendMessage("make_character_disable");

		}
	}

	public void close_btn_rate_us ()
	{
		Application.Quit ();
	}
	public void close_btn_share_us ()
	{
		Application.Quit ();
	}


	/// <summary>
	/// Once this is set, later exits skip the rate prompt and go straight to share_panel.
	/// </summary>
	public void rate_us_main_menu ()
	{
		PlayerPrefs.SetInt ("rate_us_pressed", 1);
		Application.OpenURL(links.rate_us_link);
	}


	public void simple_share ()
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
	/// <summary>
	/// Reads total_coins from PlayerPrefs again, so the label follows coin changes made after
	/// Start.
	/// </summary>
	public void update_coins ()
	{
		coins_text.text = PlayerPrefs.GetInt ("total_coins").ToString ();
	}

	public void close_share_btn ()
	{
		Application.Quit ();
	}
	public void share_btn_pressed ()
	{

		Share share= FindObjectOfType (typeof(Share)) as Share;
		share.share_game ();
	}



	#region USER MADE FUNCTIONS


	/// <summary>
	/// Writes only keys that are missing, so stored values are kept. Because yes_no_rate_us
	/// defaults to 1, exit shows the rate popup until an answer is stored.
	/// </summary>
	void set_player_prefs(){

		if (!PlayerPrefs.HasKey ("consent_taken_or_not")) {
			PlayerPrefs.SetInt ("consent_taken_or_not", 1);
		} 
		if (!PlayerPrefs.HasKey ("which_country")) {
			PlayerPrefs.SetString ("which_country", string.Empty);
		} 
		if (!PlayerPrefs.HasKey ("total_coins")) {
			PlayerPrefs.SetInt ("total_coins", 0);
		} 
		if (!PlayerPrefs.HasKey ("yes_no_rate_us")) {
			PlayerPrefs.SetInt ("yes_no_rate_us", 1);
		} 
	}
		
	public static bool ignore_country;
	public bool can_ignore_country;



	/// <summary>
	/// Needs both the ad object and dev_release.
	/// </summary>
	void Show_Banner(){

		if (ads_obj!= null && read_date.dev_release) {
			ads_obj.SendMessage ("show_fb_custom_banner");
		}
	}

	void Hide_Banner(){

		if (ads_obj!= null) {
			ads_obj.SendMessage ("dispose_custom_banner");
		}
	}

	#endregion



}
