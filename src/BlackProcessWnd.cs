/*
 * Fades a full-screen sprite from transparent to opaque black, then hides its own window. OnOpen
 * starts a coroutine that raises the alpha of curColor on each fixed-update step.
 */
using UnityEngine;
using System.Collections;

public class BlackProcessWnd : GUIBase {

    public UISprite blackSprite;
    protected Color curColor = Color.clear;
    protected override void OnOpen()
    {
        base.OnOpen();
        SmoothBlack();
    }
    protected void SmoothBlack()
    {
        StartCoroutine(Smoothing());
    }

    private IEnumerator Smoothing()
    {
        while (curColor.a < 1)
        {
            // Each step adds 0.033, so the loop ends after 31 steps, at alpha 1.023. curColor is
            // never reset, so a later open that finds alpha already at or above 1 hides the window
            // at once.
            curColor.a += 0.033f;
            if (null != blackSprite)
            {
                blackSprite.color = curColor;
            }
            yield return new WaitForFixedUpdate();
        }
        GameCenter.uIMng.HideGUI(GUIType.BLACK_PROCESS);
    }
}
