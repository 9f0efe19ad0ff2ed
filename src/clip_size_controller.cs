/*
 * Shows a weapon's stored clip-size upgrade level as lit blips, along with the price of the next
 * level. Awake seeds the PlayerPrefs key weapon_<number>_clipsize with initial_value if it is
 * absent. Each enable refreshes the display from that key.
 */
using UnityEngine;
using UnityEngine.UI;

public class clip_size_controller : MonoBehaviour
{
    public Text upgrade_price_text;

    public GameObject upgrade_btn;

    public int weapon_number = 1;
    public int initial_value = 1;
    public int final_value = 3;
    public GameObject[] blips;

    public int[] upgrade_prices;

    string weapon_string;

    void Awake()
    {
        weapon_string = weapon_number.ToString();
        set_player_prefs();
    }

    void Start()
    {
    }

    void OnEnable()
    {
        activate_blips();
    }

    public void set_player_prefs()
    {
        if (!PlayerPrefs.HasKey("weapon_" + weapon_string + "_clipsize"))
        {
            PlayerPrefs.SetInt("weapon_" + weapon_string + "_clipsize", initial_value);
        }
    }

    public void activate_blips()
    {
        int upgrade_level = PlayerPrefs.GetInt("weapon_" + weapon_string + "_clipsize");

        // Index 0 is skipped, so with a stored level of 2, blips 1 and 2 are lit and the rest are
        // off.
        for (int i = 1; i < blips.Length; i++)
        {
            if (i <= upgrade_level)
            {
                blips[i].SetActive(true);
            }
            else
            {
                blips[i].SetActive(false);
            }
        }

        if (upgrade_level < final_value)
        {
            upgrade_btn.SetActive(true);
            // At level 2 the price shown is upgrade_prices[3], so the array needs final_value + 1
            // entries.
            upgrade_level++;
            upgrade_price_text.text = upgrade_prices[upgrade_level].ToString();
        }
        else
        {
            upgrade_btn.SetActive(false);
            upgrade_price_text.text = string.Empty;
        }
    }
}
