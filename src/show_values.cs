/*
 * Shows one saved count in a UI Text, chosen by the value_type field, and reads PlayerPrefs again
 * each time show runs. It refreshes on Awake, Start and every OnEnable, and main_menu_1 also calls
 * show after seeding defaults.
 */
using UnityEngine;
using UnityEngine.UI;

public class show_values : MonoBehaviour {

    public value_type type;
    int coins_count = 0;
    int medic;
    int airstrike;
    public Text text;
    /// <summary>
    /// Choosing stars leaves the label's text unchanged.
    /// </summary>
    public enum value_type
    {
        coins,
        stars,
        medic,
        airstrike
    }

    void Awake()
    {
        show();
    }

    void Start ()
    {
        show();
	}

    /// <summary>
    /// Reading the values again on enable updates the label when its panel is reopened after the
    /// counts have changed.
    /// </summary>
    void OnEnable()
    {
        show();
    }
    public void show()
    {
        coins_count = PlayerPrefs.GetInt("total_coins");
        airstrike = PlayerPrefs.GetInt("air_strike_count");
        medic = PlayerPrefs.GetInt("medic_pack_count");
        if (type==value_type.coins)
        {
            coins_count = PlayerPrefs.GetInt("total_coins");
            text.text = coins_count.ToString ();
        }
        else if (type == value_type.airstrike)
        {
            airstrike = PlayerPrefs.GetInt("air_strike_count");
            text.text = airstrike.ToString();
        }
        else if (type == value_type.medic)
        {
            medic = PlayerPrefs.GetInt("medic_pack_count");
            text.text = medic.ToString();
        }
        else if (type == value_type.stars)
        {

        }

        else
        {
            // Logged only when type holds a value outside the four listed.
            Debug.Log("select your type");
        }
    }
    public void cal_stars()
    {

    }
}
