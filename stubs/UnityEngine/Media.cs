// Stand-in for Unity's audio, sprites and UI labels: nothing is drawn or heard here, so a clip that
// plays is printed, and counts as playing for its length.
using System;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;
        public bool mute;
        double playing_until;

        public bool isPlaying { get { return Time.real < playing_until; } }

        public void Play()
        {
            Console.WriteLine("plays " + clip.name + (loop ? " (loop)" : ""));
            playing_until = loop ? double.MaxValue : Time.real + clip.length;
        }

        public void PlayOneShot(AudioClip clip, float volumeScale = 1)
        {
            Console.WriteLine("plays " + clip.name);
            playing_until = Math.Max(playing_until, Time.real + clip.length);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Sprite sprite;
    }
}
