using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Test script that tells player1 to start rotating at startup.
/// </summary>
public class tester1 : MonoBehaviour {
	public GameObject player1;
	public GameObject player2;
	// Use this for initialization
	void Start () {
		player1.SendMessage ("allow_rotate");
		StartCoroutine(change_routine());
	}

	IEnumerator change_routine () {
		// The coroutine only waits three seconds and then ends.
		yield return new WaitForSeconds (3f);
	}
}
