// The start: plays the engine's part, building the scenes as the editor would and running frames, and
// prints what the screens show.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// One frame is a thirtieth of a second, so Run(5) runs about 150 frames and Run(1.5f) about 45;
// the exact count depends on float rounding as t adds up.
const float frame = 1 / 30f;
void Run(float seconds)
{
    for (float t = 0; t < seconds; t += frame) Host.RunFrame(frame);
}
void Show(string screen, Transform root)
{
    Console.WriteLine(screen + ":");
    // Prints the first Text on each direct child of root and on each grandchild, each child before
    // its own children; root itself and deeper objects are skipped.
    foreach (var text in root.Cast<Transform>().SelectMany(t => t.Cast<Transform>().Prepend(t)).Select(t => t.GetComponent<Text>()).Where(t => t != null))
        Console.WriteLine($"  {text.gameObject.name}: {text.text}");
}

// A returning player's saved game.
PlayerPrefs.SetInt("LevelsCleared", 1);
PlayerPrefs.SetInt("Score", 600);
PlayerPrefs.SetInt("HeadShots", 42);
PlayerPrefs.SetInt("TotalKills", 130);
PlayerPrefs.SetInt("BombDiffused", 7);
PlayerPrefs.SetInt("Deaths", 25);
PlayerPrefs.SetInt("GunsUsed", 4);

var manager = Scenes.Intro();
// This frame runs Start on the intro's newly enabled behaviours before the click is played.
Host.RunFrame(frame);
var intro = UnityEngine.Object.FindObjectOfType<IntroSceneController>();
intro.startGameOnClick();
var loading = intro.loadingScreen.GetComponent<LoadingScreen>();
Console.WriteLine($"Loading screen: \"{loading.tipText.text}\" on {loading.backGround.sprite.name}");

var menu = Scenes.MainMenu();
Run(5);
// The level buttons are siblings of the menu controller under the MainMenu root, so they are
// reached through its parent; a button that is not interactable counts as locked before the
// Cleared and SelectedCircle markers are checked.
foreach (var button in menu.transform.parent.Cast<Transform>().Select(t => t.GetComponent<LevelBtnController>()).Where(b => b != null))
    Console.WriteLine($"{button.gameObject.name}: " + (!button.GetComponent<Button>().interactable ? "locked"
        : button.clearedLevel.activeSelf ? "cleared" : button.selectedCircle.activeSelf ? "current" : "open"));
var statistics = UnityEngine.Object.FindObjectOfType<PlayerStatistics>();
Show("Player statistics", statistics.transform);
// The badge's sprite can still be null at this point, hence ?.; the filler is printed with two
// decimals.
Console.WriteLine($"  badge: {statistics.playerBadge.sprite?.name}, level filler: {statistics.playerLevelFiller.fillAmount:0.00}");
var leaderBoard = UnityEngine.Object.FindObjectOfType<LeaderBoardManager>();
Show("Leaderboard", leaderBoard.transform);
// The leaderboard and achievements buttons, after a first kill and a defused bomb.
leaderBoard.ShowLeaderBoardUI();
leaderBoard.SubmitAchievement("first_kill", false, 0);
leaderBoard.SubmitAchievement("bombs_defused", true, 1);
leaderBoard.ShowAchievementUI();
// The main menu's free-cash button.
manager.SpecialRewardedAds();
Console.WriteLine("Cash: " + PlayerPrefs.GetInt("Cash", 0));
Show("Popups", manager.CanvasObj.transform);

// The stub loader destroys every root not marked with DontDestroyOnLoad, which sends their
// behaviours OnDisable, and loads nothing by that name; Scenes.Level then builds the level.
SceneManager.LoadScene("Level " + Globals.currentLevelNumber);
var panel = Scenes.Level(LevelController.LevelType.BombDiffuse);
Run(1.5f);
Console.WriteLine($"Level start panel: \"{panel.Heading.text}\" on {panel.BG.sprite.name}, time scale {Time.timeScale}");
// Deactivating runs the panel's OnDisable within this call, so the next line shows the time scale
// after OnDisable has run.
panel.gameObject.SetActive(false);
Console.WriteLine($"Level start panel closed: time scale {Time.timeScale}");
