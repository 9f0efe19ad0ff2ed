using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays a named animation each time the object is enabled, and hides the object when the clip
/// ends.
/// </summary>
public class on_enable_anim : MonoBehaviour {


    Animation anim;
    public string anim_name = "fired_anim_1";

    void Awake() {
        anim = gameObject.GetComponent<Animation>();

    }

    void OnEnable() {
        anim.CrossFade(anim_name);
        // The wait uses the clip's full length, and Awake has already fetched the Animation before
        // this first OnEnable.
        StartCoroutine(wait_for_animation(anim[anim_name].length));
    }

    public IEnumerator wait_for_animation(float length)
    {
        yield return new WaitForSeconds(length);
        gameObject.SetActive(false);
    }
}
