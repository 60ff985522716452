// Stand-in for NGUI: UIProgressBar, a bar filled to its value (0 to 1): its foreground widget is filled
// (a Filled sprite) or drawn (any other widget) up to that fraction, over its background widget.
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
    public UIWidget backgroundWidget;

    [SerializeField] UIWidget mFG;
    [SerializeField] float mValue = 1f;

    public float value
    {
        get { return mValue; }
        set
        {
            mValue = Mathf.Clamp01(value);
            if (mFG == null)
            {
                return;
            }
            UIBasicSprite sprite = mFG as UIBasicSprite;
            if (sprite != null && sprite.type == UIBasicSprite.Type.Filled)
            {
                sprite.fillAmount = mValue;
            }
            else
            {
                mFG.drawRegion = new Vector4(0f, 0f, mValue, 1f);
            }
        }
    }
}
