using UnityEngine;
using Xunit;

public class main_menu_tests : scene_test
{
    [Fact]
    public void menu_start_writes_the_defaults_and_shows_the_ad_panel()
    {
        var defaults = new[] { ("levels_unlocked", 1), ("total_coins", 5), ("air_strike_count", 4), ("medic_pack_count", 2), ("armour_selected", -1),
            ("armour_equipped", 0), ("rate_us_pressed", 0), ("share_us_propmt", 0), ("Playing_first_time", 1) };
        foreach (var (key, value) in defaults) Assert.Equal(value, PlayerPrefs.GetInt(key, 99));
        Assert.True(shown("adv_panel") && shown("main_menu_panel"));
        Assert.False(shown("Weapon_Selection"));
    }
}
