using UnityEngine;
using UnityEngine.UI;

public class Noscene : MonoBehaviour
{
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
        // Set every frame, placing the marker at x -50 for the no path.
        Progress.instance.hugeusProgress.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50, -44);
    }
}
