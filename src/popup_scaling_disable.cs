/*
 * Pops an object in by scaling it from initial_scale_factor toward final_scale_factor along curve,
 * as incrementStep rises from 0 to 1, and turns next_obj on halfway through. Start handles the
 * first showing and OnEnable each later one. first_time makes OnEnable skip the first enable,
 * which runs before Start. The step grows by speed per second or, when is_sound_depended, over the
 * hit sound's length; in that case sound_end_effect is also spawned once at a fixed position when
 * the step passes 0.3.
 */
using UnityEngine;

public class popup_scaling_disable : MonoBehaviour {

	[Range(0,1)]
	public float speed = 1;
	public AnimationCurve curve;
	public bool QuickSlideOnEnable = true;
	public Vector3 quickSlideDistance = new Vector3(-200, 0, 0);
	private Vector3 targetToReach;
	private Vector3 currentPosition;
	[HideInInspector]
	public float incrementStep;
	private Transform thisTransform;
	public GameObject[] next_obj;
	bool once;
	bool sound_once;

	Vector3 start_scale;
	Vector3 final_scale;
	private bool first_time = true;
	public float initial_scale_factor;
	public float final_scale_factor;

	public bool is_sound_depended;

	public float instantiate_x_pos = -22;
	public float instantiate_y_pos = -22;
	public float instantiate_z_pos = -22;

	public AudioClip hit_sound;
	AudioSource sound_player;
	float sound_time;

	public GameObject sound_end_effect;

	void OnEnable(){

		if (first_time) {
			return;
		}

		once = false;

		if (next_obj.Length > 0) {
			foreach (var item in next_obj) {
				item.gameObject.SetActive (false);
			}
		}

		thisTransform = GetComponent<Transform>();
		targetToReach = thisTransform.position;

		if (QuickSlideOnEnable){
			
			transform.localScale = new Vector3 (initial_scale_factor, initial_scale_factor, initial_scale_factor);
			incrementStep = 0;
		
			if (is_sound_depended) {
				sound_player = GetComponent<AudioSource> ();
				sound_player.PlayOneShot (hit_sound, 1f);
				sound_time = hit_sound.length;
				sound_once = false;
			}
		}
	}

	void Start (){

		first_time = false;
		once = false;

		if (next_obj.Length > 0) {
			foreach (var item in next_obj) {
				item.gameObject.SetActive (false);
			}
		}

		if (QuickSlideOnEnable){
			
			transform.localScale = new Vector3 (initial_scale_factor, initial_scale_factor, initial_scale_factor);
			incrementStep = 0;

			if (is_sound_depended) {
				sound_player = GetComponent<AudioSource> ();
				sound_player.PlayOneShot (hit_sound, 1f);
				sound_time = hit_sound.length;
			}
			

		}
	}

	
	// Update is called once per frame
	void Update () {

		// next_obj appears at 0.5, before scaling ends, and once stops it being turned on again
		// every frame.
		if (incrementStep >=0.5f && !once) {

			once = true;
			if (next_obj.Length > 0) {
				foreach (var item in next_obj) {
					item.gameObject.SetActive (true);
				}
			}

		}

		if (incrementStep >= 1) {
			return;
		}
		// With timeScale at or below 0.1, deltaTime is tiny, so 0.03 is also added each frame;
		// that alone finishes the pop in about 34 frames.
		if (Time.timeScale <= 0.1f) {
			incrementStep += 0.03f;
			transform.localScale = Vector3.Lerp (transform.localScale,  new Vector3(final_scale_factor, final_scale_factor, final_scale_factor), curve.Evaluate (incrementStep));
		
		}
		if (is_sound_depended) {
			// Lerps from the current scale, so each frame closes curve.Evaluate(incrementStep) of
			// the gap that remains, not of the whole distance.
			this.transform.localScale = Vector3.Lerp (transform.localScale,  new Vector3(final_scale_factor, final_scale_factor, final_scale_factor), curve.Evaluate (incrementStep));
			// For a 2-second clip at normal time scale, the step grows by 0.5 per second, so
			// scaling ends as the sound ends.
			incrementStep += Time.deltaTime / sound_time;

			if (incrementStep >= 0.3f && !sound_once) {
				sound_once = true;
				if (sound_end_effect != null) {
					Instantiate (sound_end_effect, new Vector3 (instantiate_x_pos, instantiate_y_pos, instantiate_z_pos), Quaternion.identity);
				}
			}
		} else {
			this.transform.localScale = Vector3.Lerp (transform.localScale,  new Vector3(final_scale_factor, final_scale_factor, final_scale_factor), curve.Evaluate (incrementStep));
			incrementStep = incrementStep + speed * Time.deltaTime;
		}
	}
}
