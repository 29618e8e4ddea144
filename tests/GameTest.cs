using System;
using System.IO;
using System.Linq;
using Heyzap;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

// The whole run is one game, as the scenes share one IntegrationManager: it is built once, from a clean
// PlayerPrefs, by the Intro scene of example/, and what its start-up did is kept here.
public class Game
{
    public readonly IntegrationManager manager;
    public readonly string startLog, removeAdsAtStart;
    public readonly string[] startPopups;
    public readonly UM_ConnectionState servicesAfter3s, servicesAfter4s;

    public Game()
    {
        PlayerPrefs.DeleteAll();
        IntegrationManager built = null;
        startLog = GameTest.Logged(() =>
        {
            built = Scenes.Intro();
            Host.RunFrame(GameTest.Frame);
        });
        manager = built;
        removeAdsAtStart = PlayerPrefs.GetString("RemoveAds");
        startPopups = GameTest.Popups();
        GameTest.Run(3.5f);
        servicesAfter3s = UM_GameServiceManager.Instance.ConnectionSate;
        GameTest.Run(0.75f);
        servicesAfter4s = UM_GameServiceManager.Instance.ConnectionSate;
    }
}

[CollectionDefinition("Game")]
public class GameCollection : ICollectionFixture<Game> { }

// Each test starts on an empty scene with cleared PlayerPrefs, no popup, and the stand-ins as example/ has them.
[Collection("Game")]
public abstract class GameTest
{
    public const float Frame = 0.25f;

    protected GameTest()
    {
        SceneManager.LoadScene("Empty");
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        var manager = IntegrationManager.Instance;
        manager.NeedPopup = true;
        foreach (Transform popup in manager.CanvasObj.transform)
            UnityEngine.Object.Destroy(popup.gameObject);
        Host.offline = false;
        Advertisement.viewerResult = ShowResult.Finished;
        UM_InAppPurchaseManager.Client.AnswersPaid = false;
    }

    public static void Run(float seconds)
    {
        for (float t = 0; t < seconds; t += Frame) Host.RunFrame(Frame);
    }

    public static string Logged(Action action)
    {
        var log = new StringWriter();
        var console = Console.Out;
        Console.SetOut(log);
        try { action(); } finally { Console.SetOut(console); }
        return log.ToString();
    }

    public static string[] Popups() =>
        IntegrationManager.Instance.CanvasObj.transform.Cast<Transform>().Select(t => t.GetComponent<GenericPopUp>().titleText.text).ToArray();
}
