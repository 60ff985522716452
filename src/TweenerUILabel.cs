using UnityEngine;

/// <summary>
/// Counts the number on a label from one value to another.
/// </summary>
public class TweenerUILabel : UITweener
{
    public int from;
    public int to;

    private UILabel label;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        if (label == null)
        {
            label = GetComponent<UILabel>();
        }
        if (label != null)
        {
            label.text = Mathf.RoundToInt(Mathf.Lerp(from, to, factor)).ToString();
        }
    }

    /// <summary>
    /// Starts counting the label on go from from to to over duration seconds, and returns the tween.
    /// </summary>
    public static TweenerUILabel Begin(GameObject go, float duration, int to, int from)
    {
        TweenerUILabel tween = go.GetComponent<TweenerUILabel>();
        if (tween == null)
        {
            tween = go.AddComponent<TweenerUILabel>();
        }
        tween.duration = duration;
        tween.from = from;
        tween.to = to;
        tween.PlayForward();
        tween.ResetToBeginning();
        return tween;
    }
}
