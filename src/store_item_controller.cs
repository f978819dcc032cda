using UnityEngine;

/// <summary>
/// Spends the saved air strikes and medic packs and shows their counts in the game.
/// </summary>
public class store_item_controller : MonoBehaviour
{
    public InGameGUI in_game_gui;

    void Start()
    {
        calculate_variable_values();
    }

    public void calculate_variable_values()
    {
        in_game_gui.set_items_gui_values(PlayerPrefs.GetInt("air_strike_count"), PlayerPrefs.GetInt("medic_pack_count"), PlayerPrefs.GetInt("armour_equipped"));
    }

    public void bombard_enemies()
    {
        PlayerPrefs.SetInt("air_strike_count", PlayerPrefs.GetInt("air_strike_count") - 1);
        calculate_variable_values();
    }

    public void use_medic_kit()
    {
        PlayerPrefs.SetInt("medic_pack_count", PlayerPrefs.GetInt("medic_pack_count") - 1);
        calculate_variable_values();
        // Zero damage restores full health.
        in_game_gui.health_changes(0);
    }
}
