using System;
using System.IO;
using UnityEngine;
using Xunit;

// The tests share PlayerPrefs, the game's statics and the loaded scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test on an empty install with the main menu loaded through example's scene builder,
/// and keeps what the game and the stand-ins print.
/// </summary>
public abstract class scene_test
{
    protected readonly StringWriter output = new StringWriter();

    protected scene_test()
    {
        PlayerPrefs.DeleteAll();
        GameManager.level_no = 1;
        GameManager.soldier_killed = GameManager.humvee_destroyed = GameManager.heli_destroyed = 0;
        main_menu_1.mission_no = 0;
        GameManager1.make_weapon_selection = GameManager1.isMusicMute = GameManager1.isSoundMute = false;
        InGameGUI.rate_us_iterator = 1;
        Time.timeScale = 1;
        Application.platform = RuntimePlatform.Android;
        Console.SetOut(output);
        scene_builder.start();
    }

    protected void play(params string[] lines)
    {
        foreach (var line in lines) scene_builder.run(line);
    }

    protected static string text(string name)
    {
        return scene_builder.find(name).GetComponent<UnityEngine.UI.Text>().text;
    }

    protected void clear_output()
    {
        output.GetStringBuilder().Clear();
    }

    protected static bool shown(string name)
    {
        return scene_builder.find(name).activeSelf;
    }

    protected static T find<T>() where T : Component
    {
        return (T)UnityEngine.Object.FindObjectOfType(typeof(T));
    }
}
