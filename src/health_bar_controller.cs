using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shrinks and shifts a foreground bar to show health out of 100.
/// </summary>
public class health_bar_controller : MonoBehaviour {

	Image fg_image_bar;
	public GameObject fg_object;
	void Awake () {
		fg_image_bar = gameObject.GetComponent<Image> ();
	}


	public void change_health (int health_value) {
		// Example: health 70 gives scale 0.7 and offset 0.3, which becomes 0.45 and then -0.45.
		// Values above 100 or below 0 clamp to a full or empty bar.
		float scale = (float)health_value / 100;
		scale = Mathf.Clamp01 (scale);
		float offset = 1 - scale;

		offset = offset + (offset * 0.5f);
		offset *= -1;
		fg_object.transform.localScale = new Vector3 (scale,1,1);
		fg_object.transform.localPosition = new Vector3 (offset, 0, 0);
	}
}
