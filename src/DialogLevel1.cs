/*
 * Same typewriter dialog, but Start also loads the Progress scene additively. After the last line,
 * a yes/no choice replaces the continue button. Yes loads one follow-up scene. No first sets the
 * shared score to -20.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;


public class DialogLevel1 : MonoBehaviour {

    public Text text;
    public string [] dialogs;
    int index;
    float letterPause = 0.05f;
    public GameObject continueButton, yesButton, noButton;

    void Start()
    {
        StartCoroutine(Type());
        SceneManager.LoadScene("Progress", LoadSceneMode.Additive);
    }
    // Update is called once per frame
    void Update()
    {
       
        if (text.text == dialogs[index])
        {
            continueButton.SetActive(true);

        }
   
    }
        IEnumerator Type()
    {
        foreach(char letter in dialogs[index].ToCharArray())
        {
            text.text += letter;
            yield return new WaitForSeconds(letterPause);
        }
    }
    public void NextDialog()
    {
        continueButton.SetActive(false);
        if (index < dialogs.Length - 1)
        {
            index++;
            text.text = "";
            StartCoroutine(Type());
        }
        else
        {
            text.text = "";
            continueButton.SetActive(false);
            yesButton.SetActive(true);
            noButton.SetActive(true);

        }

    }
    public void YesChoise()
    {
        SceneManager.LoadScene("Level1AfterCutsceneYes");
    }
    public void NoChoise()
    {
        // Progress.instance is assigned in Progress.Start, so the additively loaded Progress scene
        // must already have started.
        Progress.instance.score = -20;
        // Without this, the single-mode LoadScene below would unload the Progress object along
        // with its score.
        DontDestroyOnLoad(Progress.instance.gameObject);
        SceneManager.LoadScene("Level1AfterCutsceneNo");

    }

  
}
