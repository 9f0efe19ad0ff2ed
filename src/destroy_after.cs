using UnityEngine;

public class destroy_after : MonoBehaviour {
	public int destroy_time = 2;
	// Use this for initialization
	void Start () {
		// Destroys this object destroy_time whole seconds after Start.
		Destroy (gameObject, destroy_time);
	}
	
}
