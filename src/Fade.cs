/*
 * Once started, fades this object's CanvasGroup to zero alpha and then turns off its
 * interactivity.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Fade : MonoBehaviour
{
    public void FadeMe()
    {
        StartCoroutine(DoFade());
    }

    IEnumerator DoFade()
    {
        CanvasGroup canvasGroup = GetComponent<CanvasGroup>();
        while (canvasGroup.alpha > 0)
        {
            // Alpha drops by half a unit per second, so fading from 1 takes about two seconds.
            canvasGroup.alpha -= Time.deltaTime / 2;
            yield return null;
        }
        canvasGroup.interactable = false;
        yield return null;
    }

    void Start()
    {
        FadeMe();
    }


}
