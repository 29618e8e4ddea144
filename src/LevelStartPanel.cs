/*
 * Fills the level start panel from the GameController's level type: bomb levels get a random
 * background, a bomb heading and a pause after one second; other levels get a mission heading.
 */
using UnityEngine;
using UnityEngine.UI;
public class LevelStartPanel : MonoBehaviour
{
    public Image BG;
    public Sprite[] sprites;
    public Text Heading;
    GameController gc;

    private void OnEnable()
    {
        gc = FindObjectOfType<GameController>();
        if(gc.level.levelType == LevelController.LevelType.BombDiffuse)
        {
            BG.sprite = sprites[Random.Range(0, sprites.Length)];
            Heading.text = "bomb has been Planted";
            Invoke("StopTime", 1);
        }
        else
        {
            Heading.text = "Mission Objective";
        }
    }

    void StopTime()
    {
        Time.timeScale = 0;
    }
    /// <summary>
    /// Cancels a pending pause and restores normal time, so closing the panel resumes the game.
    /// </summary>
    private void OnDisable()
    {
        CancelInvoke("StopTime");
        Time.timeScale = 1;
    }
    // Update is called once per frame
    void Update ()
    {
		
	}
}
