/*
 * Sets a popup's three texts and keeps the action string that the button click checks; any other
 * action leaves the popup open.
 */
using UnityEngine;
using UnityEngine.UI;

public class GenericPopUp : MonoBehaviour
{
    public Text titleText;
    public Text messageText;
    public Text buttonText;
    string action;

    public void setPopUp(string title, string message, string button, string action)
    {
        titleText.text = title;
        messageText.text = message;
        buttonText.text = button;
        this.action = action;
    }

    // The popup's button: "ok" closes it.
    public void onButtonClick()
    {
        if (action == "ok")
        {
            Destroy(gameObject);
        }
    }
}
