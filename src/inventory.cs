using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows one upgrade stat of one weapon as a bar, with the price of the next level. Upgrades are
/// paid from the stored total_coins. The level is kept in PlayerPrefs under a key built from the
/// weapon number and inventory name, and starts at initial_value.
/// </summary>
public class inventory : MonoBehaviour {


    public string inventory_name ; //damage_health_reload_clip //damage_inven
    public Text upgrade_price_text;
    public GameObject upgrade_btn;

    public GameObject not_enough_coinobj;

    string pref_key;
    public Image bar_image;

    public int[] upgrade_prices;

    public int weapon_number = 1; // for pistol we have to set weapon no
    public int initial_value = 1;
    public int final_value = 3;
    int next_invent_no;
    void Awake () {
        // Built in Awake so the key exists before OnEnable calls fill_bar.
        pref_key = "weapon_" + weapon_number.ToString() + "_" + inventory_name;
        set_player_prefs();
    }
	
	void Start () {
		
	}

    void OnEnable()
    {
       fill_bar();
    }

    public void set_player_prefs ()
    {
        if (!PlayerPrefs.HasKey(pref_key))
            PlayerPrefs.SetInt(pref_key, initial_value);
    }

    


    public void fill_bar()
    {
        int upgrade_level = PlayerPrefs.GetInt (pref_key);
        // Each level fills a fifth of the bar, so level 5 fills it completely.
        bar_image.fillAmount = upgrade_level *0.2f;
        if (upgrade_level < final_value)
        {
            upgrade_btn.SetActive(true);
            upgrade_level++;
            // The price shown is for the next level. With final_value 3, upgrade_prices needs at
            // least four entries.
            upgrade_price_text.text = upgrade_prices[upgrade_level].ToString();
            
        }
        else
        {
            upgrade_btn.SetActive(false);
            upgrade_price_text.text = string.Empty;
        }

        // Example: stored level 2 with final_value 3 shows a 0.4 bar and the price at index 3, and
        // sets next_invent_no to 3. At the cap, it stays at the stored level.
        next_invent_no = upgrade_level;
    }
    
    public void upgrade_pressed()
    {
        int total_coin = PlayerPrefs.GetInt("total_coins",0);
        // The price is read back from the label that fill_bar wrote.
        int price = int.Parse (upgrade_price_text.text);

        if (total_coin >= price)
        {
            PlayerPrefs.SetInt(pref_key, next_invent_no);
            fill_bar();
            total_coin = total_coin - price;
            PlayerPrefs.SetInt("total_coins", total_coin);

            // After the coin deduction, the weapon selection screen is asked to redraw its coin
            // total.
            transform.root.Find("Weapon_Selection").gameObject.SendMessage("show_total_coins");
        }
        else if (not_enough_coinobj != null)
        {
            not_enough_coinobj.SetActive(true);
        }
    }

}
