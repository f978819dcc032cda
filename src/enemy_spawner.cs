/*
 * A component whose only member is the static int max_rockets.
 */
using UnityEngine;

public class enemy_spawner : MonoBehaviour
{
    public static int max_rockets;
}
