using UnityEngine;
using UnityEngine.UI;

public class health_bar_controller : MonoBehaviour {

	Image fg_image_bar;
	public GameObject fg_object;
	void Awake () {
		fg_image_bar = gameObject.GetComponent<Image> ();
	}


	/// <summary>
	/// Health is clamped to 0..100. Example: 60 gives scale 0.6 and x offset -(0.4 + 0.2) = -0.6.
	/// </summary>
	public void change_health (int health_value) {
		float new_value = (float)health_value / 100;
		new_value = Mathf.Clamp01 (new_value);
		float new_value2 = 1 - new_value;

		new_value2 = new_value2 + (new_value2 * 0.5f);
		new_value2 *= -1;
		fg_object.transform.localScale = new Vector3 (new_value,1,1);
		fg_object.transform.localPosition = new Vector3 (new_value2, 0, 0);
	}
}
