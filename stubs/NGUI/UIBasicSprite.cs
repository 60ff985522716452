// Stand-in for NGUI: UIBasicSprite, the base of the image widgets (UISprite, UITexture), with the way
// the image is drawn: whole, or filled up to fillAmount.
using UnityEngine;

public class UIBasicSprite : UIWidget
{
    public enum Type
    {
        Simple,
        Filled,
    }

    [SerializeField] Type mType = Type.Simple;
    [SerializeField] float mFillAmount = 1f;

    public Type type
    {
        get { return mType; }
    }

    /// <summary>
    /// The filled fraction of a Filled sprite, 0 to 1.
    /// </summary>
    public float fillAmount
    {
        get { return mFillAmount; }
        set { mFillAmount = Mathf.Clamp01(value); }
    }
}
