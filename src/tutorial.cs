using UnityEngine;

/// <summary>
/// Steps through a first-run tutorial of three panels, tracking the stage in the tut PlayerPrefs
/// key. Stage 1 is set as soon as it starts.
/// </summary>
public class tutorial : MonoBehaviour {

	public GameObject move_tut_panel,zoom_btn_panel,shoot_tut_panel;
	public static bool is_tut_running = false;
	// Use this for initialization
	void Start () {
		// The stage is saved at once, so an unfinished tutorial is not shown again on the next
		// run.
		if (PlayerPrefs.GetInt ("tut") == 0) {
			move_tut_panel.SetActive (true);
			PlayerPrefs.SetInt ("tut", 1);
			is_tut_running = true;
		}
	}
	

	public void move_tut () {
	}

	public void Zoom_tut () {
		move_tut_panel.SetActive (false);
		zoom_btn_panel.SetActive (true);
		PlayerPrefs.SetInt ("tut",2);

	}

	public void zoom_move_tut () {
		PlayerPrefs.SetInt ("tut",3);
		zoom_btn_panel.SetActive (false);
		shoot_tut_panel.SetActive (true);
	}

	public void complete_tut () {
		PlayerPrefs.SetInt ("tut",5);
		shoot_tut_panel.SetActive (false);
		// The static flag is shared with other scripts and is true only between Start and this
		// call.
		is_tut_running = false;
		gameObject.SetActive (false);

	}
}
