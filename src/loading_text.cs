/*
 * Loads a scene in the background while filling two bar images and a percentage label, and holds
 * scene activation until loading pauses at 0.9. After that it waits fifteen more frames showing
 * 99% before letting the scene activate. OnEnable clears the loaded flag and hides the objs list.
 * Update advances changer once every eight frames and calls assign_string.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;


public class loading_text : MonoBehaviour {
	public GameObject[] objs;
	public Text percentage_loaded;



	public Image loading_bar;
	public Image loading_bar_bg;
	int changer = 0;
	int looper = 0;
	bool loaded = false;

	bool next_pressed = false;
	int counter = 0;


	void Start () {
		




	}

	void OnEnable(){
		loaded = false;

		if (objs.Length > 0) {
			foreach (var item in objs) {
				if (item != null) {
					item.SetActive (false);
				}
			}
		}





	}
	// Update is called once per frame
	void Update () {
		looper++;
		if (looper >= 8) {
			looper = 0;
			changer++;
			assign_string ();

		}
	}

	public void start_loading(string scene_name){
		StartCoroutine(AsynchronousLoad(scene_name));
	}
	/// <summary>
	/// Reloads the scene that is currently active, through the same coroutine.
	/// </summary>
	public void start_loading_loaded(){
		StartCoroutine(AsynchronousLoad(SceneManager.GetActiveScene ().name));
	}
	IEnumerator AsynchronousLoad (string scene)
	{

		// Waits one frame before asking for the load.
		yield return null;

		AsyncOperation ao = SceneManager.LoadSceneAsync(scene);
		ao.allowSceneActivation = false;

		while (! ao.isDone && !loaded )
		{
			
			// While activation is held, progress stops at 0.9, so dividing by 0.9 maps it onto 0
			// to 1; for example, 0.45 gives 0.5 and a label of 50%.
			float progress = Mathf.Clamp01(ao.progress / .9f);
			loading_bar.fillAmount = progress;
			loading_bar_bg.fillAmount = progress;
			int percentage = (int)(progress * 100);

			// Once loading has paused at 0.9, each frame adds one to counter while showing 99%.
			// When counter reaches 15, the bars are filled and the scene is allowed to activate.
			if (ao.progress == 0.9f ) {
				if(counter >= 15)
				{
					loaded = true;
					percentage_loaded.text = "Done";
					loading_bar.fillAmount = 1f;
					loading_bar_bg.fillAmount = 1f;
					ao.allowSceneActivation = true;

				}
				else
				{
					loading_bar.fillAmount = 0.98f;
					loading_bar_bg.fillAmount = 0.98f;
					counter++;
					percentage_loaded.text = "99%";
				}
			} else {
				percentage_loaded.text = percentage.ToString () + "%";
			
			}


			yield return null;
		}
	



	}

	public void onlick_next_pressed(){
		if (loaded) {
			next_pressed = true;
		}
	}

	public void assign_string(){
		if (!loaded) {
			if ((changer % 3) == 0) {
				
			} else if ((changer % 3) == 1) {

			} 
		}


		else {
		}
	}
}
