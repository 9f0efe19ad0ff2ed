/*
 * Drives the in-game HUD and end-of-level screens: it switches panels on and off, pauses and
 * resumes by setting Time.timeScale, and turns a level's result into coins stored in PlayerPrefs
 * under "total_coins". A level end arrives at game_ended, which on a win runs calculate_scores and
 * may move on to the rate or share prompts through check_is_heyzap_avail, and on a loss shows the
 * fail panel. Ad requests go out as SendMessage calls to an object tagged "ads_obj", and scene
 * changes go through SendMessage to the loading panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class IngameGui : MonoBehaviour
{

	public static int ads_counter = 0;

	public GameObject panel;

	int total_coins;

	public GameObject ingame_panel;
	public GameObject level_fail_panel;
	public GameObject level_success_panel;
	public GameObject loading_panel;
	public GameObject pause_panel;
	public GameObject rate_us_panel;
	public GameObject share_us_panel;
	public GameObject want_to_rate;
	public GameObject doubled_panel;
	public GameObject share_added_coins;
	public GameObject adv_panel;
	public GameObject help_panel;
	public GameObject controls;
	bool game_status;
	int level_no;
	public Text game_end_total_coins;
	public Text game_end_total_time;
	public Text game_end_enemies_killed;
	public Text double_coins_text;

	public float time_remain;

	public Text time_remain_text;

	GameObject ads_obj;

	/// <summary>
	/// Static, so the count lasts across scene reloads and alternates the prompts between level
	/// ends. Starting at 1, the first call raises it to 2, which is even, so that call shows
	/// neither panel.
	/// </summary>
	public static int rate_us_iterator = 1;

	bool should_show_rate_us = false;

	bool once;

	bool game_ended_bool;

	float time_taken_to_com_level;

	GameManager game_manager_script;

	int enemies_killed = 0;

	int level_coins = 0;


	/// <summary>
	/// time_remain starts at 0 and changes only through its public field.
	/// </summary>
	void Awake ()
	{
		level_no = game_data.Instance.get_level_no ();
		game_ended_bool = false;
		time_taken_to_com_level = 0;
		time_remain = 0;
	}

	// Use this for initialization
	void Start ()
	{
		Show_Banner ();
		// calculate_scores reads total_enemies from this GameManager, so an object tagged
		// "Ingamegui" must exist.
		game_manager_script = GameObject.FindGameObjectWithTag ("Ingamegui").GetComponent<GameManager> ();

		level_no = game_data.Instance.level_no;
		game_ended_bool = false;

		total_coins = PlayerPrefs.GetInt ("total_coins");

		if (GameObject.FindGameObjectWithTag ("ads_obj") != null) {
			ads_obj = GameObject.FindGameObjectWithTag ("ads_obj");
		}
	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	public void more_game_pressed1 ()
	{
		Application.OpenURL (links.more_games_link1);
	}

	/// <summary>
	/// Restores timeScale because game_pause or open_help_panel may have set it to 0, and
	/// time-based updates would otherwise stay stopped.
	/// </summary>
	public void restart_btn_pressed ()
	{
		Show_Banner ();
		loading_panel.SetActive (true);
		loading_panel.SendMessage ("start_loading_loaded");

		Time.timeScale = 1.0f;
	}

	public void home_btn_pressed ()
	{
		Show_Banner ();
		loading_panel.SetActive (true);
		loading_panel.SendMessage ("start_loading", "main_menu");

		Time.timeScale = 1.0f;
	}

	/// <summary>
	/// Advances the shared level number and sets GameManager.make_weapon_selection before loading
	/// main_menu.
	/// </summary>
	public void next_btn_pressed ()
	{
		Show_Banner ();

		level_no = level_no + 1;

		if (level_no == 22) {
			loading_panel.SetActive (true);
			loading_panel.SendMessage ("start_loading", "main_menu");
		}

		game_data.Instance.level_no = level_no;

		GameManager.make_weapon_selection = true;

		loading_panel.SetActive (true);
		loading_panel.SendMessage ("start_loading", "main_menu");
	}

	/// <summary>
	/// status true means the level was won. The ask-to-rate panel opens only on level 2, once per
	/// instance, and only while "yes_no_rate_us" is -1. GetInt returns 0 for a missing key, so that
	/// -1 must have been stored earlier. A stored 1 means the player agreed, so the alternating
	/// rate/share prompt runs instead.
	/// </summary>
	public void game_ended (bool status)
	{

		game_ended_bool = true;
		game_status = status;

		if (status) {
			calculate_scores();

			if (level_no == 2 && once == false && PlayerPrefs.GetInt ("yes_no_rate_us") == -1) {
				//should show dialog to rate
				want_to_rate.SetActive (true);
				check_is_heyzap_avail ();
				once = true;
			}

			if (PlayerPrefs.GetInt ("yes_no_rate_us") == 1) {
				// should share
				check_is_heyzap_avail ();
			}
		} else {

			show_ads ();
		
			level_fail_panel.SetActive (true);
		}

	}

	public void calculate_scores ()
	{
		Show_Banner ();
		show_ads ();
		

		total_coins = PlayerPrefs.GetInt ("total_coins");
		enemies_killed = game_manager_script.total_enemies;
		int enemies_killed_coins = 0;

		// Kill bonus example: with 120 seconds left the threshold is 12, so 12 kills give 6 coins
		// and 11 kills give 3.
		if (enemies_killed >= time_remain / 10.0f) {
			enemies_killed_coins = 6;
		} else {
			enemies_killed_coins = 3;
		}

		level_coins = level_coins + enemies_killed_coins;

		if (game_status) {
			int levels_unlocked = game_data.Instance.get_level_no ();

			// Only clearing the highest unlocked level replaces level_coins with 15 plus 5 per
			// level number, which drops the kill bonus, and unlocks the next level. Level 4 pays
			// 35. Replaying an earlier level pays only the kill bonus.
			if (level_no >= levels_unlocked) {
				level_coins = 15 + level_no * 5;

				levels_unlocked = levels_unlocked + 1;
				game_data.Instance.set_level_no (levels_unlocked);
			}

			total_coins = total_coins + level_coins;
			PlayerPrefs.SetInt ("total_coins", total_coins);

			ingame_panel.SetActive (false);
			pause_panel.SetActive (false);
			level_success_panel.SetActive (true);
			adv_panel.SetActive (true);
			game_end_total_coins.text = level_coins.ToString ();
			// Shows the seconds as mm:ss, so 125.7 becomes 02:05.
			string myTime = string.Format ("{0:00}:{1:00}", Mathf.FloorToInt (time_remain / 60), Mathf.FloorToInt (time_remain) % 60);
			game_end_total_time.text = myTime;
			game_end_enemies_killed.text = enemies_killed.ToString ();
		} else {
			ingame_panel.SetActive (false);
			pause_panel.SetActive (false);
			level_fail_panel.SetActive (true);
			adv_panel.SetActive (true);
		}
	}

	public void show_ads ()
	{

		if (ads_obj != null) {
			ads_obj.SendMessage ("start_ad");
		}

	}

	/// <summary>
	/// The rate panel takes priority until the rate button has been pressed once. After that the
	/// share panel appears until the player shares. Both require an odd counter, so a panel shows
	/// on at most every other call.
	/// </summary>
	public void check_is_heyzap_avail ()
	{

		rate_us_iterator = rate_us_iterator + 1;
		if (PlayerPrefs.GetInt ("rate_us_pressed", 0) == 0 && rate_us_iterator % 2 == 1) {
			should_show_rate_us = true;
			rate_us_panel.SetActive (true);
		} else {
			if (PlayerPrefs.GetInt ("share_us_propmt", 0) == 0 && rate_us_iterator % 2 == 1) {
				should_show_rate_us = false;
				rate_us_panel.SetActive (false);
				share_us_panel.SetActive (true);
			} else {
				rate_us_panel.SetActive (false);
				share_us_panel.SetActive (false);
			}

		}
	}


	/// <summary>
	/// Answer 1 stores consent and shows the prompt straight away. Answer 0 stores refusal, so
	/// game_ended neither asks nor prompts again. Any other value does nothing.
	/// </summary>
	public void yes_or_no (int answer)
	{

		if (answer == 1) {
			want_to_rate.SetActive (false);
			PlayerPrefs.SetInt ("yes_no_rate_us", 1);
			check_is_heyzap_avail ();
		} else if (answer == 0) {
			want_to_rate.SetActive (false);
			PlayerPrefs.SetInt ("yes_no_rate_us", 0);
		}
	}

	public void game_pause ()
	{
		Show_Banner ();
		show_ads ();
		Time.timeScale = 0;
		pause_panel.SetActive (true);
		adv_panel.SetActive (true);
	}

	public void resume_pressed ()
	{
		Hide_Banner ();
		Time.timeScale = 1.0f;
		pause_panel.SetActive (false);
		adv_panel.SetActive (false);
	}



	public void rate_us_pressed ()
	{
		PlayerPrefs.SetInt ("rate_us_pressed", 1);
		// open rate us link
		Application.OpenURL (links.rate_us_link);
		rate_us_panel.SetActive (false);
	}
	
	
	public void rate_us_clossed ()
	{
		rate_us_panel.SetActive (false);
	}

	/// <summary>
	/// Returns early once game_ended has run, so the HUD timer keeps its final value.
	/// </summary>
	public void update_time_gui ()
	{

		if (game_ended_bool) {
			return;
		}

		string timerString = Mathf.Floor (time_remain / 60).ToString ("00") + ":" + Mathf.Floor (time_remain % 60).ToString ("00");
		time_remain_text.text = timerString;

		time_taken_to_com_level = time_remain;
	}


	/// <summary>
	/// Adds the current level_coins to storage a second time, then doubles the displayed amount: a
	/// 35-coin win stores another 35 and shows 70.
	/// </summary>
	public void reward_video_add_coins ()
	{
		PlayerPrefs.SetInt ("total_coins", PlayerPrefs.GetInt ("total_coins") + level_coins);

		doubled_panel.SetActive (true);

		level_coins = level_coins + level_coins;
		double_coins_text.text = level_coins.ToString ();

		game_end_total_coins.text = level_coins.ToString ();
	}

	/// <summary>
	/// Setting "share_us_propmt" keeps check_is_heyzap_avail from offering the share panel again.
	/// The 100-coin reward is given right after the share call returns.
	/// </summary>
	public void share_game ()
	{
		PlayerPrefs.SetInt ("share_us_propmt", 1);


		Share share = FindObjectOfType (typeof(Share)) as Share;
		share.share_game ();
		share_add_coins ();
		share_us_panel.SetActive (false);
		share_added_coins.SetActive (true);

	}

	public void simple_share ()
	{

		Share share = FindObjectOfType (typeof(Share)) as Share;
		share.share_game ();


	}

	public void share_add_coins ()
	{
		// Updates both the stored and the cached total, then shows the overall total, not
		// level_coins, in the end-screen coin text.
		PlayerPrefs.SetInt ("total_coins", PlayerPrefs.GetInt ("total_coins") + 100);


		total_coins = total_coins + 100;
		game_end_total_coins.text = total_coins.ToString ();
	}

	public void share_close_btn ()
	{
		share_us_panel.SetActive (false);
	}

	public void ok_pressed_doubled ()
	{
		doubled_panel.SetActive (false);
	}

	public void ok_pressed_share_added_coins ()
	{
		share_us_panel.SetActive (false);
		share_added_coins.SetActive (false);
	}

	public void no_ads ()
	{


		// Searches again so an ads object that appears after Start can still receive the request.
		if (ads_obj == null) {
			ads_obj = GameObject.FindGameObjectWithTag ("ads_obj");
		}


		if (ads_obj != null) {
			ads_obj.SendMessage ("buy_remove_ads");
		}
	}

	public void open_help_panel ()
	{
		Time.timeScale = 0;
		help_panel.SetActive (true);
	}

	public void resume_help ()
	{
		help_panel.SetActive (false);
		Time.timeScale = 1.0f;
	}

	public void simple_rate_us ()
	{
		Application.OpenURL (links.rate_us_link);
	}


	public void make_controls_false ()
	{
		controls.SetActive (false);
	}

	public void DeactivateInGamePanel(){
		ingame_panel.SetActive(false);
	}

	public void ActivateInGamePanel(){
		ingame_panel.SetActive(true);
	}


	/// <summary>
	/// The banner is requested only when read_date.dev_release is true, but panel is hidden either
	/// way. Hide_Banner shows it again.
	/// </summary>
	public void Show_Banner ()
	{
		if (ads_obj != null && read_date.dev_release) {
			ads_obj.SendMessage ("show_fb_custom_banner");
		}

		if (panel) {
			panel.SetActive (false);
		}
	}

	public void Hide_Banner ()
	{
		if (ads_obj != null) {
			ads_obj.SendMessage ("dispose_custom_banner");
		}
		if (panel) {
			panel.SetActive (true);
		}
	}
}
