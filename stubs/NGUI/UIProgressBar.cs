// Stand-in for NGUI: UIProgressBar, a bar over its background widget showing a value from 0 to 1 (nothing is drawn).
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
    public UIWidget backgroundWidget;

    [SerializeField] float mValue = 1f;

    public float value
    {
        get { return mValue; }
        set { mValue = Mathf.Clamp01(value); }
    }
}
