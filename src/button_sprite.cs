using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The music or sound button's picture: the off sprite while the saved setting under key is "yes"
/// (muted), else the on sprite.
/// </summary>
public class button_sprite : MonoBehaviour
{
    public string key;
    public Image image;
    public Sprite on_sprite;
    public Sprite off_sprite;

    void Start()
    {
        sprite_swap();
    }

    public void sprite_swap()
    {
        image.sprite = PlayerPrefs.GetString(key) == "yes" ? off_sprite : on_sprite;
    }

    public void sprite_swap2()
    {
        sprite_swap();
    }
}
