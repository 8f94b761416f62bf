/*
 * Shows the pause, level-clear and game-over canvases from three static flags that are polled
 * every frame. Time is frozen while any of the flags is set. Button handlers pause, resume and
 * load scenes, and Start clears the flags so a fresh scene begins unpaused.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUIManager : MonoBehaviour
{
    public GameObject gamePlay;
    public GameObject PauseMenu;
    public GameObject LevelClear;
    public GameObject GameOver;
    public static bool gameOverBool;
    public static bool levelClearBool;
    public static bool pauseBool;

    // Use this for initialization
    void Start()
    {
        gameOverBool = false;
        levelClearBool = false;
        pauseBool = false;
    }

    // Update is called once per frame
    void Update()
    {
        // The order matters here. The pause branch resets timeScale to 1 every frame, and the
        // later level-clear and game-over checks then set it back to 0, so either of those wins
        // over an unpaused state.
        if (pauseBool == true)
        {
            Time.timeScale = 0;
            PauseMenu.GetComponent<CanvasGroup>().alpha = 1;
            PauseMenu.GetComponent<CanvasGroup>().interactable = PauseMenu.GetComponent<CanvasGroup>().blocksRaycasts = true;
        }
        else
        {
            PauseMenu.GetComponent<CanvasGroup>().alpha = 0;
            PauseMenu.GetComponent<CanvasGroup>().interactable = PauseMenu.GetComponent<CanvasGroup>().blocksRaycasts = false;
            Time.timeScale = 1;
        }

        if (levelClearBool == true)
        {
            Time.timeScale = 0;
            LevelClear.GetComponent<CanvasGroup>().alpha = 1;
        }
        else
        {
            LevelClear.GetComponent<CanvasGroup>().alpha = 0;
        }

        if (gameOverBool == true)
        {
            Time.timeScale = 0;
            GameOver.GetComponent<CanvasGroup>().alpha = 1;
        }
        else
        {
            GameOver.GetComponent<CanvasGroup>().alpha = 0;
        }
    }
    public void PauseGame()
    {
        pauseBool = true;
    }
    public void ResumeGame()
    {
        pauseBool = false;
        Time.timeScale = 1;
    }
    public void RestartGame()
    {
        Application.LoadLevel(Application.loadedLevel);
    }
    public void MainMenu()
    {
        Application.LoadLevel(1);
    }

    public void NextLevel()
    {
        // Relies on build index order, so the next scene is the current index plus one.
        Application.LoadLevel(Application.loadedLevel + 1);
    }
}
