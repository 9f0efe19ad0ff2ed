using UnityEngine;

/// <summary>
/// Mutes its AudioSource from PlayerPrefs, using the Music key when isMusic is set and the Sound
/// key otherwise. A stored value of exactly yes mutes, and any other value, including none,
/// unmutes. The same check runs in Awake, OnEnable, Start and every Update, so a settings change
/// takes effect on the next frame.
/// </summary>
public class music_sound_on_off : MonoBehaviour {
	public AudioClip victory_sound;
	public bool isMusic;
	// Use this for initialization
	void Start () {
		if(!isMusic)
			if (PlayerPrefs.GetString ("Sound")=="yes") 
				GetComponent<AudioSource> ().mute = true;
			else
				GetComponent<AudioSource> ().mute = false;

		if(isMusic)
			if (PlayerPrefs.GetString ("Music")=="yes")
				GetComponent<AudioSource> ().mute = true;
			else
				GetComponent<AudioSource> ().mute = false;
	}

	void OnEnable () {
		if(!isMusic)
			if (PlayerPrefs.GetString ("Sound")=="yes") 
				GetComponent<AudioSource> ().mute = true;
			else
				GetComponent<AudioSource> ().mute = false;

		if(isMusic)
			if (PlayerPrefs.GetString ("Music")=="yes")
				GetComponent<AudioSource> ().mute = true;
			else
				GetComponent<AudioSource> ().mute = false;

	}

	void Awake () {
		
		if(!isMusic)
			if (PlayerPrefs.GetString ("Sound")=="yes") 
				GetComponent<AudioSource> ().mute = true;
			else
				GetComponent<AudioSource> ().mute = false;

		if(isMusic)
			if (PlayerPrefs.GetString ("Music")=="yes")
				GetComponent<AudioSource> ().mute = true;
			else
				GetComponent<AudioSource> ().mute = false;
	}
			
	// Update is called once per frame
	void Update () {
		
		if(!isMusic)
			if (PlayerPrefs.GetString ("Sound")=="yes") 
				GetComponent<AudioSource> ().mute = true;
			else
				GetComponent<AudioSource> ().mute = false;

		if(isMusic)
			if (PlayerPrefs.GetString ("Music")=="yes")
				GetComponent<AudioSource> ().mute = true;
			else
				GetComponent<AudioSource> ().mute = false;
		
	}


	/// <summary>
	/// Plays the victory clip over whatever is playing, and only on the music source.
	/// </summary>
	public void stop_ingame_play_vic (){
		if(isMusic)
			GetComponent<AudioSource> ().PlayOneShot (victory_sound);

	}
}
