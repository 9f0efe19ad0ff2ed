using UnityEngine;

/// <summary>
/// Pushes elapsed level time to the in-game GUI each frame, stopping while the game has ended or
/// time scale is zero.
/// </summary>
public class time_controller : MonoBehaviour {

	float init_time;

	IngameGui gui_script;
	void Start () {
		// Starting from time since load, then adding only frames that pass the checks, means
		// paused time is not counted.
		init_time = Time.timeSinceLevelLoad;
		if (GameObject.FindGameObjectWithTag ("Ingamegui") != null)
			gui_script = GameObject.FindGameObjectWithTag ("Ingamegui").GetComponent<IngameGui> ();
	}
	
	void Update () {
		if (GameManager.is_game_ended ||Time.timeScale == 0 || gui_script == null)
			return;
		
			gui_script.time_remain = init_time;
			gui_script.update_time_gui ();
			init_time += Time.deltaTime;
	}
}
