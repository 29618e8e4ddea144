using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The whole run is one game, as the scenes share one IntegrationManager: it is built once, from a clean
// PlayerPrefs, by the Intro scene of example/.
public class Game
{
    public readonly IntegrationManager manager;

    public Game()
    {
        PlayerPrefs.DeleteAll();
        manager = Scenes.Intro();
        Host.RunFrame(GameTest.Frame);
    }
}

[CollectionDefinition("Game")]
public class GameCollection : ICollectionFixture<Game> { }

// Each test starts on an empty scene with cleared PlayerPrefs; only the IntegrationManager stays.
[Collection("Game")]
public abstract class GameTest
{
    public const float Frame = 0.25f;

    protected GameTest()
    {
        SceneManager.LoadScene("Empty");
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
    }

    protected static void Run(float seconds)
    {
        for (float t = 0; t < seconds; t += Frame) Host.RunFrame(Frame);
    }

    protected static string Logged(Action action)
    {
        var log = new StringWriter();
        var console = Console.Out;
        Console.SetOut(log);
        try { action(); } finally { Console.SetOut(console); }
        return log.ToString();
    }
}
