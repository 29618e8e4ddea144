/*
 * Tests the main menu's LeaderBoardManager against the shared UM_GameServiceManager singleton.
 * Disconnect and Connect drive the connection state directly, and the manager's labels, avatar and
 * UI calls react to it. Achievements and the submitted score live in that service and are read
 * back through console lines captured by Logged. A manager built without the rest of the menu is
 * also checked to do nothing.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LeaderBoardTests : GameTest
{
    static UM_GameServiceManager Services => UM_GameServiceManager.Instance;

    /// <summary>
    /// The manager sits beside MainMenuController under the scene root, so it is found through the
    /// menu's parent.
    /// </summary>
    static LeaderBoardManager LeaderBoard() =>
        Scenes.MainMenu().transform.parent.Find("LeaderBoardManager").GetComponent<LeaderBoardManager>();

    [Fact]
    public void SignInLabelsFollowTheConnection()
    {
        var leaderBoard = LeaderBoard();

        // The labels change as soon as the connection drops, with no frame in between, so the
        // manager reacts to connection changes as they happen.
        Services.Disconnect();
        Assert.Equal("Please Login to leaderboard!", leaderBoard.PlayerName.text);
        Assert.Equal("Login", leaderBoard.buttonText.text);
        // While disconnected, ProfileAction connects and shows the system user name at once. Two
        // frames later the name label reads "Connected" and the icon uses the player's small
        // photo.
        leaderBoard.ProfileAction();
        Assert.Equal(Environment.UserName, leaderBoard.PlayerName.text);
        Assert.Equal("Leader Board", leaderBoard.buttonText.text);
        Run(0.5f);
        Assert.Equal("Connected", leaderBoard.PlayerName.text);
        Assert.Same(Services.Player.SmallPhoto, leaderBoard.PlayerIcon.overrideSprite.texture);

        // After the scene is replaced, a disconnect no longer touches the old labels.
        SceneManager.LoadScene("Empty");
        Services.Disconnect();
        Assert.Equal("Connected", leaderBoard.PlayerName.text);
    }

    [Fact]
    public void AvatarPhotoIsAskedForOnceAndShownOnceItExists()
    {
        var leaderBoard = LeaderBoard();
        Services.Disconnect();
        Services.Connect();

        // The photo is loaded on the first frame but only shown on the second. The third frame
        // keeps the same sprite rather than building a new one.
        Host.RunFrame(Frame);
        Assert.NotNull(Services.Player.SmallPhoto);
        Assert.Null(leaderBoard.PlayerIcon.overrideSprite);
        Host.RunFrame(Frame);
        var avatar = leaderBoard.PlayerIcon.overrideSprite;
        Assert.NotNull(avatar);
        Host.RunFrame(Frame);
        Assert.Same(avatar, leaderBoard.PlayerIcon.overrideSprite);

        Services.Disconnect();
        Services.Connect();
        // After a reconnect and four more frames the photo is still null, so it is requested only
        // once.
        Run(1);
        Assert.Null(Services.Player.SmallPhoto);
    }

    [Fact]
    public void LeaderBoardShowsTheSavedScoreAndAchievementsWhatWasSubmitted()
    {
        var leaderBoard = LeaderBoard();
        Services.Connect();
        // Achievements persist in the shared service between tests, so they are reset first.
        leaderBoard.ResetAchievements();
        PlayerPrefs.SetInt("Score", 1234);

        Assert.Contains($"Leaderboard leaderboard_test: {Environment.UserName} 1234", Logged(leaderBoard.ShowLeaderBoardUI));
        // Incremental "kills" adds up, 5 + 5 = 10, while the non-incremental "bomb" is only marked
        // unlocked.
        leaderBoard.SubmitAchievement("kills", true, 5);
        leaderBoard.SubmitAchievement("kills", true, 5);
        leaderBoard.SubmitAchievement("bomb", false, 5);
        Assert.Contains("Achievements: bomb unlocked, kills 10", Logged(leaderBoard.ShowAchievementUI));
        leaderBoard.ResetAchievements();
        // "\r" is stripped so the check for an empty list works with either newline style.
        Assert.Contains("Achievements: \n", Logged(leaderBoard.ShowAchievementUI).Replace("\r", ""));
        IntegrationManager.Instance.ShareType = IntegrationManager.typeOfSharing.Native_Text;
        Assert.Contains("Share Game: Join me on the battlefield", Logged(leaderBoard.Share));
    }

    [Fact]
    public void UnsavedScoreIsSubmittedAsZero()
    {
        var leaderBoard = LeaderBoard();
        Services.Connect();

        // With no saved "Score" pref, 0 is submitted.
        Assert.Contains($"Leaderboard leaderboard_test: {Environment.UserName} 0", Logged(leaderBoard.ShowLeaderBoardUI));
    }

    [Fact]
    public void WhileDisconnectedATapOnlyConnects()
    {
        var leaderBoard = LeaderBoard();
        Services.Connect();
        // The achievement is unlocked before the loop, so the final check shows that the reset tap
        // made while disconnected did not clear it.
        leaderBoard.SubmitAchievement("bomb", false, 0);
        foreach (var tap in new Action[] { leaderBoard.ShowLeaderBoardUI, leaderBoard.ShowAchievementUI, leaderBoard.ResetAchievements })
        {
            Services.Disconnect();
            // Each tap made while disconnected only reconnects and logs neither leaderboard nor
            // achievements.
            var log = Logged(tap);
            Assert.DoesNotContain("Leaderboard", log);
            Assert.DoesNotContain("Achievements", log);
            Assert.Equal(UM_ConnectionState.CONNECTED, Services.ConnectionSate);
        }
        Assert.Contains("bomb unlocked", Logged(leaderBoard.ShowAchievementUI));
        Assert.Contains("Leaderboard", Logged(leaderBoard.ShowLeaderBoardUI));
    }

    [Fact]
    public void WithoutServicesNothingIsSubscribedOrShown()
    {
        // The root stays inactive while Build adds the manager, so the manager's enable-time code
        // runs only once the root is switched on.
        var scene = new GameObject("Scene");
        scene.SetActive(false);
        var leaderBoard = Scenes.Build<LeaderBoardManager>(scene, "LeaderBoardManager");
        scene.SetActive(true);

        Services.Disconnect();
        var log = Logged(() =>
        {
            leaderBoard.ProfileAction();
            leaderBoard.ShowAchievementUI();
            leaderBoard.ResetAchievements();
            leaderBoard.ShowLeaderBoardUI();
        });
        Services.Connect();
        Run(0.5f);

        // Without services, none of the four calls logs anything, and reconnecting leaves both
        // labels empty.
        Assert.Empty(log);
        Assert.Equal("", leaderBoard.PlayerName.text);
        Assert.Equal("", leaderBoard.buttonText.text);
    }
}
