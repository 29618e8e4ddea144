/*
 * When enabled, sets a level button's state from the LevelsCleared count in PlayerPrefs: locked,
 * cleared, or the next playable level.
 */
using UnityEngine;
using UnityEngine.UI;
public class LevelBtnController : MonoBehaviour
{
    public int levelNumber;
    public GameObject selectedCircle, clearedLevel;

    private void OnEnable()
    {
        // With 2 levels cleared, levels 4 and up are locked, levels 1 and 2 show as cleared, and
        // level 3 is selected and becomes Globals.currentLevelNumber.
        if (PlayerPrefs.GetInt("LevelsCleared", 0) + 1 < levelNumber)
        {
            gameObject.GetComponent<Button>().interactable = false;
        }
        else if (PlayerPrefs.GetInt("LevelsCleared", 0) > levelNumber - 1)
        {
            gameObject.GetComponent<Button>().interactable = true;
            clearedLevel.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("LevelsCleared", 0) == levelNumber - 1)
        {
            gameObject.GetComponent<Button>().interactable = true;
            selectedCircle.SetActive(true);
            clearedLevel.SetActive(false);
            Globals.currentLevelNumber = levelNumber;
        }
       
    }


}
