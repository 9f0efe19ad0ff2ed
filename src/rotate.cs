/*
 * Spins the object around one axis chosen by text.
 */
using UnityEngine;

public class rotate : MonoBehaviour {


	/// <summary>
	/// Accepted values are y, x, z, -z and -x. For example, -y falls through to the warning.
	/// </summary>
	public string rotate_along = "y";
	public float speed=10f;
	void Start () {
		
	}
	

	void Update () {
		// Each axis turns speed degrees per second. Unknown values log every frame.
		if (rotate_along == "y") {
			transform.Rotate (0,speed*Time.deltaTime,0);
		}
		else if (rotate_along == "x") {
			transform.Rotate (speed*Time.deltaTime,0,0);
		}
		else if (rotate_along == "z") {
			transform.Rotate (0,0,speed*Time.deltaTime);
		}
        else if (rotate_along == "-z")
        {
            // Negating the speed spins the other way at the same rate.
            transform.Rotate(0, 0, -speed*Time.deltaTime);
        }
        else if (rotate_along == "-x")
        {
            transform.Rotate(-speed * Time.deltaTime, 0, 0);
        }
        else {
			print ("please! check your cordinate for rotating for " + gameObject.name);
		}
	}
}
