using UnityEngine;

/// <summary>
/// Forwards a texture number to obj's change_tex method by SendMessage.
/// </summary>
public class texture_no : MonoBehaviour {

	// Use this for initialization
	public GameObject obj;
	void Start () {
		
	}
	
	 
	public void texture_is (int no) {

		obj.SendMessage ("change_tex",no);
	}
}
