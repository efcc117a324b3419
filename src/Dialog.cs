/*
 * Types the current string of dialogs into the text one letter every 0.05 seconds. Once the shown
 * text equals the whole line, Update shows the continue button. Its NextDialog moves on, or loads
 * Level1 after the last line. Escape jumps straight to Level1.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public class Dialog : MonoBehaviour {

   public Text text;
    public string [] dialogs;
    int index;
    float letterPause = 0.05f;
     public GameObject continueButton;
     void Start()
    {
        StartCoroutine(Type());
       
    }
    // Update is called once per frame
    void Update()
    {
     
        // dialogs must hold at least one line, since index starts at 0.
        if (text.text == dialogs[index])
        {
            continueButton.SetActive(true);
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("Level1");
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
            // Type appends to whatever the text holds, so it is cleared before the next line is
            // typed.
            text.text = "";
            StartCoroutine(Type());
        }
        else
        {
            text.text = "";
            continueButton.SetActive(false);
            SceneManager.LoadScene("Level1");

        }

    }
}
