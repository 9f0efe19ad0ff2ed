/*
 * At start, shows the price on the label if one is set. number_of_items is stored but not used
 * here.
 */
using UnityEngine;
using UnityEngine.UI;

public class purchase_meta : MonoBehaviour {
	public Text text_label;

	public int number_of_items;
	public int price;

	// Use this for initialization
	void Start () {
	
		if(text_label != null)
		{
			text_label.text = price.ToString ();
		}


	}
}
