/*
 * Keeps a full-screen sprite black until the scene manager reports a successful scene-state
 * change. Then it fades the alpha down by 0.033 per fixed-update step, about 31 steps, and hides
 * the window.
 */
using UnityEngine;
using System.Collections;


public class FakeLoadingWnd : GUIBase
{
    public UISprite blackSprite;
    protected Color curColor = Color.black;

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            // A false result starts no fade, so the window stays black.
            GameCenter.sceneMng.SceneStateChange += SmoothBlack;
        }
        else
        {
            GameCenter.sceneMng.SceneStateChange -= SmoothBlack;
        }
    }
    public void SmoothBlack(bool _success)
    {
        if (_success)
        {
            StartCoroutine(Smoothing());
        }
    }

    private IEnumerator Smoothing()
    {
        while (curColor.a > 0.0f)
        {
            curColor.a -= 0.033f;
            if (null != blackSprite)
            {
                blackSprite.color = curColor;
            }
            yield return new WaitForFixedUpdate();
        }

        GameCenter.uIMng.HideGUI(GUIType.FAKE_LOADING);
    }
}
