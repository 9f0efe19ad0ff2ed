using UnityEngine;

/// <summary>
/// Opens a store page for the given app id.
/// </summary>
public class open_adv_games : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
    public void open_link(string pkg_id)
    {
        // Android and Windows open the Google Play listing, and iPhone opens the App Store. Any
        // other platform does nothing.
        if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)
           Application.OpenURL("https://play.google.com/store/apps/details?id="+pkg_id);
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
            Application.OpenURL("itms-apps://itunes.apple.com/app/id" + pkg_id);
    }

    

}
