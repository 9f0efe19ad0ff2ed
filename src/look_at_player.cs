/*
 * Turns this object toward the player each frame.
 */
using UnityEngine;

public class look_at_player : MonoBehaviour {

	Transform player;
	void Start () {

		player = GameObject.FindGameObjectWithTag ("Player").transform;
	}
	
	void Update () {
		Quaternion targetRotation = Quaternion.LookRotation (player.position - transform.position);
		// Each frame covers 10% of the remaining angle, so the turn eases in and depends on frame
		// rate.
		transform.rotation = Quaternion.Slerp (transform.rotation, targetRotation, 0.1f);
	}
}
