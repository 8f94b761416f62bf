using System;
using System.IO;
using StandIn;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test builds its scene in code on an empty stand-in, and reads the scripts' log.
/// </summary>
public abstract class SceneTest : IDisposable
{
    /// <summary>
    /// Kept so Dispose can give Console back to the test runner.
    /// </summary>
    readonly TextWriter console = Console.Out;
    readonly StringWriter log = new StringWriter();

    protected SceneTest()
    {
        // xUnit makes a new instance for each test, so this reset runs before every one.
        Host.Reset();
        Console.SetOut(log);
        // These are static, so without this they would carry one test's game state into the next.
        GameManager.GameOver = GameManager.LevelCleared = GameManager.GamePaused = false;
        HorseController.stoppingPlayer = false;
    }

    public void Dispose() { Console.SetOut(console); }

    protected string Log { get { return log.ToString(); } }

    protected static GameObject Make(string name, string tag = "Untagged")
    {
        return new GameObject(name) { tag = tag };
    }

    protected static T Add<T>(string name, string tag = "Untagged") where T : Component
    {
        return Make(name, tag).AddComponent<T>();
    }

    protected static void Near(Vector3 expected, Vector3 actual)
    {
        // Allows 0.01 units of drift, and on failure the message shows both vectors.
        Assert.True(Vector3.Distance(expected, actual) < 0.01f, expected + " is not " + actual);
    }

    protected static Transform Point(float x, float z)
    {
        Transform point = Make("Point").transform;
        point.position = new Vector3(x, 0, z);
        return point;
    }

    /// <summary>The GameManager of a level, with its four menus, the level canvas and its gamplaymanager.</summary>
    protected static GameManager Level()
    {
        GameManager game = Add<GameManager>("GameManager");
        game.canvas2 = Add<CanvasGroup>("canvas2").gameObject;
        game.Levelclear_menu = Add<Menu>("LevelClear");
        game.Pause_Menu = Add<Menu>("Pause");
        game.GameOver_Menu = Add<Menu>("GameOver");
        game.gameplaymenu = Add<Menu>("Gameplay");
        game.Manager = game.gameObject.AddComponent<gamplaymanager>();
        game.Manager.CurrentMenu = game.gameplaymenu;
        return game;
    }
}
