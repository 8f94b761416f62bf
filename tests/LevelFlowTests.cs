/*
 * Checks the level-flow scripts from outside: the GameManager's pause, game-over and level-clear
 * menus, the gamplaymanager menu handlers and level navigation, GUIManager, the loading bar, and
 * the trigger and HUD scripts placed in levels. Level() supplies a GameManager with its menus and
 * Manager, and the first Host.Frame after it lets them start before any state changes. Much of the
 * state lives in statics and PlayerPrefs. Several tests clear a raised flag such as "Pause",
 * "GameOver" or "LevelClear" to 0, step a frame and check it stays 0, proving the flag is raised
 * only once. Scene changes are read back through Application.loadedLevel or loadedLevelName after
 * a frame.
 */
using StandIn;
using UnityEngine.UI;
using UnityEngine;
using Xunit;

public class LevelFlowTests : SceneTest
{
    [Fact]
    public void EscapePausesOnceWithThePauseMenuAndItsAd()
    {
        GameManager game = Level();
        Host.Frame();
        // Escape must open the pause menu, close the gameplay menu, fade canvas2 to alpha 0 and
        // raise "Pause".
        Host.Press(KeyCode.Escape);
        Host.Frame();
        Assert.True(game.Pause_Menu.isOpen);
        Assert.False(game.gameplaymenu.isOpen);
        Assert.Equal(0, game.canvas2.GetComponent<CanvasGroup>().alpha);
        Assert.Equal(1, PlayerPrefs.GetInt("Pause"));
        PlayerPrefs.SetInt("Pause", 0);
        Host.Frame();
        Assert.Equal(0, PlayerPrefs.GetInt("Pause"));
    }

    [Fact]
    public void GamePauseOpensThePauseMenu()
    {
        GameManager game = Level();
        Host.Frame();
        // gamepause alone is enough: the pause menu opens and Time.timeScale drops to nearly 0.
        game.gamepause();
        Host.Frame();
        Assert.True(game.Pause_Menu.isOpen);
        Assert.True(Time.timeScale < 0.001f);
    }

    [Fact]
    public void GameOverOpensItsMenuAndRaisesItsAdOnce()
    {
        GameManager game = Level();
        Host.Frame();
        GameManager.GameOver = true;
        Host.Frame();
        Assert.True(game.GameOver_Menu.isOpen);
        Assert.False(game.gameplaymenu.isOpen);
        Assert.Equal(1, PlayerPrefs.GetInt("GameOver"));
        PlayerPrefs.SetInt("GameOver", 0);
        Host.Frame();
        Assert.Equal(0, PlayerPrefs.GetInt("GameOver"));
    }

    [Fact]
    public void LevelClearUnlocksTheNextLevelAndRaisesItsAdOnce()
    {
        // Level 3 of season 2 is cleared in scene 5. This must set "level24lock" to 1 and
        // "levelscleared" to 4, one past the stored level, and raise "LevelClear" once.
        PlayerPrefs.SetInt("season", 2);
        PlayerPrefs.SetInt("level", 3);
        GameManager game = Level();
        Application.LoadLevel(5);
        Host.Frame();
        GameManager.LevelCleared = true;
        Host.Frame();
        Assert.True(game.Levelclear_menu.isOpen);
        Assert.Equal(1, PlayerPrefs.GetInt("level24lock"));
        Assert.Equal(4, PlayerPrefs.GetInt("levelscleared"));
        Assert.Equal(1, PlayerPrefs.GetInt("LevelClear"));
        PlayerPrefs.SetInt("LevelClear", 0);
        Host.Frame();
        Assert.Equal(0, PlayerPrefs.GetInt("LevelClear"));
    }
}

public class MenuTests : SceneTest
{
    /// <summary>
    /// Builds the level, gives its Manager a fresh "canvas" group plus the game's canvas2, and
    /// loads the requested scene. It then runs one frame so the manager starts in that scene;
    /// scene-dependent tests choose the number here.
    /// </summary>
    gamplaymanager Manager(int level, out GameManager game)
    {
        game = Level();
        game.Manager.canvas = Add<CanvasGroup>("canvas").gameObject;
        game.Manager.canvas2 = game.canvas2;
        Application.LoadLevel(level);
        Host.Frame();
        return game.Manager;
    }

    [Fact]
    public void ControlsChooseOneOrTwoJoysticks()
    {
        GameManager game = Level();
        game.joy1 = Make("joy1");
        game.joy2 = Make("joy2");
        game.joy3 = Make("joy3");
        Host.Frame();
        // startgame stores "start" as 1. one_joystick then shows only joy1 and stores controls 1,
        // while two_joystick swaps to joy2 and joy3 and stores controls 0.
        game.startgame();
        Assert.Equal(1, PlayerPrefs.GetInt("start"));
        game.one_joystick();
        Assert.Equal(1, PlayerPrefs.GetInt("controls"));
        Assert.True(game.joy1.activeSelf);
        Assert.False(game.joy2.activeSelf || game.joy3.activeSelf);
        game.two_joystick();
        Assert.Equal(0, PlayerPrefs.GetInt("controls"));
        Assert.False(game.joy1.activeSelf);
        Assert.True(game.joy2.activeSelf && game.joy3.activeSelf);
    }

    [Fact]
    public void MenuIsOpenShowsAndHidesItsPanel()
    {
        Menu menu = Add<Menu>("Menu");
        CanvasGroup group = menu.GetComponent<CanvasGroup>();
        // isOpen drives the CanvasGroup. False gives alpha 0 with interaction and raycasts off,
        // true gives alpha 1 with both on, and the getter reports the value last set.
        menu.isOpen = false;
        Assert.Equal(0, group.alpha);
        Assert.False(group.interactable || group.blocksRaycasts || menu.isOpen);
        menu.isOpen = true;
        Assert.Equal(1, group.alpha);
        Assert.True(group.interactable && group.blocksRaycasts && menu.isOpen);
    }

    [Fact]
    public void TheFirstMenuOpensAfterTwoSeconds()
    {
        GameManager game;
        gamplaymanager manager = Manager(3, out game);
        // The current menu is closed right after start. It stays closed for 90 frames and has
        // reopened by 110, bracketing a two-second delay.
        manager.CurrentMenu.isOpen = false;
        Host.Frames(90);
        Assert.False(manager.CurrentMenu.isOpen);
        Host.Frames(20);
        Assert.True(manager.CurrentMenu.isOpen);
    }

    [Fact]
    public void MenuHandlersOpenAndCloseMenus()
    {
        GameManager game;
        gamplaymanager manager = Manager(3, out game);
        // ShowMenu swaps the current menu, closing gameplay and making Pause current.
        // Showothermenu opens a second menu without closing Pause. OtherMenu closes a given menu
        // and OtherMenuopen reopens it.
        manager.ShowMenu(game.Pause_Menu);
        Assert.False(game.gameplaymenu.isOpen);
        Assert.Same(game.Pause_Menu, manager.CurrentMenu);
        game.GameOver_Menu.isOpen = false;
        manager.Showothermenu(game.GameOver_Menu);
        Assert.True(game.Pause_Menu.isOpen && game.GameOver_Menu.isOpen);
        manager.OtherMenu(game.GameOver_Menu);
        Assert.False(game.GameOver_Menu.isOpen);
        manager.OtherMenuopen(game.GameOver_Menu);
        Assert.True(game.GameOver_Menu.isOpen);
    }

    [Fact]
    public void ResumeRestoresTheLevelsCanvasAndUnpauses()
    {
        GameManager game;
        gamplaymanager manager = Manager(3, out game);
        Host.Press(KeyCode.Escape);
        Host.Frame();
        // With "vol" stored as 1 and the listener muted, Resume must bring the volume back to 1.
        // It also restores the level canvas to alpha 1, closes Pause, clears GamePaused, sets
        // PauseOnce, reopens the current menu and returns timeScale to 1.
        PlayerPrefs.SetInt("vol", 1);
        AudioListener.volume = 0;
        manager.canvas.GetComponent<CanvasGroup>().alpha = 0;
        manager.Resume(game.Pause_Menu);
        Assert.Equal(1, manager.canvas.GetComponent<CanvasGroup>().alpha);
        Assert.False(game.Pause_Menu.isOpen || GameManager.GamePaused);
        Assert.True(manager.CurrentMenu.isOpen && GameManager.PauseOnce);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void ResumeInSceneFourPicksTheCanvasThatFinishPointLeftActive()
    {
        GameManager game;
        gamplaymanager manager = Manager(4, out game);
        manager.canvas.GetComponent<CanvasGroup>().alpha = 0;
        game.canvas2.GetComponent<CanvasGroup>().alpha = 0;
        // In scene 4, Resume picks the canvas from FinishPoint.canvasActive. False restores
        // canvas2 and leaves canvas at 0; true restores canvas.
        FinishPoint.canvasActive = false;
        manager.Resume(game.Pause_Menu);
        Assert.Equal(0, manager.canvas.GetComponent<CanvasGroup>().alpha);
        Assert.Equal(1, game.canvas2.GetComponent<CanvasGroup>().alpha);
        FinishPoint.canvasActive = true;
        manager.Resume(game.Pause_Menu);
        Assert.Equal(1, manager.canvas.GetComponent<CanvasGroup>().alpha);
    }

    [Fact]
    public void ReplayAndMainmenuLoadTheirLevels()
    {
        GameManager game;
        gamplaymanager manager = Manager(3, out game);
        // Replay closes the menu and reloads scene 3 on the next frame; Mainmenu loads scene 1.
        manager.Replay(game.Pause_Menu);
        Assert.False(game.Pause_Menu.isOpen);
        Host.Frame();
        Assert.Equal(3, Application.loadedLevel);
        manager.Mainmenu(game.Pause_Menu);
        Host.Frame();
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void NextGoesToTheNextLevelAndSceneFiveLeadsBackToTwo()
    {
        GameManager game;
        gamplaymanager manager = Manager(3, out game);
        // From level 3, Next stores level 4 and loads scene 4. From scene 5 it loads scene 2
        // instead.
        PlayerPrefs.SetInt("level", 3);
        manager.Next(game.Levelclear_menu);
        Host.Frame();
        Assert.Equal(4, PlayerPrefs.GetInt("level"));
        Assert.Equal(4, Application.loadedLevel);
        Application.LoadLevel(5);
        Host.Frame();
        manager.Next(game.Levelclear_menu);
        Host.Frame();
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void NextAfterLevelNineMovesToTheNextSeason()
    {
        GameManager game;
        gamplaymanager manager = Manager(3, out game);
        // From season 1, level 9, Next wraps to level 1 of season 2, sets "season2lock" and loads
        // scene 4. Level 10 in season 2 moves on to season 3 and sets "season3lock". Level 10 in
        // season 3 stays in season 3 and resets the level to 1.
        PlayerPrefs.SetInt("season", 1);
        PlayerPrefs.SetInt("level", 9);
        manager.Next(game.Levelclear_menu);
        Host.Frame();
        Assert.Equal(4, Application.loadedLevel);
        Assert.Equal(1, PlayerPrefs.GetInt("level"));
        Assert.Equal(2, PlayerPrefs.GetInt("season"));
        Assert.Equal(1, PlayerPrefs.GetInt("season2lock"));
        PlayerPrefs.SetInt("level", 10);
        manager.Next(game.Levelclear_menu);
        Assert.Equal(3, PlayerPrefs.GetInt("season"));
        Assert.Equal(1, PlayerPrefs.GetInt("season3lock"));
        PlayerPrefs.SetInt("level", 10);
        manager.Next(game.Levelclear_menu);
        Assert.Equal(3, PlayerPrefs.GetInt("season"));
        Assert.Equal(1, PlayerPrefs.GetInt("level"));
    }

    [Fact]
    public void SimilarAndMoreAppsOpenTheStorePages()
    {
        GameManager game;
        gamplaymanager manager = Manager(3, out game);
        // Both calls appear in the log as URL opens, and the test matches the exact store links.
        manager.Similar(game.Levelclear_menu);
        manager.MoreApps();
        Assert.Contains("Open URL: https://play.google.com/store/apps/details?id=com.examplestudio.othergame", Log);
        Assert.Contains("Open URL: https://play.google.com/store/apps/developer?id=Example+Studio", Log);
    }

    [Fact]
    public void GUIManagerShowsItsPanelsAndLoadsLevels()
    {
        GUIManager gui = Add<GUIManager>("GUI");
        gui.gamePlay = Make("gamePlay");
        gui.PauseMenu = Add<CanvasGroup>("PauseMenu").gameObject;
        gui.LevelClear = Add<CanvasGroup>("LevelClear").gameObject;
        gui.GameOver = Add<CanvasGroup>("GameOver").gameObject;
        Host.Frame();
        // All panels start at alpha 0. PauseGame shows the interactable pause panel and stops
        // time, and ResumeGame restores timeScale to 1.
        Assert.Equal(0, gui.PauseMenu.GetComponent<CanvasGroup>().alpha + gui.LevelClear.GetComponent<CanvasGroup>().alpha);
        gui.PauseGame();
        Host.Frame();
        Assert.Equal(1, gui.PauseMenu.GetComponent<CanvasGroup>().alpha);
        Assert.True(gui.PauseMenu.GetComponent<CanvasGroup>().interactable);
        Assert.Equal(0, Time.timeScale);
        gui.ResumeGame();
        Assert.Equal(1, Time.timeScale);
        // The static levelClearBool shows LevelClear and stops time. Switching to gameOverBool
        // shows GameOver and hides LevelClear again.
        GUIManager.levelClearBool = true;
        Host.Frame();
        Assert.Equal(1, gui.LevelClear.GetComponent<CanvasGroup>().alpha);
        Assert.Equal(0, Time.timeScale);
        GUIManager.levelClearBool = false;
        GUIManager.gameOverBool = true;
        Host.Frame();
        Assert.Equal(1, gui.GameOver.GetComponent<CanvasGroup>().alpha);
        Assert.Equal(0, gui.LevelClear.GetComponent<CanvasGroup>().alpha);
        // From scene 3, NextLevel loads scene 4, RestartGame reloads the current scene 4, and
        // MainMenu loads scene 1.
        Application.LoadLevel(3);
        Host.Frame();
        gui.NextLevel();
        Host.Frame();
        Assert.Equal(4, Application.loadedLevel);
        gui.RestartGame();
        Host.Frame();
        Assert.Equal(4, Application.loadedLevel);
        gui.MainMenu();
        Host.Frame();
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void TheLoadingBarFollowsTheLevelLoad()
    {
        MenuManger menu = Add<MenuManger>("Menu");
        Image bar = Add<Image>("Bar");
        bar.gameObject.AddComponent<FillThisImage>();
        Host.Frame();
        Assert.Equal(0, bar.fillAmount);
        // The bar tracks LoadLevel(6): 0 before the call, partway after 2 frames, and 1 by 5
        // frames, when scene 6 is loaded.
        menu.LoadLevel(6);
        Host.Frames(2);
        Assert.True(bar.fillAmount > 0 && bar.fillAmount < 1);
        Host.Frames(3);
        Assert.Equal(1, bar.fillAmount);
        Assert.Equal(6, Application.loadedLevel);
    }
}

public class LevelScriptsTests : SceneTest
{
    /// <summary>
    /// Delivers OnTriggerEnter by message, so the trigger scripts run without any physics step.
    /// </summary>
    static void Enter(Component trigger, Collider other) { trigger.gameObject.SendMessage("OnTriggerEnter", other); }

    [Fact]
    public void TheMinimapHidesWhilePausedOverOrCleared()
    {
        HideMinimap hide = Add<HideMinimap>("Hide");
        hide.miniMap = Make("MiniMap");
        Host.Frame();
        Assert.True(hide.miniMap.activeSelf);
        // The minimap hides while GamePaused is set. GamePaused is cleared before LevelCleared is
        // set, so the second check shows that LevelCleared alone also hides it.
        GameManager.GamePaused = true;
        Host.Frame();
        Assert.False(hide.miniMap.activeSelf);
        GameManager.GamePaused = false;
        GameManager.LevelCleared = true;
        Host.Frame();
        Assert.False(hide.miniMap.activeSelf);
    }

    [Fact]
    public void CreditTextsShowTheCredits()
    {
        Text credits = Add<Text>("Credits");
        credits.gameObject.AddComponent<Credits>();
        Text calculated = Add<Text>("Calculated");
        calculated.gameObject.AddComponent<CalculateCredit>();
        // Both texts read the "Credits" pref and show it in the same "CREDITS: n" form.
        PlayerPrefs.SetInt("Credits", 35);
        Host.Frame();
        Assert.Equal("CREDITS: 35", credits.text);
        Assert.Equal("CREDITS: 35", calculated.text);
    }

    [Fact]
    public void CheckTransformShowsThePlayersHeight()
    {
        Text height = Add<Text>("Height");
        height.gameObject.AddComponent<CheckTransform>();
        // The text shows the y position of the "Player"-tagged object, here 12.5.
        Make("Player", "Player").transform.position = new Vector3(1, 12.5f, 3);
        Host.Frame();
        Assert.Equal("12.5", height.text);
    }

    [Fact]
    public void TheTimerCountsDownAndEndsTheGameOnce()
    {
        Text text = Add<Text>("Timer");
        TimerClass timer = text.gameObject.AddComponent<TimerClass>();
        timer.GOM = Make("GameOverMenu");
        timer.GOM.SetActive(false);
        timer.MM = Make("MiniMap");
        // 75.4 seconds shows as 1:15, since 75 = 1 × 60 + 15, and is not in the warning colour. At
        // 49 it shows 0:49 in that colour.
        timer.timer = 75.4f;
        Host.Frame();
        Assert.Equal("1:15", text.text);
        Assert.NotEqual(new Color(199, 0, 0), text.color);
        timer.timer = 49;
        Host.Frame();
        Assert.Equal("0:49", text.text);
        Assert.Equal(new Color(199, 0, 0), text.color);
        // At 0.01 seconds, two frames end the run: the game-over menu shows, the minimap and timer
        // hide, timerStarted clears, time and volume go to 0 and "GameOver" is raised.
        // Reactivating the text for a frame must not raise it again.
        timer.timer = 0.01f;
        Host.Frames(2);
        Assert.True(timer.GOM.activeSelf);
        Assert.False(timer.MM.activeSelf || text.gameObject.activeSelf || timer.timerStarted);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal(1, PlayerPrefs.GetInt("GameOver"));
        PlayerPrefs.SetInt("GameOver", 0);
        text.gameObject.SetActive(true);
        Host.Frame();
        Assert.Equal(0, PlayerPrefs.GetInt("GameOver"));
    }

    [Fact]
    public void UnlockTriggersSaveTheLevelProgress()
    {
        // Each unlock trigger writes its own number to "lvl" when the car enters; the sixth also
        // sets "final" to 6.
        Collider car = Add<Collider>("Car", "Car Collider");
        Enter(Add<levelunloker>("Unlock2"), car);
        Assert.Equal(2, PlayerPrefs.GetInt("lvl"));
        Enter(Add<levelunloker3>("Unlock3"), car);
        Assert.Equal(3, PlayerPrefs.GetInt("lvl"));
        Enter(Add<levelunloker4>("Unlock4"), car);
        Assert.Equal(4, PlayerPrefs.GetInt("lvl"));
        Enter(Add<levelunloker5>("Unlock5"), car);
        Assert.Equal(5, PlayerPrefs.GetInt("lvl"));
        Enter(Add<levelunloker6>("Unlock6"), car);
        Assert.Equal(6, PlayerPrefs.GetInt("lvl"));
        Assert.Equal(6, PlayerPrefs.GetInt("final"));
    }

    [Fact]
    public void LoadTriggersLoadTheNextLevelForThePlayerOrTheCar()
    {
        Collider player = Add<Collider>("Dog", "Player");
        Collider car = Add<Collider>("Car", "Car Collider");
        // loadlevel ignores the car and loads level-2 only for the Player tag, while loadlevel2
        // and loadlevel5 load their levels for the car.
        Enter(Add<loadlevel>("Load2"), car);
        Host.Frame();
        Assert.Equal("", Application.loadedLevelName);
        Enter(Add<loadlevel>("Load2"), player);
        Host.Frame();
        Assert.Equal("level-2", Application.loadedLevelName);
        Enter(Add<loadlevel2>("Load3"), car);
        Host.Frame();
        Assert.Equal("level-3", Application.loadedLevelName);
        Enter(Add<loadlevel5>("Load5"), car);
        Host.Frame();
        Assert.Equal("level-5", Application.loadedLevelName);
    }

    [Fact]
    public void PenTriggersLoadOnceASheepAndThenTheDogAreIn()
    {
        Collider dog = Add<Collider>("Dog", "Player");
        Collider sheep = Add<Collider>("Sheep", "Sheep");
        loadlevel4 pen4 = Add<loadlevel4>("Pen4");
        loadlevel6 pen6 = Add<loadlevel6>("Pen6");
        // The dog entering before the sheep does not load anything. Only a sheep entry followed by
        // a dog entry loads level-4, and pen6 behaves the same way for level-6.
        Enter(pen4, dog);
        Enter(pen4, sheep);
        Host.Frames(2);
        Assert.Equal("", Application.loadedLevelName);
        Enter(pen4, dog);
        Host.Frame();
        Assert.Equal("level-4", Application.loadedLevelName);
        Enter(pen6, sheep);
        Enter(pen6, dog);
        Host.Frame();
        Assert.Equal("level-6", Application.loadedLevelName);
    }

    [Fact]
    public void TheGameIsOverTwoSecondsAfterTheCarEnters()
    {
        GameOver end = Add<GameOver>("End");
        Host.Frame();
        // The car entering starts a delay: GameOver is still false after 95 frames and is true by
        // 105.
        Enter(end, Add<Collider>("Car", "Car Collider"));
        Host.Frames(95);
        Assert.False(GameManager.GameOver);
        Host.Frames(10);
        Assert.True(GameManager.GameOver);
    }

    [Fact]
    public void TheTruckTouchingTerrainEndsTheGame()
    {
        GameOverTruck truck = Add<GameOverTruck>("Truck");
        // Only a collision with a "Terrain"-tagged collider ends the game; the untagged road
        // leaves GameOver false.
        truck.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = Add<Collider>("Road") });
        Assert.False(GameManager.GameOver);
        truck.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = Add<Collider>("Ground", "Terrain") });
        Assert.True(GameManager.GameOver);
    }
}
