using UnityEngine;
using UnityEngine.UI;
public class LoadingScreen : MonoBehaviour
{

    public string[] Tips;
    public Sprite[] sprites;
    public Image backGround;
    public Text tipText;
    // Use this for initialization
    private void OnEnable()
    {
        tipText.text = Tips[Random.Range(0, Tips.Length)];
        // currentLevelNumber is 1-based, so level 1 uses index 0 and sprites needs one entry per
        // level.
        backGround.sprite = sprites[Globals.currentLevelNumber-1];
    }

    // Update is called once per frame
    void Update()
    {

    }
}
