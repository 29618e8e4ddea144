using UnityEngine;

public class MarkerPoint : MonoBehaviour
{
    Vector3 initialPosition;
    float scaleFactor = -1.2f;
    void Start ()
    {
        // initialPosition holds the starting local scale, which the tween multiplies.
        initialPosition = transform.localScale; 
        updatePoint();
    }

    void updatePoint()
    {
        scaleFactor = -scaleFactor;
        LeanTween.scale(gameObject, initialPosition * scaleFactor, Time.deltaTime).setEase(LeanTweenType.pingPong);
    }
}
