using UnityEngine;

/// <summary>
/// Fades every widget under its object together, from the alpha from to to.
/// </summary>
public class TweenAlphaAllChild : UITweener
{
    public float from = 1f;
    public float to = 1f;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        float alpha = Mathf.Lerp(from, to, factor);
        foreach (UIWidget widget in GetComponentsInChildren<UIWidget>(true))
        {
            Color c = widget.color;
            c.a = alpha;
            widget.color = c;
        }
    }
}
