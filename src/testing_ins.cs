using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Test spawner that clones obj above itself every three seconds, stacking one unit higher each
/// time.
/// </summary>
public class testing_ins : MonoBehaviour {
	public GameObject obj;
	float y_pos = -1.39f;
	// Use this for initialization
	void Start () {
		StartCoroutine(create_obj());
	}

	IEnumerator create_obj () {
		yield return new WaitForSeconds (3);

		Instantiate (obj, new Vector3 (transform.position.x, y_pos, transform.position.z), Quaternion.identity);
		// Example: copies appear at y -1.39, -0.39, 0.61 and so on.
		y_pos++;
		// The coroutine restarts itself, so spawning continues while the component is running.
		StartCoroutine(create_obj());
	}
}
