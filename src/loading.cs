using UnityEngine;

/// <summary>
/// The loading screen's object: loads a scene by name, or the scene that is loaded now once more.
/// </summary>
public class loading : MonoBehaviour
{
    public void start_loading(string scene)
    {
        Application.LoadLevel(scene);
    }

    public void start_loading_loaded()
    {
        Application.LoadLevel(Application.loadedLevel);
    }
}
