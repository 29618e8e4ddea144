// Stand-in for LeanTween: scale tweens, run frame by frame by a hidden component on the tweened object.
using UnityEngine;

public enum LeanTweenType { linear, pingPong }

public static class LeanTween
{
    public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
    {
        var tween = new LTDescr { from = gameObject.transform.localScale, to = to, time = time };
        if (time <= 0)
            gameObject.transform.localScale = to;
        else
            gameObject.AddComponent<LeanTweenRunner>().tween = tween;
        return tween;
    }
}

public class LTDescr
{
    internal Vector3 from, to;
    internal float time;
    internal LeanTweenType ease = LeanTweenType.linear;

    public LTDescr setEase(LeanTweenType easeType)
    {
        ease = easeType;
        return this;
    }
}

// With pingPong the scale goes back and forth for as long as the object lives; otherwise it stops at the target.
class LeanTweenRunner : MonoBehaviour
{
    internal LTDescr tween;
    float passed;

    void Update()
    {
        passed += Time.deltaTime;
        float f = passed / tween.time;
        if (tween.ease == LeanTweenType.pingPong)
            f = f % 2 > 1 ? 2 - f % 2 : f % 2;
        else if (f >= 1)
        {
            f = 1;
            Destroy(this);
        }
        Vector3 a = tween.from, b = tween.to;
        transform.localScale = new Vector3(a.x + (b.x - a.x) * f, a.y + (b.y - a.y) * f, a.z + (b.z - a.z) * f);
    }
}
