/*
 * Handlers for menu buttons that load scenes by name, wipe saved preferences or quit; each public
 * method acts alone, sharing no state beyond the PracticeGame scene name.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    /// <summary>
    /// Public, so Unity serializes it and it can be set in the Inspector; Practice loads the scene
    /// with this name.
    /// </summary>
    public string PracticeGame;
    public int play1;
    public void Play()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("1");

    }


    public void Loading()
    {
        // Removes every PlayerPrefs key and value, so any progress stored there is lost.
        PlayerPrefs.DeleteAll();
    }
    public void Quit()
    {
        Application.Quit();

    }

    public void Practice()
    {
        SceneManager.LoadScene(PracticeGame);
    }

    public void backmainmenu()
    {
        SceneManager.LoadScene("Main Menu");
    }
    public void Rules()
    {
        SceneManager.LoadScene("Rules");
    }
    public void fourbyfour()
    {
        SceneManager.LoadScene("4x4");
    }
    public void fivebyfive()
    {
        SceneManager.LoadScene("5x5");
    }
    public void sixbysix()
    {
        SceneManager.LoadScene("6x6");
    }
    

    void Start()
    {
        
    }
    void Update()
    {
        
    }
}
