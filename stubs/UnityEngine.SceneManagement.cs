// Stand-in for Unity's scene loading: the host registers each scene's builder.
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
        foreach (var (sceneName, mode) in pending)
        {
            if (mode == LoadSceneMode.Single)
            {
                GameObject.all.Where(g => !g.kept).ToList().ForEach(Object.Destroy);
                loadedScenes.Clear();
            }
            loadedScenes.Add(sceneName);
            builders[sceneName]();
        }
        pending.Clear();
    }
}
