/*
 * Shows one saved counter, chosen by type: total coins, air strikes or medic packs from
 * PlayerPrefs, or a star total. show runs in Awake, OnEnable and Start, and reads the pref again
 * each time. It is public, so nec_selection can refresh every instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class show_values : MonoBehaviour {


	public value_type type;

	int coins_count;
	int medic;
	int airstrike;

	public Text text;

	int total_str;

	public enum value_type{

		coins,
		stars,
		medic,
		airstrike

	}
	
	void Awake () {
		// These early reads are replaced inside show, which reads the selected key again.
		coins_count = PlayerPrefs.GetInt ("total_coins");

		airstrike = PlayerPrefs.GetInt ("air_strike_count");
		medic = PlayerPrefs.GetInt ("medic_pack_count");

		show ();
	}

	// Use this for initialization
	void Start () {

		show ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnEnable(){
		show ();
	}

	public void show ()
	{

		if (type == value_type.coins) {
			coins_count = PlayerPrefs.GetInt ("total_coins");
			text.text = coins_count.ToString ();
		} else if (type == value_type.airstrike) {
			airstrike = PlayerPrefs.GetInt ("air_strike_count");
		
			text.text = airstrike.ToString ();
		
		

		} else if (type == value_type.medic) {
			medic = PlayerPrefs.GetInt ("medic_pack_count");
		
			text.text = medic.ToString ();
		} else if (type == value_type.stars) {
			cal_stars ();
			text.text = total_str.ToString ();
		} else {
			Debug.Log ("select your type");
		}


	}


	public void cal_stars ()
	{




	}

}
