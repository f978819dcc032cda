using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part for the game's two scenes: builds each from the game's components with their
/// public fields wired, as the editor would, runs frames, and hands typed lines to the objects as
/// button presses.
/// </summary>
public static class scene_builder
{
    static readonly string[] shown = { "main_menu_panel", "ingame_penel" };
    static readonly List<GameObject> panels = new List<GameObject>();

    public static void start()
    {
        Engine.scenes = new[] { "main_menu", "game" };
        Engine.build = build;
        Engine.Load("main_menu");
        report();
    }

    static void build(string scene)
    {
        panels.Clear();
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        wire(camera.AddComponent<camera_sound>());
        new GameObject("ads") { tag = "ads_obj" }.AddComponent<ad_service>();
        new GameObject("links").AddComponent<links>();
        if (scene == "main_menu")
        {
            new GameObject("read_date").AddComponent<read_date>().release_date = "2020-01-01";
            wire(new GameObject("menu").AddComponent<main_menu_1>());
            label("coins_label", show_values.value_type.coins);
            label("air_strikes_label", show_values.value_type.airstrike);
            label("medic_packs_label", show_values.value_type.medic);
            button("music_btn", "Music");
            button("sound_btn", "Sound");
        }
        else
        {
            var gui = new GameObject("gui").AddComponent<InGameGUI>();
            wire(gui);
            find("loading_obj").AddComponent<loading>();
            find("store_panel").AddComponent<store>();
            var controller = new GameObject("store_item_controller") { tag = "store_item_controller" };
            controller.AddComponent<store_item_controller>().in_game_gui = gui;
            new GameObject("share").AddComponent<Share>();
            wire(new GameObject("callouts").AddComponent<interactive_sound_player>());
        }
    }

    // Makes an object for each public GameObject or Text field, named after it, and the sources,
    // clips and sprites that the other public fields ask for; no array is left null.
    static void wire(MonoBehaviour component)
    {
        foreach (var field in component.GetType().GetFields().Where(f => !f.IsStatic))
        {
            string name = field.Name;
            object value = null;
            if (field.FieldType == typeof(GameObject))
            {
                var panel = new GameObject(name);
                panel.SetActive(shown.Contains(name));
                panels.Add(panel);
                value = panel;
            }
            else if (field.FieldType == typeof(GameObject[]))
            {
                value = new[] { new GameObject(name + "_0"), new GameObject(name + "_1") };
                panels.AddRange((GameObject[])value);
            }
            else if (field.FieldType == typeof(Text)) value = new GameObject(name).AddComponent<Text>();
            else if (field.FieldType == typeof(AudioSource)) value = component.gameObject.AddComponent<AudioSource>();
            else if (field.FieldType == typeof(AudioClip)) value = new AudioClip { name = name, length = 1 };
            else if (field.FieldType == typeof(AudioClip[])) value = Enumerable.Range(0, 3).Select(i => new AudioClip { name = name + "_" + i, length = 1 }).ToArray();
            else if (field.FieldType == typeof(Image)) value = component.gameObject.AddComponent<Image>();
            else if (field.FieldType == typeof(Sprite)) value = new Sprite { name = name };
            if (value != null) field.SetValue(component, value);
        }
    }

    static void label(string name, show_values.value_type type)
    {
        var label = new GameObject(name);
        var values = label.AddComponent<show_values>();
        values.type = type;
        values.text = label.AddComponent<Text>();
    }

    // The music or sound button, with the key of the setting that it shows.
    static void button(string name, string key)
    {
        var sprite = new GameObject(name).AddComponent<button_sprite>();
        sprite.key = key;
        wire(sprite);
    }

    public static GameObject find(string name)
    {
        return Engine.objects.FirstOrDefault(o => o.name == name);
    }

    // One typed line, then a frame: `OBJECT METHOD [VALUE]`, `show OBJECT`, `hide OBJECT`,
    // `load SCENE`, `wait SECONDS` (the frame lasts that long) or `set CLASS.FIELD VALUE`.
    public static void run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        float frame = 0.02f;
        switch (words[0])
        {
            case "load": Engine.Load(words[1]); break;
            case "wait": frame = float.Parse(words[1], CultureInfo.InvariantCulture); break;
            case "show": case "hide": find(words[1]).SetActive(words[0] == "show"); break;
            case "set":
                var names = words[1].Split('.');
                var field = typeof(GameManager).Assembly.GetType(names[0]).GetField(names[1]);
                field.SetValue(null, Convert.ChangeType(value(words[2]), field.FieldType));
                break;
            default:
                var target = find(words[0]) ?? throw new ArgumentException("no object " + words[0]);
                if (words.Length > 2) target.SendMessage(words[1], value(words[2]));
                else target.SendMessage(words[1]);
                break;
        }
        Engine.Frame(frame);
        report();
    }

    // An object's name gives that object; else a number, true or false, or the word itself.
    static object value(string word)
    {
        var named = find(word);
        if (named != null) return named;
        if (int.TryParse(word, out int number)) return number;
        if (float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float real)) return real;
        if (bool.TryParse(word, out bool flag)) return flag;
        return word;
    }

    // Prints the shown panels and each shown label's text.
    static void report()
    {
        Console.WriteLine("shown: " + string.Join(" ", panels.Where(o => o.activeSelf).Select(o => o.name)));
        var labels = Engine.objects.Where(o => o.activeSelf && o.GetComponent<Text>() != null);
        Console.WriteLine("labels: " + string.Join(", ", labels.Select(o => o.name + " " + o.GetComponent<Text>().text)));
    }
}
