using UnityEngine;

public class disbale_parent : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Detaches at Start, keeping world position, so later parent moves or destruction leave it
		// alone.
		transform.parent = null;
	}
}
