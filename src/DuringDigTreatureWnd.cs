/*
 * Runs a timed treasure-dig countdown window. Dig hides the dig button, shows the slider at full
 * and starts the clock. Update then drains the slider from 1 to 0 over maxTime seconds; once
 * elapsed time passes maxTime, it asks the server for the treasure reward and closes the window.
 * While the window is enabled, a hit on the main player closes it and abandons the countdown.
 */
using UnityEngine;

public class DuringDigTreatureWnd : GUIBase
{
    public UISlider slider;                              //倒计时进度
    public UILabel timer;                                //倒计时
    public GameObject CloseObj;                          //关闭按钮
    public GameObject digObj;                            //寻宝按钮
    public float maxTime;
    protected float startTime;
    /// <summary>
    /// True while a countdown runs. Update does nothing otherwise.
    /// </summary>
    protected bool skipFlag;

    void Awake()
    {
        mutualExclusion = true;
        layer = GUIZLayer.NORMALWINDOW;
        UIEventListener.Get(CloseObj).onClick = CloseWnd;
    }

    public void Dig(GameObject _obj)
    {
        Refresh();
    }
   
    void Update()
    {
        if (skipFlag)
        {
            float timeCount = Time.time - startTime;
            // For example, maxTime 5 with 2 s elapsed gives slider 0.6 and timer "3.0". Lerp
            // clamps, so the slider stays at 0 once time runs out.
            slider.value = Mathf.Lerp(1, 0, timeCount / maxTime);
            timer.text = (maxTime * slider.value).ToString("0.0");
            if (timeCount > maxTime)
            {
                // Cleared before the request so the reward is asked for only once.
                skipFlag = false;
                timer.text = "0";
                GameCenter.searchTreasureMng.C2S_AskSearchTreasureReward();
                CloseWnd(this.gameObject);
            }
        }
    }

    void OnEnable()
    {
        GameCenter.abilityMng.OnMainPlayerBeHit += BeHitCloseWnd;
    }

    void OnDisable()
    {
        GameCenter.abilityMng.OnMainPlayerBeHit -= BeHitCloseWnd;
    }

    void Refresh()
    {
        digObj.SetActive(false);
        slider.gameObject.SetActive(true);
        slider.value = 1;
        startTime = Time.time;
        skipFlag = true;
    }

    protected void BeHitCloseWnd(SmartActor _fromUser)
    {
        CloseWnd(this.gameObject);
    }

    void CloseWnd(GameObject _obj)
    {

        GameCenter.uIMng.SwitchToUI(GUIType.NONE, GUIType.NONE);
    }
}
