/*
 * Level-up result popup that replays on every enable. It reads curSelectGem and the old level and
 * attribute values from gemMng, shows the old values and the gains, and starts label tweens after
 * a 1 s delay. After 2 s it hides the gain markers. Update sweeps the progress bar once per level
 * gained, up to 20, then fills it to the current Exp fraction and shows the exp label. Close and
 * confirm only deactivate the popup, so the next activation runs FillInfo again.
 */
using UnityEngine;

public class InlayGemUpSucessWnd : MonoBehaviour
{
    public UIButton closeBtn;
    public UIButton confrimBtn;

    public UILabel curGemLv;
    public UILabel addGemLv;
    public GameObject addGemLvObj;

    public UIProgressBar lvSlider;
    public UILabel lvSliderLab;


    public UILabel curFightNameVal;
    public UILabel curFightVal;
    public UILabel addFightVal;
    public GameObject addFightObj;


    /// <summary>
    /// val is the attribute gain and val1 the level gain, both measured against the old values kept
    /// in gemMng.
    /// </summary>
    protected int val;
    protected int val1;
    [Header("升级进度条速度")]
    public float singleProgressDuration = 1.5f;
    protected float startProgressTime = 0.0f;

    /// <summary>
    /// curIndex counts the full sweeps still to play; IsUpdate lets Update animate until the final
    /// fill is reached.
    /// </summary>
    protected int curIndex = 0;
    protected bool IsUpdate;

    void Awake()
    {
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = CloseCurWnd;
        }
        if (confrimBtn != null)
        {
            UIEventListener.Get(confrimBtn.gameObject).onClick = CloseCurWnd;
        }
    }

    void OnEnable()
    {
        FillInfo();
    }

    void FillInfo()
    {
        if (addGemLvObj != null && addFightObj != null)
        {
            addGemLvObj.SetActive(true);
            addFightObj.SetActive(true);
        }

        if (curGemLv != null && addGemLv != null)
        {
            // Example: old LV 3 and new LV 5 give val1 = 2, so the bar sweeps fully twice.
            val1 = GameCenter.gemMng.curSelectGem.LV - GameCenter.gemMng.GetoldLvVal;
            curIndex = val1;

            curGemLv.text = "[b]" + GameCenter.gemMng.GetoldLvVal.ToString();
            addGemLv.text = "[b]" + val1;
            TweenerUILabel.Begin(curGemLv.gameObject, 1f, GameCenter.gemMng.curSelectGem.LV, GameCenter.gemMng.GetoldLvVal).delay = 1f;
            TweenerUILabel.Begin(addGemLv.gameObject, 1f, 0,val1).delay = 1f;
        }
        if (curFightNameVal != null && curFightVal != null && addFightVal != null)
        {
            val = GameCenter.gemMng.curSelectGem.PropertyValue - GameCenter.gemMng.GetoldAttrVal;

            curFightNameVal.text = ConfigMng.Instance.GetAttributeTypeRef(GameCenter.gemMng.curSelectGem.Property).stats + ":";

            curFightVal.text = "[b]" + GameCenter.gemMng.GetoldAttrVal.ToString();

            addFightVal.text = "[b]" + val;

            TweenerUILabel.Begin(curFightVal.gameObject, 1f, GameCenter.gemMng.curSelectGem.PropertyValue, GameCenter.gemMng.GetoldAttrVal).delay = 1f;
            TweenerUILabel.Begin(addFightVal.gameObject, 1f, 0, val).delay = 1f;

        }

        // Calls this class's SetActive method, not GameObject.SetActive, to hide the gain markers
        // after 2 s.
        Invoke("SetActive", 2f);
        startProgressTime = Time.time;
        IsUpdate = true;

    }

    void SetActive()
    {
        if (addGemLvObj != null && addFightObj != null)
        {
            addGemLvObj.SetActive(false);
            addFightObj.SetActive(false);
        }
        // Clears any other pending call to the same method.
        CancelInvoke("SetActive");
    }

    void Update()
    {
        if (lvSlider != null && IsUpdate)
        {
            // Fraction of the current sweep, clamped at 1. Example: 0.75 s into a 1.5 s sweep
            // gives 0.5.
            float pct = Mathf.Min(1, (Time.time - startProgressTime) / singleProgressDuration);

            // Caps the sweeps at 20, so even a large jump finishes within 30 s at the default
            // speed.
            if (curIndex > 20) { curIndex = 20; }
            if (lvSliderLab != null) { lvSliderLab.gameObject.SetActive(false); }
            if (curIndex > 0)
            {
                if (pct >= 1) //一轮结束
                {
                    // At the end of a sweep the timer and the bar restart and one sweep is used
                    // up.
                    startProgressTime = Time.time;
                    lvSlider.value = 0;

                    curIndex--;
                }
                else//过程中
                {
                    lvSlider.value = pct;
                }
            }
            else
            {
                // After the last sweep the bar rises only up to Exp/MaxExp. Example: 30/120 stops
                // it at 0.25 and the label shows "30/120".
                float tempVal = GameCenter.gemMng.curSelectGem.Exp / (1.0f * GameCenter.gemMng.curSelectGem.MaxExp);
                if (pct >= tempVal)//最后阶段
                {
                    lvSlider.value = tempVal;
                    IsUpdate = false;
                    if (lvSliderLab != null)
                    {
                        lvSliderLab.gameObject.SetActive(true);
                        lvSliderLab.text = GameCenter.gemMng.curSelectGem.Exp + "/" + GameCenter.gemMng.curSelectGem.MaxExp;
                    }
                }
                else
                {
                    lvSlider.value = pct;
                }
            }
        }

    }

    void CloseCurWnd(GameObject go)
    {
        this.gameObject.SetActive(false);
    }

}
