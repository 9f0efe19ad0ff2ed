using UnityEngine;

/// <summary>
/// Test holder for the weapon selection menu. OnGUI draws nothing.
/// </summary>
public class test_weapon_selection : MonoBehaviour {

    public GameObject weapon_sel_menu;
	// Use this for initialization
	void Start () {
		
	}

    private void OnGUI()
    {
       
    }
}
