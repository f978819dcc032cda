/*
 * Plays the game scene through typed lines and judges InGameGUI only by its effects: shown panels,
 * label texts, PlayerPrefs values, the loaded scene index, Time.timeScale and printed lines. Tests
 * load a scene first, seed GameManager statics with set, press buttons with gui METHOD and advance
 * scaled time with wait. Random results are met either by retrying until each branch occurs or by
 * accepting every allowed value.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class game_tests : scene_test
{
    [Fact]
    public void level_start_shows_health_kills_and_items_and_permits_firing_after_0_3_s()
    {
        play("load game");
        // At the start: full health, no kills, 4 air strikes, 2 medic packs, and no armour label
        // because health is not above 100.
        Assert.Equal(new[] { "100", "0", "4", "2" }, new[] { text("health_value_count"), text("enemies_killed_count"), text("air_strike_count"), text("medi_kit_count") });
        Assert.False(shown("armour_label"));
        Assert.Equal(0, PlayerPrefs.GetInt("Playing_first_time"));
        // With the load line's own 0.02 s frame, 0.27 s have passed here and 0.32 s after the next
        // wait, bracketing a 0.3 s delay.
        play("wait 0.25");
        Assert.False(find<InGameGUI>().can_fire);
        play("wait 0.05");
        Assert.True(find<InGameGUI>().can_fire);
    }

    [Fact]
    public void pause_and_resume_swap_panels_time_and_mode()
    {
        play("load game", "gui paused_btn_pressed");
        Assert.True(shown("pause_panel") && shown("adv_obj") && !shown("ingame_penel"));
        Assert.Equal((0f, 1), (Time.timeScale, find<InGameGUI>().Mode));
        Assert.Contains("ad shown", output.ToString());
        play("gui resume_pressed");
        Assert.True(shown("ingame_penel") && !shown("pause_panel") && !shown("adv_obj"));
        Assert.Equal((1f, 0), (Time.timeScale, find<InGameGUI>().Mode));
        Assert.Equal(2, Regex.Matches(output.ToString(), "plays click_clip").Count);
    }

    [Fact]
    public void restart_start_play_and_home_load_the_scenes_with_time_running()
    {
        play("load game");
        var first = find<InGameGUI>();
        play("gui paused_btn_pressed", "gui restart_btn_pressed");
        // Restart reloads scene index 1 with a fresh InGameGUI and must put timeScale back to 1,
        // as the pause had set it to 0.
        Assert.Equal((1, 1f), (Application.loadedLevel, Time.timeScale));
        Assert.NotSame(first, find<InGameGUI>());
        play("gui paused_btn_pressed", "gui start_play");
        Assert.Equal((1, 1f), (Application.loadedLevel, Time.timeScale));
        play("gui paused_btn_pressed", "gui home_btn_pressed");
        Assert.Equal((0, 1f), (Application.loadedLevel, Time.timeScale));
        Assert.NotNull(find<main_menu_1>());
        // The stubs print Error for a message that no component receives and for anything a called
        // method throws, so this checks that every press found a handler and threw nothing.
        Assert.DoesNotContain("Error", output.ToString());
    }

    [Fact]
    public void next_level_goes_to_the_menu_one_time_in_three_straight_into_weapon_selection()
    {
        int menu = 0, game = 0;
        // Which branch is taken is random, so the same level-5 press repeats, up to 60 times,
        // until both the menu and the game scene have been reached.
        for (int i = 0; i < 60 && (menu == 0 || game == 0); i++)
        {
            play("set GameManager.level_no 5", "load game", "gui next_button_pressed");
            Assert.Equal(6, GameManager.level_no);
            if (Application.loadedLevel == 0) { menu++; Assert.True(shown("Weapon_Selection")); }
            else game++;
        }
        Assert.True(menu > 0 && game > 0);
    }

    [Fact]
    public void next_level_reloads_levels_2_to_4_and_sends_31_to_the_menu_without_weapon_selection()
    {
        // From level 1 the next button raises level_no to 2 and reloads the game scene, index 1.
        play("load game", "gui next_button_pressed");
        Assert.Equal((2, 1), (GameManager.level_no, Application.loadedLevel));
        // Level 31 goes to the menu with weapon selection off and adv_panel shown.
        play("set GameManager.level_no 30", "load game", "gui next_button_pressed");
        Assert.Equal(0, Application.loadedLevel);
        Assert.False(GameManager1.make_weapon_selection || shown("Weapon_Selection"));
        Assert.True(shown("adv_panel"));
    }

    [Fact]
    public void the_menu_opens_weapon_selection_once_when_asked()
    {
        GameManager1.make_weapon_selection = true;
        play("load main_menu");
        Assert.True(shown("Weapon_Selection") && !shown("main_menu_panel"));
        // The flag is cleared on use, so the second menu load shows no weapon selection.
        Assert.False(GameManager1.make_weapon_selection);
        play("load main_menu");
        Assert.False(shown("Weapon_Selection"));
    }

    [Fact]
    public void a_win_saves_the_coins_unlocks_the_next_level_and_prompts_after_a_delay()
    {
        GameManager.soldier_killed = 2;
        GameManager.humvee_destroyed = GameManager.heli_destroyed = 1;
        // A loss follows the win, and the asserts require the win's panels and coins to stand, so
        // only the first ending counts.
        play("load game", "gui game_is_ended true", "gui game_is_ended false");
        // After a loss total_coins reads 5 (see the next test), so subtracting 5 leaves what the
        // win paid.
        int won = PlayerPrefs.GetInt("total_coins") - 5;
        Assert.Contains(won, new[] { 21, 23, 25 });
        Assert.Equal(won.ToString(), text("game_end_total_coins"));
        Assert.Equal(2, PlayerPrefs.GetInt("levels_unlocked"));
        Assert.True(shown("level_success_panel") && shown("adv_obj") && !shown("level_fail_panel") && !shown("ingame_penel"));
        Assert.Contains("ad shown", output.ToString());
        // Delays count from the win call, whose frame and the next line's add 0.02 s each: 0.24 s
        // have passed here and 0.29 s after the next wait.
        play("wait 0.2");
        Assert.False(shown("rate_us_panel"));
        play("wait 0.05");
        Assert.True(shown("rate_us_panel"));
        // At 0.99 s Mode is still 0 and at 1.04 s it is 2, so the switch is due about one second
        // after the win.
        play("wait 0.7");
        Assert.Equal(0, find<InGameGUI>().Mode);
        play("wait 0.05");
        Assert.Equal(2, find<InGameGUI>().Mode);
    }

    [Fact]
    public void game_end_rules_for_losses_old_levels_and_level_9()
    {
        GameManager.soldier_killed = 3;
        play("load game", "gui game_is_ended false");
        Assert.True(shown("level_fail_panel") && !shown("level_success_panel"));
        Assert.Equal((5, 1), (PlayerPrefs.GetInt("total_coins"), PlayerPrefs.GetInt("levels_unlocked")));
        PlayerPrefs.SetInt("levels_unlocked", 5);
        play("set GameManager.level_no 2", "load game", "gui game_is_ended true");
        Assert.Equal(5, PlayerPrefs.GetInt("levels_unlocked"));
        PlayerPrefs.SetInt("levels_unlocked", 9);
        play("set GameManager.level_no 9", "load game", "gui game_is_ended true");
        // Level 9 unlocks level 10, and air strikes go from the starting 4 to 7, since none is
        // used here.
        Assert.Equal((10, 7), (PlayerPrefs.GetInt("levels_unlocked"), PlayerPrefs.GetInt("air_strike_count")));
    }

    [Fact]
    public void after_rating_the_share_prompt_comes_every_third_game_end_until_shared()
    {
        play("load game", "gui rate_us_pressed");
        Assert.Contains("OpenURL " + links.rate_us_link, output.ToString());
        int offered = 0;
        // Exactly one of three game ends in a row offers sharing, whichever it is, and none shows
        // the rate prompt again.
        for (int i = 0; i < 3; i++)
        {
            play("load game", "gui game_is_ended false", "wait 0.3");
            Assert.False(shown("rate_us_panel"));
            if (shown("share_panel")) offered++;
        }
        Assert.Equal(1, offered);
        play("load game", "gui game_is_ended false", "wait 0.3", "gui share_game");
        Assert.Contains("OpenURL https://www.facebook.com/sharer/sharer.php?u=https%3A%2F%2Fplay.google.com", output.ToString());
        // Sharing pays 100 coins on top of the 5 held, and the game-end coin label shows the 100.
        Assert.Equal((105, "100"), (PlayerPrefs.GetInt("total_coins"), text("game_end_total_coins")));
        Assert.True(shown("share_added_panel") && !shown("share_panel"));
        for (int i = 0; i < 3; i++)
        {
            play("load game", "gui game_is_ended false", "wait 0.3");
            Assert.False(shown("share_panel") || shown("rate_us_panel"));
        }
    }

    [Fact]
    public void share_prompt_buttons_close_and_share()
    {
        // Panels are shown by hand, so the prompt buttons are tested without reaching a game end.
        play("load game", "show share_panel", "show share_added_panel", "gui ok_pressed_share_added_coins");
        Assert.False(shown("share_panel") || shown("share_added_panel"));
        play("show share_panel", "gui close_share_game", "gui simple_share");
        Assert.False(shown("share_panel"));
        Assert.Contains("sharer.php", output.ToString());
    }

    [Fact]
    public void reward_video_doubles_the_level_coins()
    {
        GameManager.humvee_destroyed = 2;
        play("load game", "gui game_is_ended true", "gui reward_video_add_coins");
        // Two humvees pay 10 coins, which the video doubles to 20; with the 5 held that makes 25.
        Assert.Equal((25, "20", "20"), (PlayerPrefs.GetInt("total_coins"), text("double_coins_text"), text("game_end_total_coins")));
        Assert.True(shown("doubled_panel"));
        play("gui ok_pressed_doubled");
        Assert.False(shown("doubled_panel"));
    }

    [Fact]
    public void health_shows_the_part_above_100_as_armour_and_never_goes_below_0()
    {
        // The texts match health being set to 100 minus the argument on each call: -30 gives 130,
        // shown as 100 plus 30 armour; 120 gives -20, shown as 0; 40 gives 60.
        play("load game", "gui health_changes -30");
        Assert.Equal(("100", "30"), (text("health_value_count"), text("armour_value_count")));
        Assert.True(shown("armour_label"));
        play("gui health_changes 120");
        Assert.Equal("0", text("health_value_count"));
        Assert.False(shown("armour_label"));
        play("gui health_changes 40");
        Assert.Equal("60", text("health_value_count"));
    }

    [Fact]
    public void items_are_spent_while_there_are_some()
    {
        play("load game", "gui air_strike_pressed", "gui health_changes 50", "gui medi_kit_pressed");
        Assert.Equal((3, "3"), (PlayerPrefs.GetInt("air_strike_count"), text("air_strike_count")));
        // The medic pack brings health from 50 back to 100, matching health_changes(0) in
        // store_item_controller.use_medic_kit.
        Assert.Equal((1, "1", "100"), (PlayerPrefs.GetInt("medic_pack_count"), text("medi_kit_count"), text("health_value_count")));
        PlayerPrefs.SetInt("air_strike_count", 9);
        play("gui refresh_values");
        Assert.Equal("9", text("air_strike_count"));
    }

    [Fact]
    public void with_no_items_the_store_opens_and_its_back_returns_to_the_panel_it_came_from()
    {
        // With both counts at 0 each item button opens the store instead, and the store's back
        // button returns to the panel that opened it: ingame_penel, then level_fail_panel.
        PlayerPrefs.SetInt("air_strike_count", 0);
        PlayerPrefs.SetInt("medic_pack_count", 0);
        foreach (var button in new[] { "air_strike_pressed", "medi_kit_pressed" })
        {
            play("load game", "gui " + button);
            Assert.True(shown("store_panel") && !shown("ingame_penel"));
            play("store_panel back_of_store_pressed");
            Assert.True(shown("ingame_penel") && !shown("store_panel"));
        }
        play("show level_fail_panel", "gui buy_button_pressed");
        Assert.True(shown("store_panel") && !shown("level_fail_panel"));
        play("store_panel back_of_store_pressed");
        Assert.True(shown("level_fail_panel"));
        Assert.Equal(0, PlayerPrefs.GetInt("air_strike_count"));
    }

    [Fact]
    public void saved_rockets_never_rise()
    {
        // saved_missiles takes rocket_remaining only when that is lower: 5 falls to 3, then 8
        // leaves 3.
        PlayerPrefs.SetInt("saved_missiles", 5);
        play("load game");
        find<InGameGUI>().rocket_remaining = 3;
        play("gui check_for_rockets");
        Assert.Equal(3, PlayerPrefs.GetInt("saved_missiles"));
        find<InGameGUI>().rocket_remaining = 8;
        play("gui check_for_rockets");
        Assert.Equal(3, PlayerPrefs.GetInt("saved_missiles"));
    }

    [Fact]
    public void kill_counter_shows_the_soldiers_killed_on_both_labels()
    {
        play("load game", "set GameManager.soldier_killed 7", "gui update_soldier_killed");
        Assert.Equal(("7", "7"), (text("enemies_killed_count"), text("game_end_enimies_killed_count")));
    }

    [Fact]
    public void in_game_links_ads_and_remove_ads()
    {
        // ads_counter is static and outlives scene loads, so the test compares with its value from
        // before the presses.
        int counted = InGameGUI.ads_counter;
        play("load game", "gui open_fb", "gui open_privacy", "gui show_ads", "gui remove_ads");
        Assert.Contains("OpenURL " + links.fb_link, output.ToString());
        Assert.Contains("OpenURL " + links.privacy_link, output.ToString());
        Assert.Equal(counted + 1, InGameGUI.ads_counter);
        Assert.Contains("ad shown", output.ToString());
        Assert.Contains("not paid", output.ToString());
    }
}
