using System;
using UnityEngine;

/// <summary>
/// Shares the game's store page through Facebook's sharer.
/// </summary>
public class Share : MonoBehaviour
{
    public void share_game()
    {
        Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=" + Uri.EscapeDataString(links.rate_us_link));
    }
}
