using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Test rotator that spins 100 degrees around y each frame once allowed.
/// </summary>
public class testing : MonoBehaviour {

	bool can_rotate;
	public GameObject obj;
	float y_pos;
	// Use this for initialization
	void Start () {
		StartCoroutine(create_obj());
	}

	IEnumerator create_obj () {
		yield return new WaitForSeconds (3f);
		
	}
	// Update is called once per frame
	void Update () {
		if (can_rotate) {
			rotate ();
		}
	}

	public void rotate () {
		// A fixed angle per frame, not scaled by deltaTime, so spin speed follows frame rate.
		transform.Rotate (0, 100, 0);
	}
	public void allow_rotate () {
		can_rotate = true;
	}

	public void disallow_rotate () {
		can_rotate = false;
	}
}
