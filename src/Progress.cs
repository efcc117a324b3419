/*
 * Holds the score and progress UI. The first Progress to run Start becomes the static instance
 * that other scripts read.
 */
using UnityEngine;
using UnityEngine.UI;

public class Progress : MonoBehaviour
{
    public static Progress instance;
    public int score;
    public Text progressText;
    public Image hugeusProgress;
    public RectTransform hugeusPosition;
    public void Start()
    {
     if (instance == null)
        {
            instance = this;
        }
    }


    // Update is called once per frame
    void Update()
    {
        
    }
}
