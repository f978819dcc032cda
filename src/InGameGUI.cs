/*
 * Runs the in-game HUD and end-of-level flow for a level. Weapon and health events update the
 * on-screen counters, and the pause and resume buttons switch Mode and Time.timeScale.
 * game_is_ended runs once: it scores the level, writes coins and unlocks to PlayerPrefs, opens the
 * success or fail panel, and then uses timed Invoke calls to reach end mode and the rate or share
 * prompt. Scene changes go through loading_obj by SendMessage, and store purchases go through
 * store_controller.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class InGameGUI : MonoBehaviour {

/// <summary>
/// Not read anywhere in this class.
/// </summary>
float native_width = 1280;
float native_height = 800;
        /// <summary>
        /// Static, so the count carries over between scene loads; show_ads raises it each time an
        /// ad is requested.
        /// </summary>
        public static int ads_counter;
/// <summary>
/// Guard that lets game_is_ended act only on its first call.
/// </summary>
bool is_game_ended;
bool game_status;
int soldier_killed;
int humvee_destroyed;
int heli_destroyed;
int total_coins;
int player_health;
int level_no;
int failure_rand;
int total_air_strikes, total_shields, total_medic_packs;
store_item_controller store_controller;
int shield_value;
[HideInInspector]
public int Mode;
store store_script;
int last_saved_missile_count;
int store_random_help_index;
[HideInInspector]
public int rocket_remaining;
[HideInInspector]
public bool should_show_crosshair;
[HideInInspector]
public bool red_cross_hair;
[HideInInspector]
public bool can_fire;
bool should_show_rate_us;
GameObject ads_obj;
bool loading;
public     GameObject adv_obj; 
        /// <summary>
        /// Not read anywhere in this class.
        /// </summary>
        string[] failure_string = new string[] {
        "Losing health too soon?\nGet a med kit and last longer!", 
        "Out of major firepower?\nVisit the armory to get blasting\n at it again!", 
        "Protect yourself from bullets\n with this Kevlar coated armor", 
        "Feeling overwhelmed?\nOrder in the airforce to \n eliminate the resistance"
    };

    public GameObject loading_obj;
    public GameObject rocket_launcher_obj;
	public GameObject store_panel,ingame_penel,pause_panel,level_success_panel,level_fail_panel,rate_us_panel,scrath_panel,share_panel,share_added_panel, doubled_panel;
	public	Text double_coins_text;
	public	Text air_strike_count;
	public	Text medi_kit_count;
	public	Text health_value_count;
	public	Text enemies_killed_count;
	public	Text armour_value_count;
	public	GameObject armour_label;
	public	Text game_end_total_coins;
	public	Text game_end_enimies_killed_count;
	public int total_level_rockets;

                /// <summary>
                /// Static counter that check_is_heyzap_avail uses to space out the share prompt
                /// across games.
                /// </summary>
                public static int rate_us_iterator = 1;

void Awake(){
Mode=0;
player_health=100;
// Keeps the device screen from dimming during play.
Screen.sleepTimeout=SleepTimeout.NeverSleep;
Screen.orientation=ScreenOrientation.LandscapeLeft;		
}
	void Start () {
store_script=gameObject.GetComponent<store>();
level_no=GameManager.level_no;
total_level_rockets=enemy_spawner.max_rockets;
store_controller=GameObject.FindGameObjectWithTag("store_item_controller").GetComponent<store_item_controller>();
// Read here but not used again in this class.
last_saved_missile_count=PlayerPrefs.GetInt("saved_missiles",0);
can_fire=false;
// Firing stays blocked for 0.3 seconds after the scene starts.
StartCoroutine(permit_to_fire());
PlayerPrefs.SetInt("Playing_first_time",0);
// The ad object may be absent; show_ads and remove_ads both cope with a null ads_obj.
if(GameObject.FindGameObjectWithTag("ads_obj")!=null){
	ads_obj=	GameObject.FindGameObjectWithTag("ads_obj");
}


red_cross_hair=false;


if(!PlayerPrefs.HasKey("video_watched")){
	PlayerPrefs.SetInt("video_watched",0);}

	update_soldier_killed();
	// Damage 0 draws the counters at full health (100) with the armour label hidden.
	health_changes(0);
	}

	void Update () {

	}

    public void update_soldier_killed() {
        enemies_killed_count.text = GameManager.soldier_killed.ToString();
		game_end_enimies_killed_count.text = enemies_killed_count.text;
	  }

    public void paused_btn_pressed() {
        ingame_penel.SetActive(false);
        pause_panel.SetActive(true);
        // A time scale of 0 freezes physics and scaled timers until resume_pressed sets it back to
        // 1.
        Time.timeScale = 0;
        Mode = 1;
		if(adv_obj!=null){
     		adv_obj.SetActive(true);
		}
		show_ads();
        Camera.main.SendMessage("play_click_sound");
	}


    public void resume_pressed() {
        Time.timeScale = 1;
        Mode = 0;
		if(adv_obj!=null){
     		adv_obj.SetActive(false);
		}
        ingame_penel.SetActive(true);
        pause_panel.SetActive(false);
        Camera.main.SendMessage("play_click_sound");
	}

	public void restart_btn_pressed(){
	// Time scale must be restored before loading, or the paused value would carry into the loading
	// screen.
	Time.timeScale=1;
	loading_obj.SetActive(true);
	loading_obj.SendMessage("start_loading_loaded");
        Camera.main.SendMessage("play_click_sound");
}


	public void home_btn_pressed(){
	Time.timeScale=1;
	loading_obj.SetActive(true);
	loading_obj.SendMessage("start_loading","main_menu");
        Camera.main.SendMessage("play_click_sound");
}

	public void rate_us_pressed(){
	Application.OpenURL(links.rate_us_link);
	PlayerPrefs.SetInt("rate_us_pressed",1);
        Camera.main.SendMessage("play_click_sound");
}


public void next_button_pressed(){
    Time.timeScale = 1;

        // Level numbers are stored in GameManager so the next scene picks up the new value.
        level_no = level_no + 1;
    GameManager.level_no = level_no;

    //start normal loading
    if (level_no == 2 || level_no == 3 || level_no == 4) {
        loading_obj.SetActive(true);
        loading_obj.SendMessage("start_loading_loaded");
        return;
    }
    //start Direct Loading
    if (level_no == 31 || level_no == 61 || level_no == 91) {
        GameManager1.make_weapon_selection = false;
        loading_obj.SetActive(true);
        loading_obj.SendMessage("start_loading", "main_menu");
        return;
    }
    //Do a random selection for weapon selection scene -> enable/disable new weapon
    if (Random.Range(0, 3) == 1) {
        GameManager1.make_weapon_selection = true;
        loading_obj.SetActive(true);
        loading_obj.SendMessage("start_loading", "main_menu");
    } else {
        loading_obj.SetActive(true);
        loading_obj.SendMessage("start_loading_loaded");
    }
        
}

    public void buy_button_pressed() {
        store_panel.SetActive(true);
        // The store is told which panel to return to when it closes.
        store_panel.SendMessage("set_prev_panel", level_fail_panel);
        level_fail_panel.SetActive(false);
        Camera.main.SendMessage("play_click_sound");
	}

    public void air_strike_pressed() {
        // With no air strikes left, the button opens the store instead, which returns to the
        // in-game panel.
        if (total_air_strikes > 0 ) {
            store_controller.bombard_enemies();
            Camera.main.SendMessage("play_request_air_strike", SendMessageOptions.DontRequireReceiver);
            } else {
            store_panel.SetActive(true);
            store_panel.SendMessage("set_prev_panel", ingame_penel);
            ingame_penel.SetActive(false);
        }
	}

    public void medi_kit_pressed() {

        // Same pattern as air strikes: use a kit when one is owned, or else open the store.
        if (total_medic_packs > 0) {
            store_controller.use_medic_kit();
        } else {
            store_panel.SetActive(true);
            store_panel.SendMessage("set_prev_panel", ingame_penel);
            ingame_penel.SetActive(false);
        }
	}

    public void game_is_ended(bool status) {
        if (is_game_ended == false) {
            is_game_ended = true;
            game_status = status;
            // Scores and panels are set at once, but Mode only becomes 2 after 1 second and the
            // rate/share check runs after 0.25 seconds; both Invoke delays use scaled time.
            calculate_scores();

            Invoke("make_game_end_mode", 1f);

            Invoke("check_is_heyzap_avail", 0.25f);

		if(adv_obj!=null){
     		adv_obj.SetActive(true);
		}
			show_ads();
        }
	}
    public void make_game_end_mode() {
        Mode = 2;
	  }

    public void calculate_scores() {
        soldier_killed = GameManager.soldier_killed;
        humvee_destroyed = GameManager.humvee_destroyed;
        heli_destroyed = GameManager.heli_destroyed;

        // Integer Random.Range(3, 6) gives 3, 4 or 5 coins per soldier.
        int coins_per_kill = Random.Range(3, 6);

        // Example: 10 soldiers at 4 coins, 2 humvees and 1 helicopter give 40 + 10 + 10 = 60.
        total_coins = (soldier_killed * coins_per_kill) + humvee_destroyed * 5 + heli_destroyed * 10;
        // Coins and unlocks are only saved on a win; a loss shows the fail panel and keeps
        // nothing.
        if (game_status == true) {
            int previous_coins = PlayerPrefs.GetInt("total_coins");
            previous_coins += total_coins;

            PlayerPrefs.SetInt("total_coins", previous_coins);
            int level_unlocked = PlayerPrefs.GetInt("levels_unlocked");
            int max_level_playable = 9;


            // Only finishing the highest unlocked level (or beyond) unlocks a new one, so
            // replaying an earlier level doesn't advance progress.
            if (level_no >= level_unlocked) {
                // If levels_unlocked was 9 before the increment, 3 air strikes are added to the
                // saved stock as a bonus.
                if (level_unlocked == max_level_playable) {
                    int saved_air_strikes = PlayerPrefs.GetInt("air_strike_count");
                    saved_air_strikes += 3;
                    PlayerPrefs.SetInt("air_strike_count",saved_air_strikes);
                }

                level_unlocked++;
                PlayerPrefs.SetInt("levels_unlocked", level_unlocked);
            }



            Camera.main.SendMessage("play_mission_accomplish_sound", SendMessageOptions.DontRequireReceiver);
            ingame_penel.SetActive(false);
            pause_panel.SetActive(false);
            scrath_panel.SetActive(false);
            level_success_panel.SetActive(true);
            game_end_total_coins.text = total_coins.ToString();
        } else {
            ingame_penel.SetActive(false);
            pause_panel.SetActive(false);
            scrath_panel.SetActive(false);
            level_fail_panel.SetActive(true);
        }
	}

    public void health_changes(int overall_damage) {
        // Negative overall_damage means shields are active: damage -20 gives 120, which splits
        // into health 100 and armour 20; damage 130 gives -30, which is clamped to 0.
        player_health = 100 - overall_damage;
		shield_value=0;
		if(player_health>100){
			shield_value=player_health-100;
			player_health=100;
			}
			if(player_health<0){player_health=0;}

		if(shield_value>0){
			armour_label.SetActive(true);
			armour_value_count.text=shield_value.ToString();
		}else{
			armour_label.SetActive(false);
		}

		health_value_count.text=player_health.ToString();

	}

    public void check_for_rockets() {
        // Saves the smaller of the remaining rockets and the stored count, so the stored count
        // never grows here.
        int saved_rockets = PlayerPrefs.GetInt("saved_missiles", 0);
        if (rocket_remaining > saved_rockets) {
            PlayerPrefs.SetInt("saved_missiles", saved_rockets);
        } else {
            PlayerPrefs.SetInt("saved_missiles", rocket_remaining);
        }
	}

    /// <summary>
    /// Called with the current inventory; the values also decide whether the air strike and med kit
    /// buttons use an item or open the store.
    /// </summary>
    public void set_items_gui_values(int air_strike_value, int medic_pack_value, int shield_count_value) {
        total_air_strikes = air_strike_value;
        total_medic_packs = medic_pack_value;
        total_shields = shield_count_value;

        air_strike_count.text = total_air_strikes.ToString();
        medi_kit_count.text = total_medic_packs.ToString();
  }

    public void start_play() {
        Time.timeScale = 1;
        // Reloads the current scene with time running normally.
        Application.LoadLevel(Application.loadedLevel);
    }

    public void refresh_values() {
        store_controller.calculate_variable_values();
    }
    public IEnumerator permit_to_fire() {
        yield return new WaitForSeconds(0.3f);
        can_fire = true;
    }

    public void show_ads() {
        if (ads_obj != null) {
            ads_counter++;
            ads_obj.SendMessage("start_ad");
            }
    }

    public void check_is_heyzap_avail() {
        // Example: starting at 1, this call makes it 2, and 2 % 3 == 2 shows the share panel and
        // moves the counter to 3; the next two calls give 4 and 6, which hide it, and 8 shows it
        // again.
        rate_us_iterator ++;
        // Until the player has pressed rate us, the rate panel takes priority over the share
        // prompt.
        if (PlayerPrefs.GetInt("rate_us_pressed", 0) == 0) {
            should_show_rate_us = true;
            rate_us_panel.SetActive(true);
        }else {
            if (PlayerPrefs.GetInt("share_us_propmt", 0) == 0 && rate_us_iterator % 3 == 2) {
				rate_us_iterator ++;
                should_show_rate_us = false;
                rate_us_panel.SetActive(false);
                share_panel.SetActive(true);
            } else {
				rate_us_iterator ++;
                rate_us_panel.SetActive(false);
                share_panel.SetActive(false);

            }
        }
    }

    //Share
    public void share_game() {
        // Once set, this flag stops check_is_heyzap_avail from showing the share panel again.
        PlayerPrefs.SetInt("share_us_propmt", 1);
        Share shareScript = FindObjectOfType(typeof(Share)) as Share;
        shareScript.share_game();
        share_add_coins();
        share_panel.SetActive(false);
        share_added_panel.SetActive(true);
    }

    public void close_share_game() {
        share_panel.SetActive(false);
    }
    public void simple_share() {
        Share shareScript = FindObjectOfType(typeof(Share)) as Share;
        shareScript.share_game();
    }

    public void share_add_coins() {
        int saved_coins = PlayerPrefs.GetInt("total_coins");
        // Sharing adds a flat 100 coins to both the saved total and the displayed level total.
        saved_coins = saved_coins + 100;
        PlayerPrefs.SetInt("total_coins", saved_coins);
        total_coins = total_coins+ 100;
		game_end_total_coins.text = total_coins.ToString();
    }

    public void remove_ads() {
        // Looks up the ad object again if it was missing at Start.
        if (ads_obj == null) {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }

        if (ads_obj != null) {
            ads_obj.SendMessage("buy_remove_ads");
        }
    }
    //Double the ingame amount
    public void reward_video_add_coins() {
        int saved_coins = PlayerPrefs.GetInt("total_coins");
        // Adds this level's earnings to the saved total a second time; for example, 60 earned
        // gives +60 saved and a display of 120.
        saved_coins = saved_coins + total_coins;
        PlayerPrefs.SetInt("total_coins", saved_coins);
        doubled_panel.SetActive(true);

        total_coins = total_coins + total_coins;
		double_coins_text.text=total_coins.ToString();
		game_end_total_coins.text = total_coins.ToString();
    }


    public void ok_pressed_doubled() {
        doubled_panel.SetActive(false);
    }

    public void ok_pressed_share_added_coins() {
        share_panel.SetActive(false);
        share_added_panel.SetActive(false);
    }


public void open_fb(){
Application.OpenURL(links.fb_link);}
public void open_privacy(){
Application.OpenURL(links.privacy_link);}
}
