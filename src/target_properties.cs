using UnityEngine;

/// <summary>
/// Data-only flags for a target. get_pillar_new_destination returns the assigned Transform, which
/// may be null.
/// </summary>
public class target_properties : MonoBehaviour {

	public Transform pillar_new_destination;
	public bool is_pillar;
	public bool is_blocker;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public Transform get_pillar_new_destination () {
		return pillar_new_destination;
	}
}
