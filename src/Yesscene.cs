using UnityEngine;
using UnityEngine.UI;

public class Yesscene : MonoBehaviour
{
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
        // Set every frame, placing the marker at x 30 for the yes path.
        Progress.instance.hugeusProgress.GetComponent<RectTransform>().anchoredPosition = new Vector2(30, -44);


    }
}
