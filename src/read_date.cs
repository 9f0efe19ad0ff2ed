using UnityEngine;

/// <summary>
/// Copies the inspector flag into a static in Awake, so banners and interstitials are asked for
/// only in a dev_release build.
/// </summary>
public class read_date : MonoBehaviour {

	public static bool dev_release;
	public bool is_dev_release;

	void Awake () {
		dev_release = is_dev_release;
	}
}
