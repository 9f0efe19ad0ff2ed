/*
 * While enabled, shows one randomly chosen panel and picks again every five seconds. Disabling
 * stops the cycle.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class custom_ad_panel : MonoBehaviour
{
    public GameObject[] panels;

    void OnEnable()
    {
        StartCoroutine(make_panel_on_off());
    }
    IEnumerator make_panel_on_off()
    {
        int rand = Random.Range(0, panels.Length);

        off_all_panels();

        panels[rand].SetActive(true);

        yield return new WaitForSeconds(5);

        // Each pass starts a fresh coroutine instead of looping, and StopAllCoroutines in
        // OnDisable ends the chain.
        StartCoroutine(make_panel_on_off());
    }

    public void off_all_panels()
    {
        foreach (GameObject panel in panels)
        {
            panel.SetActive(false);
        }
    }

    /// <summary>
    /// pkg_id is appended to a Google Play store URL.
    /// </summary>
    public void open_link(string pkg_id)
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
}
