using UnityEngine;

/// <summary>
/// Settings shared by the menu and the game scene.
/// </summary>
public class GameManager1 : MonoBehaviour
{
    public static bool make_weapon_selection;
    public static bool isMusicMute;
    public static bool isSoundMute;
}
