/*
 * On click, shows the loading screen object and then loads the MainMenu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class IntroSceneController : MonoBehaviour
{

    public GameObject loadingScreen;

    public void startGameOnClick()
    {
        loadingScreen.SetActive(true);
        SceneManager.LoadScene("MainMenu");
        
    }
}
