// Stand-in for the ad network and the store's billing, which these machines lack: the ads object's
// handlers print what a device would show. The banner is a native view over every scene, so its
// state outlives scene loads. A purchase always answers unpaid.
using UnityEngine;

public class Fb_custom_banner : MonoBehaviour {
	static bool banner_loaded;

	public bool is_loaded_fb_custom_banner { get { return banner_loaded; } }

	void show_fb_custom_banner () {
		banner_loaded = true;
		Debug.Log ("ads: banner shown");
	}

	void dispose_custom_banner () {
		banner_loaded = false;
		Debug.Log ("ads: banner disposed");
	}

	void start_ad () {
		Debug.Log ("ads: interstitial shown");
	}

	void buy_remove_ads () {
		Debug.Log ("billing: remove ads not purchased (unpaid)");
	}
}
