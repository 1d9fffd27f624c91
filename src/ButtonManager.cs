/*
 * Loads scenes by build index from UI button handlers, one fixed index per public method, while
 * ExitGame quits the application instead.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonManager : MonoBehaviour
{
    public void ToMenu()
    {
        SceneManager.LoadScene(1);
    }

    public void ToGame()
    {
        SceneManager.LoadScene(4);
    }

    public void StartGame()
    {
        SceneManager.LoadScene(2);
    }

    public void OpenCredits()
    {
        SceneManager.LoadScene(3);
    }

    public void ExitGame()
    {
        Application.Quit();
    }
}
