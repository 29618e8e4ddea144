/*
 * Connects menu buttons and labels to the platform game services. When hasServices is set,
 * enabling subscribes to player connect and disconnect events, which switch the name label and
 * button text between logged-in text and a login prompt. The leaderboard, achievement and reset
 * actions each check the connection state, and when not connected they only start a connection.
 * Opening the leaderboard first submits the score saved under the PlayerPrefs key Score. Update
 * polls the connected player each frame to show the avatar.
 */
using UnityEngine;
using SA.Common.Models;
using SA;
using UnityEngine.UI;

public class LeaderBoardManager : MonoBehaviour
{
    public bool isAvatarLoaded;
    public Texture2D defaultIcon;
    public Image PlayerIcon;
    public Text PlayerName;
    /// <summary>
    /// When false, nothing is subscribed and ProfileAction, ShowAchievementUI, ResetAchievements,
    /// ShowLeaderBoardUI and Update do nothing; Share and SubmitAchievement do not check it.
    /// </summary>
    public bool hasServices;
    public Text buttonText;

    public string LeaderBoard = "leaderboard_test";
    /// <summary>
    /// Starting value only; SubmitScore overwrites it from PlayerPrefs before submitting.
    /// </summary>
    int hiScore = 100;
    void OnEnable()
    {
       
        if(hasServices)
        {
            UM_GameServiceManager.OnPlayerConnected += OnPlayerConnected;
            UM_GameServiceManager.OnPlayerDisconnected += OnPlayerDisconnected;

            GooglePlayConnection.ActionConnectionResultReceived += ActionConnectionResultReceived;
        }
       
    }

    /// <summary>
    /// Removes the handlers whether or not OnEnable added them.
    /// </summary>
    void OnDisable()
    {
        UM_GameServiceManager.OnPlayerConnected -= OnPlayerConnected;
        UM_GameServiceManager.OnPlayerDisconnected -= OnPlayerDisconnected;
        GooglePlayConnection.ActionConnectionResultReceived -= ActionConnectionResultReceived;
    }

    void ActionConnectionResultReceived(GooglePlayConnectionResult result)
    {
        if (result.IsSuccess)
        {
            Debug.Log("Connected!");
        }
        else
        {
            Debug.Log("Cnnection failed with code: " + result.code.ToString());
        }
    }

    void OnPlayerConnected()
    {
        // If the player object is not yet set when the event fires, the labels keep their previous
        // text.
        if (UM_GameServiceManager.Instance.Player != null)
        {
            PlayerName.text = UM_GameServiceManager.Instance.Player.Name;
            buttonText.text = "Leader Board";
        }
    }

    void OnPlayerDisconnected()
    {
        PlayerName.text = "Please Login to leaderboard!";
        buttonText.text = "Login";
    }

    public void Share()
    {
        IntegrationManager.Instance.Share();
    }

    void SubmitScore()
    {
        hiScore = PlayerPrefs.GetInt("Score", 0);
       
        UM_GameServiceManager.Instance.SubmitScore(LeaderBoard, hiScore);
    }

    /// <summary>
    /// ShowLeaderBoardUI repeats the hasServices check, so this only adds a second gate.
    /// </summary>
    public void ProfileAction()
    {
        if (hasServices)
        {
            ShowLeaderBoardUI();
        }
    }

    public void ShowAchievementUI()
    {
        if (hasServices)
        {
            if (UM_GameServiceManager.Instance.ConnectionSate == UM_ConnectionState.CONNECTED)
            {
                UM_GameServiceManager.Instance.ShowAchievementsUI();
            }
            else
            {
                // Only starts a connection; nothing here reopens the achievements once it
                // completes, so the user must press again.
                UM_GameServiceManager.Instance.Connect();
            }
        }
    }

    public void ResetAchievements()
    {
        if (hasServices)
        {
            if (UM_GameServiceManager.Instance.ConnectionSate == UM_ConnectionState.CONNECTED)
            {
                UM_GameServiceManager.Instance.ResetAchievements();
            }
            else
            {
                UM_GameServiceManager.Instance.Connect();
            }
        }
    }

    /// <summary>
    /// Calls the service directly with no hasServices or connection check; incValue is used only
    /// for incremental achievements.
    /// </summary>
    public void SubmitAchievement(string ACH_ID, bool isInceamentalACH, float incValue)
    {
        if (isInceamentalACH)
        {
            UM_GameServiceManager.Instance.IncrementAchievement(ACH_ID, incValue);
        }
        else
            UM_GameServiceManager.Instance.UnlockAchievement(ACH_ID);
    }

    public void ShowLeaderBoardUI()
    {
        if (hasServices)
        {
            if (UM_GameServiceManager.Instance.ConnectionSate == UM_ConnectionState.CONNECTED)
            {
                // Runs on every open while connected, so the saved score is submitted each time
                // the leaderboard is shown.
                SubmitScore();
                UM_GameServiceManager.Instance.ShowLeaderBoardUI(LeaderBoard);
            }
            else
            {
                UM_GameServiceManager.Instance.Connect();
            }
        }
    }

    void OnScoreSubmitted(GK_LeaderboardResult result)
    {
        if (result.IsSucceeded)
        {
            // Uses the player's all-time score among friends for the popup's value and rank; a
            // failed result shows nothing.
            GK_Score s = result.Leaderboard.GetCurrentPlayerScore(GK_TimeSpan.ALL_TIME, GK_CollectionType.FRIENDS);
            IOSNativePopUpManager.showMessage("Leaderboard " + s.LongScore, "Score: " + s.LongScore + "\nRank:" + s.Rank);
        }
    }
    /// <summary>
    /// On success also requests info for the LeaderBoard id; on failure shows a Game Center failure
    /// popup.
    /// </summary>
    void OnAuthFinished(SA.Common.Models.Result res)
    {
        if (res.IsSucceeded)
        {
            IOSNativePopUpManager.showMessage("Player Authed ", "ID: " + GameCenterManager.Player.Id + "\nAlias: " + GameCenterManager.Player.Alias);
            //request information about our leaderboard
            GameCenterManager.LoadLeaderboardInfo(LeaderBoard);
        }
        else
        {
            IOSNativePopUpManager.showMessage("Game Center ", "Player authentication failed");
        }
    }

    void Start ()
    {
		
	}
	
	/// <summary>
	/// While connected with a player, a sprite is built from the small photo once the photo exists,
	/// and again only when the photo changes. isAvatarLoaded limits the photo request to one per
	/// component instance, so a load that never delivers is not requested again.
	/// </summary>
	void Update ()
    {
        if (hasServices && UM_GameServiceManager.Instance.ConnectionSate == UM_ConnectionState.CONNECTED && UM_GameServiceManager.Instance.Player != null)
        {
            if (UM_GameServiceManager.Instance.Player.SmallPhoto != null)
            {
                Texture2D tex = UM_GameServiceManager.Instance.Player.SmallPhoto;
               
               // Creates a new sprite only when none is set or the photo texture changed; a 64 by
               // 64 photo gives a full-texture rect, a centred pivot and 100 pixels per unit.
               if (PlayerIcon.overrideSprite == null || PlayerIcon.overrideSprite.texture != tex)
                   PlayerIcon.overrideSprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f),100);
            }
            else
            {
                if (!isAvatarLoaded)
                {
                    isAvatarLoaded = true;
                    UM_GameServiceManager.Instance.Player.LoadSmallPhoto();
                }
            }
            // Runs every frame while connected, replacing the name set by OnPlayerConnected.
            PlayerName.text = "Connected";
        }
    }
}
