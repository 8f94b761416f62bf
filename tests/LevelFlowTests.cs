using StandIn;
using UnityEngine;
using Xunit;

public class LevelFlowTests : SceneTest
{
    [Fact]
    public void EscapePausesOnceWithThePauseMenuAndItsAd()
    {
        GameManager game = Level();
        Host.Frame();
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
