/*
 * Drives the level's state through the static flags GameOver, LevelCleared and GamePaused, which
 * Update checks every frame in that priority. When a flag is set, it hides the gameplay canvas,
 * opens the matching menu through Manager and nearly freezes time. Once per state, it also sets
 * the PlayerPrefs flag that AdCallerScript turns into an ad. Start resets the flags and
 * once-guards so a new scene begins in play, and the public methods serve UI buttons for pausing
 * and choosing a joystick layout.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Static fields keep their values across scene loads, which is why Start resets them.
    /// </summary>
    public static int Killed;
    public static bool continue_game = true;

    public GameObject canvas2;
    public static bool GameOver;
    public static bool LevelCleared;
    public static bool GamePaused;
    public GameObject Player;
    private string mylockname;
    public GameObject joy1, joy2, joy3;
    private float move;

    public Menu Levelclear_menu;
    public Menu Pause_Menu;
    public Menu GameOver_Menu;
    public Menu gameplaymenu;
    public Menu gmtext;
    public gamplaymanager Manager;
    private bool Obj;
    private bool LevelClearedOnce;
    private bool GameOverOnce;
    /// <summary>
    /// Being public and static, this guard can be re-armed from outside the class; Start sets it to
    /// true.
    /// </summary>
    public static bool PauseOnce;
    public static int Cash;
    AudioSource audio;
    private Texture kills_tex;
    private Texture health_tex;

    void Start()
    {

        PlayerPrefs.SetInt("controls", 0);

        if (PlayerPrefs.GetInt("showloadad") != 1)
        {
            PlayerPrefs.SetInt("showloadad", 1);
        }

        // Restores normal speed, because timeScale is global and the menus below leave it at
        // 0.00001.
        Time.timeScale = 1;
        PlayerPrefs.SetInt("start", 0);

        audio = GetComponent<AudioSource>();

        Killed = 0;
        GameOver = false;

        LevelCleared = false;

        GamePaused = false;
        Obj = true;

        // Clears the ad flags so a request left over from an earlier scene does not fire an ad at
        // start.
        PlayerPrefs.SetInt("Pause", 0);
        PlayerPrefs.SetInt("LevelClear", 0);
        PlayerPrefs.SetInt("GameOver", 0);
        PlayerPrefs.SetInt("RewardVideo", 0);
        PlayerPrefs.SetInt("Load", 0);

        LevelClearedOnce = true;
        GameOverOnce = true;
        PauseOnce = true;

    }


    void Update()
    {



        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // A near-zero timeScale almost stops time-scaled motion, and the pause branch below
            // opens its menu in this same frame unless a higher-priority state is set.
            Time.timeScale = 0.00001f;
            GamePaused = true;


        }


        // The else-if chain puts game over ahead of level clear, and level clear ahead of pause,
        // so only one of these branches runs per frame.
        if (GameOver == true)
        {

            canvas2.GetComponent<CanvasGroup>().alpha = 0;
            canvas2.GetComponent<CanvasGroup>().blocksRaycasts = canvas2.GetComponent<CanvasGroup>().interactable = false;

            Time.timeScale = 0.00001f;
            // The once-guard limits the menu switch and the ad flag to the first frame, while the
            // canvas hiding and the freeze repeat every frame.
            if (GameOverOnce)
            {
                Manager.OtherMenuopen(GameOver_Menu);
                Manager.OtherMenu(gameplaymenu);


                print("gameisover");

                GameOverOnce = false;
                PlayerPrefs.SetInt("GameOver", 1);
            }



        }
        else if (LevelCleared == true)
        {


            canvas2.GetComponent<CanvasGroup>().alpha = 0;
            canvas2.GetComponent<CanvasGroup>().blocksRaycasts = canvas2.GetComponent<CanvasGroup>().interactable = false;
            // Unlocks the next level: with level 2 and season 1, level becomes 3 and the key
            // "level13lock" is set to 1 on every frame while cleared.
            int level = PlayerPrefs.GetInt("level") + 1;
            mylockname = "level" + PlayerPrefs.GetInt("season") + level + "lock";
            PlayerPrefs.SetInt(mylockname, 1);

            if (LevelClearedOnce)
            {
                // Records progress as the scene index minus one and only ever raises the stored
                // value; scene 4, for example, stores 3.
                if (PlayerPrefs.GetInt("levelscleared") < Application.loadedLevel - 1)
                {
                    PlayerPrefs.SetInt("levelscleared", Application.loadedLevel - 1);

                }

                LevelClearedOnce = false;
                print("LevelCleared");

                PlayerPrefs.SetInt("LevelClear", 1);
            }


            Cursor.visible = true;
            Screen.lockCursor = false;
            // Unlike the game-over branch, the menu calls here and in the pause branch repeat on
            // every frame while the state holds.
            Manager.OtherMenuopen(Levelclear_menu);
            Manager.OtherMenu(gameplaymenu);
            Time.timeScale = 0.00001f;
        }
        else if (GamePaused == true)
        {
            canvas2.GetComponent<CanvasGroup>().alpha = 0;
            canvas2.GetComponent<CanvasGroup>().blocksRaycasts = canvas2.GetComponent<CanvasGroup>().interactable = false;

            Cursor.visible = true;
            Screen.lockCursor = false;
            Manager.OtherMenuopen(Pause_Menu);
            Manager.OtherMenu(gameplaymenu);
            Time.timeScale = 0.00001f;

            if (PauseOnce)
            {

                print("Pause");

                PauseOnce = false;
                PlayerPrefs.SetInt("Pause", 1);
            }
        }
    }
    public void startgame()
    {
        PlayerPrefs.SetInt("start", 1);

    }
    public void gamepause()
    {
        Time.timeScale = 0.00001f;
        GamePaused = true;
    }
    /// <summary>
    /// A controls value of 1 marks the single-joystick layout and 0 marks the two-joystick layout;
    /// Start writes 0 but does not change which joysticks are active.
    /// </summary>
    public void one_joystick()
    {
        PlayerPrefs.SetInt("controls", 1);
        joy1.SetActive(true);
        joy2.SetActive(false);
        joy3.SetActive(false);

    }
    public void two_joystick()
    {
        PlayerPrefs.SetInt("controls", 0);
        joy1.SetActive(false);
        joy2.SetActive(true);
        joy3.SetActive(true);
    }

    /// <summary>
    /// Shows the large activity indicator on handheld devices.
    /// </summary>
    void Load()
    {
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();

    }
}
