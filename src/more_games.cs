using UnityEngine;

public class more_games : MonoBehaviour {
	public GameObject[] games_panels;
	/// <summary>
	/// Static, so the rotation continues across instances and scene reloads.
	/// </summary>
	static int counter=0;

	// Use this for initialization
	void Start () {
		// OnEnable, just before, has shown this showing's panel: step back so the same one stays.
		counter--;
		// Wraps before indexing, so with 3 panels successive showings go 0, 1, 2, 0.
		if (counter >= games_panels.Length) {
			counter = 0;
		}

		disbable_all_games_panels ();
		games_panels [counter].SetActive (true);
		counter++;
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnEnable ()
	{

		if (counter >= games_panels.Length) {
			counter = 0;
		}



		disbable_all_games_panels ();

		games_panels [counter].SetActive (true);


		counter++;





	}

	public void disbable_all_games_panels ()
	{
		for (int i = 0; i < games_panels.Length; i++) {

			games_panels [i].SetActive (false);

		}


	}
}
