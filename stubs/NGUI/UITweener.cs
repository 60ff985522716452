// Stand-in for NGUI: UITweener, the base of the tweens. A tween runs while it is enabled: after delay
// seconds it moves its factor from 0 to 1 (forward) or back (reverse) over duration seconds of game time,
// and each frame the subclass applies the value at that factor. Once the end is reached it stops, disables
// itself and runs onFinished.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Style
    {
        Once,
    }

    public Style style = Style.Once;
    public float delay = 0f;
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    float mFactor;
    int mDirection = 1;
    bool mStarted;
    float mDelayLeft;

    void Update()
    {
        float delta = Time.deltaTime;
        if (!mStarted)
        {
            mStarted = true;
            mDelayLeft = delay;
        }
        if (mDelayLeft > 0f)
        {
            mDelayLeft -= delta;
            if (mDelayLeft > 0f)
            {
                return;
            }
            delta = -mDelayLeft;
        }
        mFactor += duration > 0f ? delta / duration * mDirection : mDirection;
        bool finished = mDirection > 0 ? mFactor >= 1f : mFactor <= 0f;
        mFactor = Mathf.Clamp01(mFactor);
        OnUpdate(mFactor, finished);
        if (finished)
        {
            enabled = false;
            EventDelegate.Execute(onFinished, this);
        }
    }

    /// <summary>
    /// Applies the value at factor (0 to 1).
    /// </summary>
    protected abstract void OnUpdate(float factor, bool isFinished);

    /// <summary>
    /// Goes back to where the current direction starts (from, when forward), and waits the delay again.
    /// </summary>
    public void ResetToBeginning()
    {
        mStarted = false;
        mFactor = mDirection > 0 ? 0f : 1f;
        OnUpdate(mFactor, false);
    }

    public void PlayForward()
    {
        Play(true);
    }

    /// <summary>
    /// Plays on from where the tween is, towards to (forward) or from.
    /// </summary>
    public void Play(bool forward)
    {
        mDirection = forward ? 1 : -1;
        enabled = true;
    }

    /// <summary>
    /// Plays back towards from once the tween has left it, else towards to.
    /// </summary>
    public void Toggle()
    {
        Play(mFactor <= 0f);
    }
}
