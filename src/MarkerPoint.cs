/*
 * Start records the initial scale and tweens the object toward 1.2 times it with LeanTween's
 * pingPong ease.
 */
using UnityEngine;

public class MarkerPoint : MonoBehaviour
{
    Vector3 initialScale;
    float scaleFactor = -1.2f;
    void Start ()
    {
        initialScale = transform.localScale; 
        updatePoint();
    }

    void updatePoint()
    {
        scaleFactor = -scaleFactor;
        LeanTween.scale(gameObject, initialScale * scaleFactor, Time.deltaTime).setEase(LeanTweenType.pingPong);
    }
}
