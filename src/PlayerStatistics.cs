/*
 * Fills the player statistics panel when enabled with badge images, counters read from
 * PlayerPrefs, and an XP bar whose range comes from the XP level the score has reached. SetXpBar
 * sets the bar, level and badge, then raises a flag so that Update animates the level filler
 * toward the bar's fill ratio.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerStatistics : MonoBehaviour
{
    [Tooltip("All fields are necasarry to fill")]
    [Header("UIElements")]
    [Space(10)]
    public Image playerPhoto;
    public Image playerBadge;
    public Text playarNameText;
    public Text playerBadgeText;
    public Slider XpBar;
    public Text headShotsText;
    public Text totalKillText;
    public Text bombDiffuedText;
    public Text deathsText;
    public Text GunsUsed;
    public Image[] badges;
    public Sprite[] badgesSprite;
    public Text xpValueText;
    public Text totalXpText;

    [Header("Values")]
    [Space(10)]
    public List<string> playerBadges;
    /// <summary>
    /// One threshold per level; the bar's maximum becomes the entry after the last threshold the
    /// score exceeds.
    /// </summary>
    public List<int> xpLevels;
    public Image playerLevelFiller;
    public Text playerLevel;
    int score;
    bool set;

    // Use this for initialization
    void OnEnable ()
    {

        // Indexes badgesSprite in step with badges, so badgesSprite needs at least as many entries
        // as badges.
        for (int i = 0; i < badges.Length; i++) {
            badges[i].sprite = badgesSprite[i];
        }
        headShotsText.text = PlayerPrefs.GetInt("HeadShots",0).ToString();
        totalKillText.text = PlayerPrefs.GetInt("TotalKills", 0).ToString();
        bombDiffuedText.text = PlayerPrefs.GetInt("BombDiffused", 0).ToString();
        deathsText.text = PlayerPrefs.GetInt("Deaths", 0).ToString();
        GunsUsed.text = PlayerPrefs.GetInt("GunsUsed", 0).ToString();
        SetXpBar();
    }

    void SetXpBar()
    {
        score = PlayerPrefs.GetInt("Score", 0);
        xpValueText.text  = score.ToString();
        XpBar.maxValue = xpLevels[0];

        totalXpText.text = "/ " + XpBar.maxValue.ToString();
        XpBar.value = score;
         
                for (int i = 0; i < xpLevels.Count; i++)
                {
            // Each threshold the score strictly exceeds moves the bar to the next one; with
            // thresholds 100, 300, 600 and a score of 350, the checks at i=0 and i=1 pass, ending
            // with a maximum of 600, level 2 and badge index 2.
            if (score > xpLevels[i] && i < xpLevels.Count - 1)
            {
                badges[i + 1].color = Color.white;
                XpBar.maxValue = xpLevels[i + 1];
                XpBar.value = score;
                xpValueText.text = score.ToString();
                totalXpText.text = "/ " + XpBar.maxValue.ToString();
                playerLevel.text = (i + 1).ToString();
                 playerBadgeText.text = playerBadges[i+1];
                playerBadge.sprite = badgesSprite[i + 1];

                Debug.Log("playerLevel.text : " + playerLevel.text);
              }
          }
        set = true;

    }

    // Update is called once per frame
    void Update ()
    {
        if (set)
        {
            // Moves the fill by one eighth per second, so going from empty to full takes eight
            // seconds.
            playerLevelFiller.fillAmount = Mathf.MoveTowards(playerLevelFiller.fillAmount, XpBar.value / XpBar.maxValue, Time.deltaTime / 8);
       }
		
	}
}
