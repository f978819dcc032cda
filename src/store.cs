using UnityEngine;

/// <summary>
/// The store panel: its back button returns to the panel that the store was opened from.
/// </summary>
public class store : MonoBehaviour
{
    GameObject prev_panel;

    public void set_prev_panel(GameObject panel)
    {
        prev_panel = panel;
    }

    public void back_of_store_pressed()
    {
        gameObject.SetActive(false);
        prev_panel.SetActive(true);
    }
}
