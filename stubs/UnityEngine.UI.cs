// Stand-in for Unity's UI types.
namespace UnityEngine.UI;

public class Text : Component
{
    public string text = "";
}

public class Image : Component { }
