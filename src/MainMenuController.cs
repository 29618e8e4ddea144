using UnityEngine;
using UnityEngine.UI;

public class MainMenuController : MonoBehaviour
{
    public int rewardOfVideo;
    public Text cashText;

    public void addRewardAfterWatchingAd()
    {
        addCashAfterPurchasing(rewardOfVideo, false);
    }

    /// <summary>
    /// Adds cash to the player's cash; unlimited sets the cash to that amount instead.
    /// </summary>
    public void addCashAfterPurchasing(int cash, bool unlimited)
    {
        int total = unlimited ? cash : PlayerPrefs.GetInt("Cash", 0) + cash;
        PlayerPrefs.SetInt("Cash", total);
        cashText.text = total.ToString();
    }
}
