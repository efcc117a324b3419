// Stand-in for the Unity engine's UI types that src/ uses.
namespace UnityEngine.UI;

public class Text : Component
{
    public string text = "";
}

public class Image : Component { }
