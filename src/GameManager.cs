using UnityEngine;

/// <summary>
/// The level being played and what the player destroyed in it; the enemies raise the counts.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static int level_no = 1;
    public static int soldier_killed;
    public static int humvee_destroyed;
    public static int heli_destroyed;
}
