using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Test routine that sends health values 70, 35 and 0 to a health bar at 2, 5 and 10 seconds.
/// </summary>
public class tester : MonoBehaviour {

	int health;
	public GameObject health_bar_obj;
	void Start () {
		StartCoroutine("first_time");
	}
	

	IEnumerator first_time () {
		yield return new WaitForSeconds(2);
		health = 70;
		// SendMessage calls any change_health method on the target, such as the one in
		// health_bar_controller.
		health_bar_obj.SendMessage ("change_health",health);
		print ("called 1");


		yield return new WaitForSeconds(3);
		health = 35;
		health_bar_obj.SendMessage ("change_health",health);
		print ("called 2");


		yield return new WaitForSeconds(5);


		health = 0;
		health_bar_obj.SendMessage ("change_health",health);
		print ("called 3");
	}
}
