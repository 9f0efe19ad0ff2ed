using UnityEngine;

/// <summary>
/// Test mover that, while allowed, slides the object 3 units either side of its start x at 10 units
/// per second.
/// </summary>
public class testing1 : MonoBehaviour {

	float intial_x,start_x,final_x;
	bool flag_reached;
	Vector3 start;
	Vector3 end;

	public bool can_vibrate;
	// Use this for initialization
	void Start () {
		
		intial_x = transform.position.x;
		// Example: starting at x 5, it travels between 2 and 8.
		start_x = intial_x - 3;
		final_x = intial_x + 3;
		start = new Vector3(start_x , transform.position.y,transform.position.z);
		end = new Vector3( final_x , transform.position.y,transform.position.z);
	}
	
	// Update is called once per frame
	void Update () {
		if (can_vibrate) {
			vibrate ();
		}
	}

	public void vibrate () {
		transform.position = Vector3.MoveTowards (transform.position, end, 10*Time.deltaTime);

		// MoveTowards stops exactly on the target, so exact equality works. Then the end point
		// flips to start_x.
		if (transform.position.x == final_x && !flag_reached) {
			flag_reached = true;
			start = new Vector3( final_x , transform.position.y,transform.position.z);
			end = new Vector3(start_x , transform.position.y,transform.position.z);
		}

		// The flag marks the return leg. Reaching start_x flips back to the outward leg.
		if (flag_reached) {
			if (transform.position.x == start_x) {
				flag_reached = false;
				start = new Vector3(start_x , transform.position.y,transform.position.z);
				end = new Vector3( final_x , transform.position.y,transform.position.z);
			}
		}
	}

	public void allow_vibrate () {
		can_vibrate = true;
	}

	public void disallow_vib () {
		can_vibrate = false;
	}
}
