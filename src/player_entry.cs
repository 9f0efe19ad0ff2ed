using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the intro walk before a match. Start loads waypoints from the object tagged entry_pos, and
/// after 0.6 seconds make_true starts the walk animation and movement. Update moves toward the
/// target, and once within 0.2 units, startGame waits four seconds. It then hides the listed intro
/// objects and this one, turns on the spawner, starter and game camera, and clears
/// entry_character.is_entry. skip does the same handover at once.
/// </summary>
public class player_entry : MonoBehaviour {

	public float speed = 10f;
	Transform[] moving_pts;
	int counter;
	int current_pt;
	bool is_moving;
	Animator animator;
	Transform current_target;
	GameObject ads_obj;
	bool once;

	public GameObject [] obj_to_dis;
	public GameObject enemy_spawner,game_starter,game_cam,entry_panel;

	void Start () {
        
        // Ads are optional, so ads_obj stays null when no tagged object exists.
        if(GameObject.FindGameObjectWithTag("ads_obj") != null)
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");

        get_points ();
		current_pt = 0;
		// Needs at least one point in the entry_pos list.
		current_target = moving_pts [current_pt];
		Invoke ("make_true", 0.6f);
		animator = GetComponentInChildren<Animator> ();

		transform.LookAt (current_target);


        //toggle banners
        if (ads_obj != null && ads_obj.GetComponent<Fb_custom_banner>().is_loaded_fb_custom_banner) { 
            if(GameObject.FindGameObjectWithTag("custom_banner") != null)
                GameObject.FindGameObjectWithTag("custom_banner").SendMessage("close_btn_banner");

            if(GameObject.FindGameObjectWithTag("custom_banner_timer") != null)
                GameObject.FindGameObjectWithTag("custom_banner_timer").SendMessage("close_btn_banner");
        }
	}
	

	void Update () {

		if (is_moving) {

			float step = speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards (transform.position, current_target.transform.position, step);
			transform.LookAt (current_target);
			counter++;
			// As in moving_car_script, arrival is checked only every fifth frame.
			if (counter >= 5) {
				counter = 0;
				float dist = Vector3.Distance (transform.position, current_target.transform.position);
				if (dist <= 0.2f) {
					// Clearing the flag before starting the coroutine keeps it from being started
					// twice.
					is_moving = false;
					StartCoroutine(startGame());

				}
			}
		}
	}

	IEnumerator startGame () {
        yield return new WaitForSeconds(4);
        dis();
        game_starter.SetActive(true);
        enemy_spawner.SetActive(true);
        game_cam.SetActive(true);
        entry_panel.SetActive(false);

        entry_character.is_entry = false;

    }

    public void get_points () {
		moving_pts = GameObject.FindGameObjectWithTag ("entry_pos").GetComponent<class_of_trans> ().trasn;
	}
 
	/// <summary>
	/// Past the last point it returns without moving, so is_moving stays false.
	/// </summary>
	public void next_pt () {
		current_pt++;
		if (current_pt >= moving_pts.Length) {
			return;
		}
		current_target = moving_pts [current_pt];
		is_moving = true;
	}
	public void dis () {
		foreach (var item in obj_to_dis) {
			item.SetActive (false);
		}
		gameObject.SetActive (false);
	}

	public void make_true () {
		animator.SetBool ("go", true);
		is_moving = true;

	}

    public void skip()
    {
        dis();
        game_starter.SetActive(true);
        enemy_spawner.SetActive(true);
        game_cam.SetActive(true);
        entry_panel.SetActive(false);

        entry_character.is_entry = false;
    }
}
