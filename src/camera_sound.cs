using UnityEngine;

/// <summary>
/// The main camera's sound: button clicks, and the background music, muted while
/// GameManager1.isMusicMute is set.
/// </summary>
public class camera_sound : MonoBehaviour
{
    public AudioSource click_source;
    public AudioClip click_clip;
    public AudioSource music_source;
    public AudioClip music_clip;

    void Start()
    {
        music_source.clip = music_clip;
        music_source.loop = true;
        music_source.Play();
    }

    void Update()
    {
        music_source.mute = GameManager1.isMusicMute;
    }

    public void Click()
    {
        if (!GameManager1.isSoundMute)
        {
            click_source.PlayOneShot(click_clip);
        }
    }

    public void play_click_sound()
    {
        Click();
    }
}
