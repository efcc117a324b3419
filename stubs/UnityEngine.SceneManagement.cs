// Stand-in for the Unity engine's scene loading; the host registers a builder for each scene.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement;

public enum LoadSceneMode { Single, Additive }

public static class SceneManager
{
    public static Dictionary<string, Action> builders = new();
    public static List<string> loadedScenes = new();
    static List<(string, LoadSceneMode)> pending = new();

    public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) => pending.Add((sceneName, mode));

    // Loads happen at the end of the frame; Single first unloads every loaded scene.
    internal static void LoadPending()
    {
        var due = pending.ToList();
        pending.Clear();
        foreach (var (sceneName, mode) in due)
        {
            if (mode == LoadSceneMode.Single)
            {
                GameObject.all.ToList().ForEach(Object.Destroy);
                loadedScenes.Clear();
            }
            loadedScenes.Add(sceneName);
            builders[sceneName]();
        }
    }
}
