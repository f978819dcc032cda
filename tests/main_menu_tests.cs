/*
 * Tests the main menu scene by driving it with scripted command lines and checking what it leaves
 * behind. Each test begins from the base class's reset state: cleared PlayerPrefs, reset statics,
 * the console captured and the scene started. The test then runs `play` lines in order, each
 * acting on what the earlier ones left. It checks saved PlayerPrefs, panel visibility, label text,
 * the mute statics and counts of lines in the captured output.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class main_menu_tests : scene_test
{
    [Fact]
    public void menu_start_writes_the_defaults_and_shows_the_ad_panel()
    {
        // The fallback of 99 makes a key that was never written fail, even where the expected
        // default is 0 or -1.
        var defaults = new[] { ("levels_unlocked", 1), ("total_coins", 5), ("air_strike_count", 4), ("medic_pack_count", 2), ("armour_selected", -1),
            ("armour_equipped", 0), ("rate_us_pressed", 0), ("share_us_propmt", 0), ("Playing_first_time", 1) };
        foreach (var (key, value) in defaults) Assert.Equal(value, PlayerPrefs.GetInt(key, 99));
        // On a first start the ad panel shows beside the main menu, while weapon selection stays
        // hidden.
        Assert.True(shown("adv_panel") && shown("main_menu_panel"));
        Assert.False(shown("Weapon_Selection"));
    }

    [Fact]
    public void menu_start_keeps_saved_values_and_reads_the_mute_states_into_GameManager1()
    {
        // These values are saved after the constructor already started the scene, so `load
        // main_menu` runs start again to read them. A stored "yes" counts as muted.
        PlayerPrefs.SetInt("total_coins", 50);
        PlayerPrefs.SetString("Music", "yes");
        PlayerPrefs.SetString("Sound", "yes");
        play("load main_menu");
        Assert.Equal(50, PlayerPrefs.GetInt("total_coins"));
        Assert.Equal("50", text("coins_label"));
        Assert.True(GameManager1.isMusicMute && GameManager1.isSoundMute);
        Assert.True(find<camera_sound>().music_source.mute);
    }

    [Fact]
    public void menu_buttons_move_between_the_panels_with_a_click_each()
    {
        play("menu play_btn_presssed");
        Assert.True(shown("level_selection_panel"));
        Assert.False(shown("main_menu_panel") || shown("adv_panel") || shown("anim_0") || shown("anim_1"));
        play("menu back_of_level_selection_pressed", "menu setting_btn_pressed");
        Assert.True(shown("setting_menu_panel") && !shown("main_menu_panel") && !shown("level_selection_panel"));
        // The mission panel is opened with `show`, not through a menu button, before its back
        // button is pressed.
        play("menu back_of_setting_pressed", "show mission_selection_panel", "menu back_of_mission_pressed");
        Assert.True(shown("main_menu_panel") && shown("adv_panel"));
        Assert.False(shown("setting_menu_panel") || shown("mission_selection_panel"));
        play("menu open_store_panel");
        Assert.True(shown("store_panel_without_play_btn"));
        play("menu back_of_store_wtout_play_btn", "menu open_nec");
        Assert.False(shown("store_panel_without_play_btn") || shown("adv_panel"));
        Assert.True(shown("nec_panel"));
        Assert.Equal(5, Regex.Matches(output.ToString(), "plays click_clip").Count);
        Assert.DoesNotContain("Error", output.ToString());
    }

    [Fact]
    public void a_level_pick_adds_twenty_levels_a_mission_and_opens_weapon_selection()
    {
        // With mission 1 and level 3 the expected level_no is 23, twenty above the picked level.
        play("show mission_selection_panel", "menu mission_btn_pressed 1", "menu level_btn_pressed 3");
        Assert.Equal(23, GameManager.level_no);
        Assert.True(shown("Weapon_Selection"));
        Assert.False(shown("mission_selection_panel") || shown("level_selection_panel") || shown("adv_panel"));
    }

    [Fact]
    public void music_and_sound_toggles_save_mute_and_swap_the_sprite()
    {
        // From the unmuted defaults, one press of each toggle mutes both: the prefs hold "yes",
        // the statics turn true and the music source is muted.
        play("menu music_clicked music_btn", "menu sound_clicked sound_btn");
        Assert.Equal("yes", PlayerPrefs.GetString("Music"));
        Assert.Equal("yes", PlayerPrefs.GetString("Sound"));
        Assert.True(GameManager1.isMusicMute && GameManager1.isSoundMute);
        Assert.True(find<camera_sound>().music_source.mute);
        Assert.Equal("off_sprite", scene_builder.find("music_btn").GetComponent<UnityEngine.UI.Image>().sprite.name);
        // Output is cleared so the next check sees only the settings press, which makes no sound
        // while sound is muted.
        clear_output();
        play("menu setting_btn_pressed");
        Assert.DoesNotContain("plays", output.ToString());
        // A second press of each toggle unmutes: Sound becomes "no" and the button sprite returns
        // to the on image.
        play("menu music_clicked music_btn", "menu sound_clicked sound_btn");
        Assert.Equal("no", PlayerPrefs.GetString("Sound"));
        Assert.False(GameManager1.isMusicMute || GameManager1.isSoundMute || find<camera_sound>().music_source.mute);
        Assert.Equal("on_sprite", scene_builder.find("sound_btn").GetComponent<UnityEngine.UI.Image>().sprite.name);
    }

    [Fact]
    public void link_buttons_open_their_addresses_and_rating_is_remembered()
    {
        // Each link button prints an OpenURL line carrying the matching `links` value, and the
        // rate press is remembered as 1.
        play("menu rate_us_btn_pressed", "menu more_game_pressed", "menu open_fb", "menu open_privacy");
        foreach (var url in new[] { links.rate_us_link, links.more_games_link1, links.fb_link, links.privacy_link })
        {
            Assert.Contains("OpenURL " + url, output.ToString());
        }
        Assert.StartsWith("https://play.google.com/", links.rate_us_link);
        Assert.Equal(1, PlayerPrefs.GetInt("rate_us_pressed"));
    }

    [Fact]
    public void links_follow_the_store_and_the_platform()
    {
        // Changing plate_form only takes effect after `links Awake` runs again and rebuilds the
        // rate link.
        find<links>().plate_form = links.game_for.amazon;
        play("links Awake", "menu rate_us_btn_pressed");
        Assert.Contains("OpenURL amzn://apps/android?p=com.example.shooter", output.ToString());
        // After the platform is switched, the main menu is reloaded so the more-games link takes
        // its iOS form.
        Application.platform = RuntimePlatform.IPhonePlayer;
        play("load main_menu", "menu more_game_pressed");
        Assert.Contains("OpenURL itms-apps://itunes.apple.com/app/idYOUR_IOS_APP_ID", output.ToString());
    }

    [Fact]
    public void exit_shows_the_rate_us_prompt()
    {
        play("menu exit");
        Assert.True(shown("rate_us_panel"));
    }

    [Fact]
    public void menu_ads_show_only_after_a_level_has_been_played_and_remove_ads_is_not_paid()
    {
        // Before any level has been played, neither settings nor exit shows an ad.
        play("menu setting_btn_pressed", "menu exit");
        Assert.DoesNotContain("ad shown", output.ToString());
        // After a game load and a return to the menu, settings, exit and a level pick each show an
        // ad, three in all.
        play("load game", "load main_menu", "menu setting_btn_pressed", "menu exit", "menu level_btn_pressed 2");
        Assert.Equal(3, Regex.Matches(output.ToString(), "ad shown").Count);
        play("menu remove_ads");
        Assert.Contains("not paid", output.ToString());
    }

    [Fact]
    public void a_release_date_still_to_come_keeps_the_menu_ads_off()
    {
        // The first-run flag is cleared and a release date still to come is set. `read_date Awake`
        // is then run again, leaving dev_release false and no ad on settings.
        PlayerPrefs.SetInt("Playing_first_time", 0);
        find<read_date>().release_date = "2999-01-01";
        play("read_date Awake", "menu setting_btn_pressed");
        Assert.False(read_date.dev_release);
        Assert.DoesNotContain("ad shown", output.ToString());
    }

    [Fact]
    public void value_labels_show_the_counts_and_refresh_when_shown_again()
    {
        // The labels start at the default counts written on the first start.
        Assert.Equal(new[] { "5", "4", "2" }, new[] { text("coins_label"), text("air_strikes_label"), text("medic_packs_label") });
        // The label is hidden, the value changed and the label shown again, so it must reread the
        // coin count to read 40.
        play("hide coins_label");
        PlayerPrefs.SetInt("total_coins", 40);
        play("show coins_label");
        Assert.Equal("40", text("coins_label"));
    }
}
