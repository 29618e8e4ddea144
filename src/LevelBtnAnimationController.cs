/*
 * Pulses the attached Image's alpha between 1 and 0.3 while enabled, using two coroutines that
 * start each other in turn; disabling stops the loop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelBtnAnimationController : MonoBehaviour
{
	// Use this for initialization
	void OnEnable ()
    {
        StartCoroutine(decreaseOpacity());
	}

    IEnumerator increaseOpacity()
    {
        Color col = GetComponent<Image>().color;
        while(col.a!=1)
        {
            col.a = Mathf.MoveTowards(col.a, 1, 1.5f * Time.deltaTime);
            GetComponent<Image>().color = col;
            yield return null;
        }
        StartCoroutine(decreaseOpacity());
    }

    IEnumerator decreaseOpacity()
    {
        Color col = GetComponent<Image>().color;
        // MoveTowards lands exactly on its target, so the exact float comparison ends the loop; at
        // 1.5 per second, going from 1 down to 0.3 takes about 0.47 seconds.
        while (col.a != 0.3f)
        {
            col.a = Mathf.MoveTowards(col.a, 0.3f, 1.5f * Time.deltaTime);
            GetComponent<Image>().color = col;
            yield return null;
        }
        StartCoroutine(increaseOpacity());
    }
    private void OnDisable()
    {
        StopAllCoroutines();
    }

}
