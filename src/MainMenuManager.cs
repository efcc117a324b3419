/*
 * Button handlers: StartGame loads CutScene1, and QuitGame closes the application, which Unity
 * ignores inside the editor.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuManager : MonoBehaviour
{

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void StartGame()
    {
        SceneManager.LoadScene("CutScene1");
    }
    public void QuitGame()
    {
        Application.Quit();
    }
}
