/*
 * Tests the example scene controllers. They cover the intro start button and loading screen, level
 * buttons, the pulsing current-level circle, the level intro panel that stops time, the player
 * statistics figures and the marker's scale. Time-driven behaviour is stepped with Host.RunFrame
 * in 0.25 s frames and checked between steps.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SceneTests : GameTest
{
    /// <summary>
    /// Finds the main menu's sibling objects by name under the shared scene root.
    /// </summary>
    static T Find<T>(MainMenuController menu, string name) => menu.transform.parent.Find(name).GetComponent<T>();
    static LevelBtnController LevelButton(MainMenuController menu, int n) => Find<LevelBtnController>(menu, "Level " + n);

    [Fact]
    public void StartButtonShowsLoadingScreenThenLoadsMainMenu()
    {
        Scenes.Intro();
        var intro = Object.FindObjectOfType<IntroSceneController>();
        var loading = intro.loadingScreen.GetComponent<LoadingScreen>();

        // The click picks a tip from Tips, loads MainMenu and removes the intro controller.
        var log = Logged(intro.startGameOnClick);

        Assert.Contains(loading.tipText.text, loading.Tips);
        Assert.Contains("Scene loaded: MainMenu", log);
        Assert.Null(Object.FindObjectOfType<IntroSceneController>());
    }

    [Fact]
    public void LoadingScreenShowsCurrentLevelBackground()
    {
        // The level number is set before the scene is built so the loading screen picks that
        // level's background when it is enabled.
        Globals.currentLevelNumber = 3;
        Scenes.Intro();
        var loading = Object.FindObjectOfType<IntroSceneController>().loadingScreen;

        loading.SetActive(true);

        Assert.Equal("Level background 3", loading.GetComponent<LoadingScreen>().backGround.sprite.name);
    }

    [Fact]
    public void LevelButtonsShowClearedCurrentAndLocked()
    {
        // With one level cleared, level 1 shows as cleared, level 2 becomes current and sets
        // Globals.currentLevelNumber to 2, and level 3 stays locked.
        PlayerPrefs.SetInt("LevelsCleared", 1);

        var menu = Scenes.MainMenu();

        var cleared = LevelButton(menu, 1);
        Assert.True(cleared.GetComponent<Button>().interactable);
        Assert.True(cleared.clearedLevel.activeSelf);
        Assert.False(cleared.selectedCircle.activeSelf);
        var current = LevelButton(menu, 2);
        Assert.True(current.GetComponent<Button>().interactable);
        Assert.True(current.selectedCircle.activeSelf);
        Assert.False(current.clearedLevel.activeSelf);
        Assert.Equal(2, Globals.currentLevelNumber);
        Assert.False(LevelButton(menu, 3).GetComponent<Button>().interactable);
    }

    [Fact]
    public void CurrentLevelCirclePulsesUntilDisabled()
    {
        var circle = LevelButton(Scenes.MainMenu(), 1).selectedCircle;
        var image = circle.GetComponent<Image>();
        // Samples the circle's alpha over 12 frames, which is 3 s in all.
        var alphas = Enumerable.Range(0, 12).Select(_ => { Host.RunFrame(Frame); return image.color.a; }).ToList();

        Assert.All(alphas, a => Assert.InRange(a, 0.3f, 1f));
        // Neighbouring samples differ by at most 1.5 × 0.25 = 0.375, which bounds how fast the
        // alpha may change.
        Assert.All(alphas.Zip(alphas.Skip(1)), p => Assert.InRange(System.Math.Abs(p.First - p.Second), 0, 1.5f * Frame + 1e-4f));
        // The alpha must land exactly on 0.3 and later reach 1, so it turns at both bounds.
        int low = alphas.IndexOf(0.3f);
        Assert.True(low >= 0);
        Assert.Contains(1f, alphas.Skip(low));

        // Once the circle is disabled, the alpha stays fixed for a further second.
        circle.SetActive(false);
        float stopped = image.color.a;
        Run(1);
        Assert.Equal(stopped, image.color.a);
    }

    [Fact]
    public void BombLevelStopsTimeAfterOneSecondUntilPanelCloses()
    {
        var panel = Scenes.Level(LevelController.LevelType.BombDiffuse);

        Assert.Equal("bomb has been Planted", panel.Heading.text);
        Assert.Contains(panel.BG.sprite, panel.sprites);
        // Three frames (0.75 s) leave time running, and the fourth frame (1 s) sets timeScale to
        // 0. Closing the panel restores it.
        Run(0.75f);
        Assert.Equal(1, Time.timeScale);
        Run(0.25f);
        Assert.Equal(0, Time.timeScale);
        panel.gameObject.SetActive(false);
        Assert.Equal(1, Time.timeScale);

        // Closing the panel 0.5 s after reopening it cancels the pending stop, so time keeps
        // running.
        panel.gameObject.SetActive(true);
        Run(0.5f);
        panel.gameObject.SetActive(false);
        Run(1);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void MissionLevelShowsObjectiveAndKeepsTime()
    {
        var panel = Scenes.Level(LevelController.LevelType.Mission);
        Run(2);

        Assert.Equal("Mission Objective", panel.Heading.text);
        // The mission panel has no background sprite and never touches the time scale.
        Assert.Null(panel.BG.sprite);
        Assert.Equal(1, Time.timeScale);
    }

    static PlayerStatistics Statistics(int score)
    {
        // The score is saved before MainMenu loads, so PlayerStatistics reads it on load.
        PlayerPrefs.SetInt("Score", score);
        return Find<PlayerStatistics>(Scenes.MainMenu(), "PlayerStatistics");
    }

    [Fact]
    public void StatisticsShowCountersXpLevelBadgeAndEaseTheFiller()
    {
        PlayerPrefs.SetInt("HeadShots", 1);
        PlayerPrefs.SetInt("TotalKills", 2);
        PlayerPrefs.SetInt("BombDiffused", 3);
        PlayerPrefs.SetInt("Deaths", 4);
        PlayerPrefs.SetInt("GunsUsed", 5);
        var statistics = Statistics(600);

        Assert.Equal(new[] { "1", "2", "3", "4", "5" },
            new[] { statistics.headShotsText, statistics.totalKillText, statistics.bombDiffuedText, statistics.deathsText, statistics.GunsUsed }.Select(t => t.text));
        // A score of 600 sits under the 1000 threshold and gives level 2, "Sergeant" and badge
        // sprite 2. It also gives three badges with red at 1 and one at 0.3.
        Assert.Equal("600", statistics.xpValueText.text);
        Assert.Equal("/ 1000", statistics.totalXpText.text);
        Assert.Equal("2", statistics.playerLevel.text);
        Assert.Equal("Sergeant", statistics.playerBadgeText.text);
        Assert.Same(statistics.badgesSprite[2], statistics.playerBadge.sprite);
        Assert.Equal(new[] { 1f, 1f, 1f, 0.3f }, statistics.badges.Select(b => b.color.r));
        Run(1);
        // The filler eases toward 600 / 1000 = 0.6. It is at 0.125 after 1 s and reaches 0.6 after
        // 5 s.
        Assert.Equal(0.125f, statistics.playerLevelFiller.fillAmount, 4);
        Run(4);
        Assert.Equal(0.6f, statistics.playerLevelFiller.fillAmount, 4);
    }

    [Fact]
    public void StatisticsBelowFirstAndPastLastThreshold()
    {
        // A score of 100 shows "/ 100", no level text and a full XP bar.
        var below = Statistics(100);
        Assert.Equal("/ 100", below.totalXpText.text);
        Assert.Equal("", below.playerLevel.text);
        Assert.Equal(1, below.XpBar.value / below.XpBar.maxValue);

        // A score of 6000 is over the last threshold, so the total shows "/ 5000" with level 3
        // "Commander".
        var past = Statistics(6000);
        Assert.Equal("6000", past.xpValueText.text);
        Assert.Equal("/ 5000", past.totalXpText.text);
        Assert.Equal("3", past.playerLevel.text);
        Assert.Equal("Commander", past.playerBadgeText.text);
    }

    [Fact]
    public void MarkerScalePingPongs()
    {
        var marker = Find<MarkerPoint>(Scenes.MainMenu(), "MarkerPoint");
        // The first frame is not checked. From the second frame the scale alternates between 1.2
        // and 1 each frame.
        Host.RunFrame(Frame);

        Host.RunFrame(Frame);
        Assert.Equal(1.2f, marker.transform.localScale.x, 4);
        Host.RunFrame(Frame);
        Assert.Equal(1, marker.transform.localScale.x, 4);
        Host.RunFrame(Frame);
        Assert.Equal(1.2f, marker.transform.localScale.x, 4);
    }
}
