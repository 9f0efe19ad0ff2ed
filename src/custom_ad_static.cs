/*
 * While enabled, rotates a promoted entry every five seconds by picking a random index into the
 * parallel arrays game_images, game_names and games_links. It shows that entry's icon and name.
 * open_link opens the store page of whichever entry is currently shown.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class custom_ad_static : MonoBehaviour
{
    public GameObject icon;
    public Text game_name;

    public Sprite[] game_images;
    public string[] game_names;
    public string[] games_links;
    string pkg_id = string.Empty;

    void OnEnable()
    {
        StartCoroutine(assign_random_game());
    }

    IEnumerator assign_random_game()
    {
        // The range comes from game_images only, so game_names and games_links must be at least as
        // long.
        int rand = UnityEngine.Random.Range(0, game_images.Length);

        icon.GetComponent<Image>().sprite = game_images[rand];
        game_name.text = game_names[rand];
        pkg_id = games_links[rand];

        yield return new WaitForSeconds(5);

        StartCoroutine(assign_random_game());
    }

    public void open_link()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + pkg_id);
    }

    public void close_btn_banner()
    {
        gameObject.SetActive(false);
    }

    void OnDisable()
    {
        StopAllCoroutines();
    }
    void OnDestroy()
    {
        StopAllCoroutines();
    }
}
