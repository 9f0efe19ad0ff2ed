using UnityEngine;
using UnityEngine.UI;

public class show_random_texts : MonoBehaviour {

	public string[] texts;

	Text my_text;

	int random_number;

	// Use this for initialization
	void Start () {
		if (gameObject.GetComponent<Text> () != null) {
			my_text = gameObject.GetComponent<Text> ();
		}
		// The int overload excludes the maximum, so the index is 0 to Length-1; texts must not be
		// empty.
		random_number = Random.Range (0, texts.Length);

		if (my_text != null) {
			my_text.text = texts [random_number];
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
