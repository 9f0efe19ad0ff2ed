/*
 * Shows one character model at a time by deactivating every entry in characters and then
 * activating the chosen one.
 */
using UnityEngine;

public class characer_selection_env : MonoBehaviour
{
    public GameObject[] characters;
    /// <summary>
    /// Index stored by make_charater_off and reused by make_charater_on_nec to bring back the same
    /// character.
    /// </summary>
    int id;
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void make_charater_on_nec()
    {
        foreach (GameObject character in characters)
        {
            character.SetActive(false);
        }

        characters[id].SetActive(true);
    }

    public void make_charater_on(int _id)
    {
        foreach (GameObject character in characters)
        {
            character.SetActive(false);
        }

        // An out-of-range _id throws only after every character is already hidden.
        characters[_id].SetActive(true);
    }

    public void make_allcharater_off()
    {
        foreach (GameObject character in characters)
        {
            character.SetActive(false);
        }
    }

    public void make_charater_off(int _id)
    {
        id = _id;
        foreach (GameObject character in characters)
        {
            character.SetActive(false);
        }
    }
}
