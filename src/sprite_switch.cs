/*
 * Switches a UI Image between image_1 and image_2 from the Music or Sound pref, with image_2
 * meaning "yes". main_menu_1 sends sprite_swap or sprite_swap2 after writing that pref.
 */
using UnityEngine;
using UnityEngine.UI;

public class sprite_switch : MonoBehaviour {

	public Sprite image_1, image_2;
	Image image_com;
	SpriteRenderer spriteRenderer;

	// Use this for initialization
	void Start ()
	{

		image_com = this.gameObject.GetComponent<Image>();

		if (PlayerPrefs.GetString ("Music") == "yes") {
			image_com.sprite = image_2;
		} else {
			image_com.sprite = image_1;
		}





		// Start checks Music first and then Sound, so the Sound pref decides the sprite shown at
		// start.
		if (PlayerPrefs.GetString ("Sound") == "yes") {
			image_com.sprite = image_2;
		} else {
			image_com.sprite = image_1;
		}
	}

	public void sprite_swap()
	{

		if (PlayerPrefs.GetString ("Music") == "yes") {
			image_com.sprite = image_2;
		} else {
			image_com.sprite = image_1;
		}
	}
	public void sprite_swap2()
	{
	
		if (PlayerPrefs.GetString ("Sound") == "yes") {
			image_com.sprite = image_2;
		} else {
			image_com.sprite = image_1;
		}
	}
}
