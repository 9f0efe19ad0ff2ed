using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Drives an object back and forth between two points. It faces its target, pauses two seconds on
/// arrival, then heads to the other point.
/// </summary>
public class moving_car_script : MonoBehaviour {

	public float speed = 10f;
	public Transform first_pos,sec_pos;
	Transform target_transform;

	int counter;
	bool stop_for_seconds;

	void Start () {
		target_transform = sec_pos;
	}
	
	void Update () {
		if (!stop_for_seconds) {

			float step = speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards (transform.position, target_transform.transform.position, step);
			transform.LookAt (target_transform);
			counter++;
			// Distance is checked only every fifth frame, so the object may sit at the target a
			// few frames before stopping.
			if (counter >= 5) {
				counter = 0;
				float dist = Vector3.Distance (transform.position, target_transform.position);
				if (dist <= 0.2f) {
					StartCoroutine(wait_and_assign ());
					// This stops movement, including further arrival checks, until assign_pos runs
					// after the wait.
					stop_for_seconds = true;
				}
			}
		}
	}

	IEnumerator wait_and_assign () {
		yield return new WaitForSeconds (2);
		assign_pos ();
	}
	/// <summary>
	/// Swaps the target and resumes movement. It starts from sec_pos, so the first trip goes there.
	/// </summary>
	public void assign_pos ()	{
		if (target_transform == first_pos) {
			target_transform = sec_pos;
		}
		else {
			target_transform = first_pos;
		}
		stop_for_seconds = false;
	}
}
