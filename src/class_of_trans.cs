using UnityEngine;

/// <summary>
/// Ordered entry points that player_entry walks through, found by the tag "entry_pos".
/// </summary>
public class class_of_trans : MonoBehaviour {

	public Transform [] trasn;

	// Use this for initialization
	void Start () {
		
	}
	
}
