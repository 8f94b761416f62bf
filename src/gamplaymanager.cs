/*
 * Handles in-game menu buttons: switching Menu panels, replaying, resuming from pause, going to
 * the next level or the main menu, and opening store pages. Progress lives in PlayerPrefs keys
 * such as level, season and vol, and scenes are chosen by build index. Most actions close the
 * passed menu, restore audio when vol is 1 and set time scale back to 1.
 */
using UnityEngine;


public class gamplaymanager : MonoBehaviour
{




    public Menu CurrentMenu;
    public GameObject canvas;
    public GameObject canvas2;
    public GameObject player;
    // Use this for initialization
    void Start()
    {
        // Time scale is global and survives scene loads, so each scene start resets it to normal
        // speed.
        Time.timeScale = 1.0f;
        // The starting menu appears two seconds in, through ShowMenuGame.
        Invoke("ShowMenuGame", 2);
        PlayerPrefs.SetInt("LevelStarting2", 1);
        PlayerPrefs.SetInt("LevelStart", Application.loadedLevel);
        Debug.Log(PlayerPrefs.GetInt("LevelStarting2") + "LevelStart");
        PlayerPrefs.SetInt("MenuAdOnce", 1);
    }


    void ShowMenuGame()
    {
        ShowMenu(CurrentMenu);
    }

    void Update()
    {
        Debug.Log(Application.loadedLevel);
    }


    public void MoreApps()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }

    /// <summary>
    /// Does nothing while CurrentMenu is null; otherwise closes the tracked menu, opens the given
    /// one and tracks it instead.
    /// </summary>
    public void ShowMenu(Menu menu)
    {
        if (CurrentMenu != null)
        {
            CurrentMenu.isOpen = false;
            CurrentMenu = menu;
            CurrentMenu.isOpen = true;
        }
    }

    /// <summary>
    /// Unlike ShowMenu, the previously tracked menu is left open, so both panels show.
    /// </summary>
    public void Showothermenu(Menu menu)
    {
        if (CurrentMenu != null)
        {
            CurrentMenu = menu;
            CurrentMenu.isOpen = true;
        }
    }

    public void OtherMenu(Menu othermenu)
    {
        if (othermenu != null)
        {
            othermenu.isOpen = false;
        }
    }

    public void OtherMenuopen(Menu othermenu)
    {
        if (othermenu != null)
        {
            othermenu.isOpen = true;
        }
    }


    public void Replay(Menu current_menu)
    {
        if (current_menu != null)
        {
            current_menu.isOpen = false;

        }


        if (PlayerPrefs.GetInt("vol") == 1)
        {
            AudioListener.volume = 1.0f;
        }
        Time.timeScale = 1.0f;
        Application.LoadLevel(Application.loadedLevel);

    }

    public void Resume(Menu current_menu)
    {

        // In scene index 4, FinishPoint.canvasActive decides which of the two canvases becomes
        // visible and clickable again; scenes 3 and 5 reactivate canvas itself.
        if (Application.loadedLevel == 4)
        {
            if (FinishPoint.canvasActive)
            {
                canvas.GetComponent<CanvasGroup>().alpha = 1f;
                //target CanvasGroup.
                canvas.GetComponent<CanvasGroup>().blocksRaycasts = true;
                canvas.GetComponent<CanvasGroup>().interactable = true;
            }
            else
            {
                canvas2.GetComponent<CanvasGroup>().alpha = 1f;
                //target CanvasGroup.
                canvas2.GetComponent<CanvasGroup>().blocksRaycasts = true;
                canvas2.GetComponent<CanvasGroup>().interactable = true;
            }

        }

        if (Application.loadedLevel == 3 || Application.loadedLevel == 5)
        {
            canvas.SetActive(true);
            canvas.GetComponent<CanvasGroup>().alpha = 1f;
            //target CanvasGroup.
            canvas.GetComponent<CanvasGroup>().blocksRaycasts = true;
            canvas.GetComponent<CanvasGroup>().interactable = true;
        }

        if (current_menu != null)
        {
            current_menu.isOpen = false;

        }


        if (PlayerPrefs.GetInt("vol") == 1)
        {
            AudioListener.volume = 1.0f;
        }
        // Clears GameManager's pause flags and reopens the tracked menu before time resumes.
        GameManager.GamePaused = false;
        GameManager.PauseOnce = true;
        CurrentMenu.isOpen = true;
        Time.timeScale = 1.0f;

    }

    public void Next(Menu current_menu)
    {
        if (current_menu != null)
        {
            current_menu.isOpen = false;

        }


        if (PlayerPrefs.GetInt("vol") == 1)
        {
            AudioListener.volume = 1.0f;
        }
        // Below 10, the level counter is bumped and the next scene by index is requested, except
        // that scene 5 leads back to scene 2.
        if (PlayerPrefs.GetInt("level") < 10)
        {
            PlayerPrefs.SetInt("level", PlayerPrefs.GetInt("level") + 1);
            if (Application.loadedLevel == 5)
            {
                Application.LoadLevel(2);
            }
            else
            {
                Application.LoadLevel(Application.loadedLevel + 1);

            }

            Time.timeScale = 1.0f;

        }
        // A requested scene load takes effect only after this method returns, so this check sees
        // the new value. Going from 9 to 10 both loads a scene and resets level to 1, moving
        // season 1 to 2 or 2 to 3 and setting that season's lock key.
        if (PlayerPrefs.GetInt("level") >= 10)
        {

            PlayerPrefs.SetInt("level", 1);
            if (PlayerPrefs.GetInt("season") == 1)
            {
                PlayerPrefs.SetInt("season2lock", 1);
                PlayerPrefs.SetInt("season", 2);

            }
            else if (PlayerPrefs.GetInt("season") == 2)
            {
                PlayerPrefs.SetInt("season3lock", 1);
                PlayerPrefs.SetInt("season", 3);

            }


            Time.timeScale = 1.0f;

        }


    }


    public void Mainmenu(Menu current_menu)
    {

        if (current_menu != null)
        {
            current_menu.isOpen = false;

        }


        // Scene index 1 is loaded for the main menu.
        Application.LoadLevel(1);
        Time.timeScale = 1.0f;

    }

    public void Similar(Menu current_menu)
    {
        if (current_menu != null)
        {
            current_menu.isOpen = false;

        }

        if (PlayerPrefs.GetInt("vol") == 1)
        {
            AudioListener.volume = 1.0f;
        }
        // Opens another game's store page through the platform URL handler.
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.othergame");
        Time.timeScale = 1.0f;


    }

}
