/*
 * Drives the main menu by switching which UI panels are active in response to button handlers, and
 * saves the player's choices for later. Start seeds default saved values, restores the mute flags
 * into GameManager1, picks the first panel to show and refreshes every show_values label. The
 * mission and level buttons combine into one level number that goes to GameManager before the
 * weapon selection panel opens. Ad requests and purchases go through an object found by the
 * "ads_obj" tag, and most handlers send "Click" to the main camera.
 */
using UnityEngine;
using UnityEngine.UI;

public class main_menu_1 : MonoBehaviour
{
	/// <summary>
	/// Mirrors the saved "Music" string, where "yes" means muted; music_clicked toggles it and
	/// copies it to GameManager1.
	/// </summary>
	private bool isMusicMute;
	private bool isSoundMute;

	public GameObject level_selection_panel;
    public GameObject setting_menu_panel;
    public GameObject main_menu_panel;
    public GameObject mission_selection_panel;
    public GameObject Weapon_Selection;
    public GameObject rate_us_panel;
    public GameObject adv_panel;
    public GameObject nec_panel;
    public GameObject store_panel_without_play_btn;

    /// <summary>
    /// Static, so the chosen mission outlives any single menu instance; level_btn_pressed reads it
    /// to offset the level number.
    /// </summary>
    public static int mission_no = 0;
    private int level_no = 0;

    private int levels_unlocked = 1;
    /// <summary>
    /// Stays null when no object carries the "ads_obj" tag, and then show_ads does nothing.
    /// </summary>
    private GameObject ads_obj;
    /// <summary>
    /// Objects hidden when the play or settings button leaves the main menu.
    /// </summary>
    public GameObject[] anim ;

	/// <summary>
	/// Defaults have to be written first, because the keys are read right after and by the
	/// show_values labels refreshed at the end.
	/// </summary>
	void Start ()
    {
        //to set player pref values
        set_player_prefs();
        //get music and sound values
        if (PlayerPrefs.GetString("Music")=="yes")
        {
            isMusicMute=true;
        }
        else
        {
            // Any stored value other than "yes", including a missing key, leaves music unmuted.
            isMusicMute = false;
        }
        if (PlayerPrefs.GetString("Sound") == "yes")
        {
            isSoundMute = true;
        }
        else
        {
            isSoundMute = false;
        }
        // Pushes the restored flags into GameManager1 so audio elsewhere follows the saved
        // settings.
        GameManager1.isMusicMute = isMusicMute;
        GameManager1.isSoundMute = isSoundMute;
        ///get the count of levels unlocked
        levels_unlocked = PlayerPrefs.GetInt("levels_unlocked");
        // When GameManager1 asks for it, the menu opens straight on weapon selection and clears
        // the flag, so the next load shows the main menu again.
        if (GameManager1.make_weapon_selection)
        {
            GameManager1.make_weapon_selection = false;
            main_menu_panel.SetActive(false);
            Weapon_Selection.SetActive(true);
        }
        else
        {
            // The ad panel is shown only on the normal path, not when jumping to weapon selection.
            adv_panel.SetActive(true);
        }
        //to show ads
        if(GameObject.FindGameObjectWithTag("ads_obj")!=null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }
        // Keeps the screen awake and locks the landscape orientation while the menu runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        // Refreshes every coin and item label in the scene, since set_player_prefs may have just
        // created the keys they read.
        show_values[] value_labels = (show_values[])FindObjectsOfType(typeof(show_values));
        foreach (show_values value_label in value_labels)
        {
            value_label.show();
        }
    }

   public void play_btn_presssed()
    {
        main_menu_panel.SetActive(false);
        adv_panel.SetActive(false);
        level_selection_panel.SetActive(true);
        Camera.main.SendMessage("Click");
        // With an empty array the loop is skipped and nothing is hidden.
        if (anim.Length>0)
        {
            foreach (GameObject anim_obj in anim)
            {
                anim_obj.SetActive(false);
            }
           
        }

       
    }
    public void setting_btn_pressed()
    {
        // set_player_prefs writes 1 on a new install, so no ad shows here until a level has been
        // played (InGameGUI.Start writes 0).
        if (read_date.dev_release && PlayerPrefs.GetInt("Playing_first_time",0)==0)
        {
            show_ads();
        }
        main_menu_panel.SetActive(false);
        setting_menu_panel.SetActive(true);
        Camera.main.SendMessage("Click");
        if (anim.Length>0)
        {
            foreach (GameObject anim_obj in anim)
            {
                anim_obj.SetActive(false);
            }

        }


    }
    public void exit()
    {
        if (read_date.dev_release && PlayerPrefs.GetInt("Playing_first_time", 0) == 0)
        {
            show_ads();
        }
        // The exit button only opens the rate-us panel; it does not quit the application.
        rate_us_panel.SetActive(true);
        Camera.main.SendMessage("Click");
        

        
    }
    public void rate_us_btn_pressed()
    {
        Application.OpenURL(links.rate_us_link);
        // Saved as 1, so the press is remembered between sessions.
        PlayerPrefs.SetInt("rate_us_pressed", 1);
        Camera.main.SendMessage("Click");
    }
    public void more_game_pressed()
    {
        Application.OpenURL(links.more_games_link1);
        Camera.main.SendMessage("Click");
    }
    public void mission_btn_pressed(int mission_no_pressed)
    {
        // Stored before the level panel opens, because level_btn_pressed adds it to the level
        // picked there.
        mission_no = mission_no_pressed;
        mission_selection_panel.SetActive(false);
        level_selection_panel.SetActive(true);
        Camera.main.SendMessage("Click");     
    }
    public void back_of_mission_pressed()
    {
        main_menu_panel.SetActive(true);
        adv_panel.SetActive(true);
        mission_selection_panel.SetActive(false);
        Camera.main.SendMessage("Click");
    }

    public void level_btn_pressed(int level_no_pressed)
    {
        if (read_date.dev_release && PlayerPrefs.GetInt("Playing_first_time", 0) == 0)
        {
            show_ads();
        }
        // The mission picked before adds 20 levels each, e.g. mission 1 and level 3 give 23.
        level_no = level_no_pressed;
        level_no = level_no + mission_no * 20;

        adv_panel.SetActive(false);
        // GameManager receives the combined number; it is a different class from GameManager1,
        // which holds the mute flags.
        GameManager.level_no = level_no;
        level_selection_panel.SetActive(false);
        Weapon_Selection.SetActive(true);
        Camera.main.SendMessage("Click");
    }
    public void back_of_level_selection_pressed()
    {
        adv_panel.SetActive(true);
        level_selection_panel.SetActive(false);
        main_menu_panel.SetActive(true);
        Camera.main.SendMessage("Click");
    }
    public void music_clicked(GameObject button_clicked)
    {
        // Each click flips the state, saves it as "yes" (muted) or "no", and updates GameManager1
        // so all three stay in step.
        if (!isMusicMute)
        {
            Camera.main.SendMessage("Click");
            isMusicMute = true;
            PlayerPrefs.SetString("Music", "yes");
            GameManager1.isMusicMute = true;
        }
        else
        {
            Camera.main.SendMessage("Click");
            isMusicMute = false;
            PlayerPrefs.SetString("Music", "no");
            GameManager1.isMusicMute = false;
        }
        // The button's own script swaps its sprite to match the new state.
        button_clicked.SendMessage("sprite_swap");
    }
    public void sound_clicked(GameObject sound_btnClicked)
    {
        if (!isSoundMute)
        {
            Camera.main.SendMessage("Click");
            isSoundMute = true;
            PlayerPrefs.SetString("Sound", "yes");
            GameManager1.isSoundMute = true;

        }
        else
        {
            Camera.main.SendMessage("Click");
            isSoundMute = false;
            PlayerPrefs.SetString("Sound", "no");
            GameManager1.isSoundMute = false;

        }
        // Sends sprite_swap2, a different message from the one the music button gets.
        sound_btnClicked.SendMessage("sprite_swap2");
    }
    public void back_of_setting_pressed()
    {
           setting_menu_panel.SetActive(false);
           main_menu_panel.SetActive(true);
        Camera.main.SendMessage("Click");
    }

    /// <summary>
    /// Sends start_ad to the ads object; when Start found none, nothing happens.
    /// </summary>
    public void show_ads()
    {
        if(ads_obj!=null)
        {
            ads_obj.SendMessage("start_ad");
        }
    }
    public void open_more_games1()
    {
        Application.OpenURL(links.more_games_link1);
    }

    public void open_nec()
    {
        adv_panel.SetActive(false);
        nec_panel.SetActive(true);
    }

    public void open_store_panel()
    {
        store_panel_without_play_btn.SetActive(true);
    }
    public void back_of_store_wtout_play_btn()
    {
        store_panel_without_play_btn.SetActive(false);
    }
    /// <summary>
    /// Each key is written only when it is absent, so saved progress is never overwritten; a fresh
    /// install starts with 1 unlocked level, 5 coins, 4 air strikes, 2 medic packs, armour_selected
    /// at -1 and Playing_first_time at 1.
    /// </summary>
    public void set_player_prefs()
    {
        if (!PlayerPrefs.HasKey("share_us_propmt")){PlayerPrefs.SetInt("share_us_propmt", 0);}
        if (!PlayerPrefs.HasKey("levels_unlocked")){PlayerPrefs.SetInt("levels_unlocked", 1);}
        if (!PlayerPrefs.HasKey("total_coins")){PlayerPrefs.SetInt("total_coins", 5);}
        if (!PlayerPrefs.HasKey("air_strike_count")) { PlayerPrefs.SetInt("air_strike_count", 4); }
        if (!PlayerPrefs.HasKey("medic_pack_count")) { PlayerPrefs.SetInt("medic_pack_count", 2); }
        if (!PlayerPrefs.HasKey("armour_selected")){  PlayerPrefs.SetInt("armour_selected", -1);}
        if (!PlayerPrefs.HasKey("armour_equipped")){PlayerPrefs.SetInt("armour_equipped", 0);}
        if (!PlayerPrefs.HasKey("rate_us_pressed")){ PlayerPrefs.SetInt("rate_us_pressed", 0); }
        if (!PlayerPrefs.HasKey("Playing_first_time")) { PlayerPrefs.SetInt("Playing_first_time", 1); }

    }
    public void open_fb()
    {
        Application.OpenURL(links.fb_link);
    }
    public void open_privacy()
    {
        Application.OpenURL(links.privacy_link);
    }
    public void remove_ads()
    {
        // Looks the object up again, in case it did not exist yet when Start ran.
        if(ads_obj==null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }
        if (ads_obj != null)
        {
            ads_obj.SendMessage("buy_remove_ads");
        }
    }
    
}
