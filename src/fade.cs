using UnityEngine;

public class fade : MonoBehaviour {

	private Animation anim;
	public string anim_name = string.Empty;

	// Use this for initialization
	void Start () {
		anim = this.gameObject.GetComponent<Animation> ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}


	/// <summary>
	/// Uses the Animation fetched in Start, so call this only after Start has run.
	/// </summary>
	public void fade_in(){
		anim.CrossFade (anim_name);
	}
}
