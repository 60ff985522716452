/*
 * Shows a window with four reward panels for daily charge, daily spend, cumulative charge and
 * cumulative spend, each opened from its own button. Clicking a button hides the other three
 * buttons and plays that panel's scale and position tweens forward. Clicking again shows the
 * buttons and plays the tweens backward; isReverse flips after every click. Each panel is rebuilt
 * from the curGiftRechargeInfo taken once in Awake, both when its button is clicked and whenever
 * the manager or that info object raises its update event. Red-dot tips on the buttons track
 * whether the manager's four red-point collections are empty.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

#region ChargeGiftWnd 每日充值

public class ChargeGiftWnd : GUIBase
{
    //四个板块
    public UIButton[] buttons = new UIButton[4];
    /// <summary>
    /// Popup i belongs to buttons[i]; styleA to styleD open popups[0] to popups[3] and index the
    /// tween arrays with the same number.
    /// </summary>
    public GameObject[] popups = new GameObject[4];
    /// <summary>
    /// Filled in Start from the popups in order, and a null popup takes no slot, so every later
    /// non-null popup moves down one index.
    /// </summary>
    private TweenScale[] tScale = new TweenScale[4];
    private TweenPosition[] tPosition = new TweenPosition[4];
    /// <summary>
    /// Position tweens of the buttons themselves, one per button in array order; slot 0 is filled
    /// but never played.
    /// </summary>
    private TweenPosition[] tPosition2 = new TweenPosition[4];

    /// <summary>
    /// False before a click means the panel is about to open. ClickMe flips it after each style
    /// call, so it is true while a panel is open.
    /// </summary>
    private bool isReverse;
    /// <summary>
    /// Slot counter used only inside Start: first by the button loop, starting from its initial 0,
    /// then reset for the popup loop.
    /// </summary>
    private int tIdx;

    public GameObject dayChargeTip;
    public GameObject daySpendTip;
    public GameObject allChargeTip;
    public GameObject allSpendTip;

    //每日充值板块
    public UILabel dayChargeActTime;
    public UILabel dayCharge;
    public UIScrollView dayChargeView;
    public UIPanel dayChargePanel;
    public UIGrid dayChargeGrid;
    public ChargeGiftItemUI dayChargePrefab;
    protected Vector3 dayChargePanelLocalPosition;
    /// <summary>
    /// Item views keyed by position in DayRechargeList, reused on later refreshes instead of
    /// instantiated again.
    /// </summary>
    Dictionary<int, ChargeGiftItemUI> dayChargeItems = new Dictionary<int, ChargeGiftItemUI>();
    //每日消费板块
    public UILabel daySpendActTime;
    public UILabel daySpend;
    public UIScrollView daySpendView;
    public UIPanel daySpendPanel;
    public UIGrid daySpendGrid;
    public ChargeGiftItemUI daySpendPrefab;
    protected Vector3 daySpendPanelLocalPosition;
    /// <summary>
    /// Same position-keyed cache for DaySpendList.
    /// </summary>
    Dictionary<int, ChargeGiftItemUI> daySpendItems = new Dictionary<int, ChargeGiftItemUI>();
    //累计充值板块
    public UILabel repeatChargeActTime;
    public UILabel repeatCharge;
    public UIScrollView repeatChargeView;
    public UIPanel repeatChargePanel;
    public UIGrid repeatChargeGrid;
    public ChargeGiftItemUI repeatChargePrefab;
    protected Vector3 repeatChargePanelLocalPosition;
    /// <summary>
    /// Same position-keyed cache for AllRechargeList.
    /// </summary>
    Dictionary<int, ChargeGiftItemUI> allChargeItems = new Dictionary<int, ChargeGiftItemUI>();
    //累计消费板块
    public UILabel repeatSpendActTime;
    public UILabel repearSpend;
    public UIScrollView repearSpendView;
    public UIPanel repearSpendPanel;
    public UIGrid repearSpendGrid;
    public ChargeGiftItemUI repearSpendPrefab;
    protected Vector3 repearSpendPanelLocalPosition;
    /// <summary>
    /// Same position-keyed cache for AllSpendList.
    /// </summary>
    Dictionary<int, ChargeGiftItemUI> allSpendItems = new Dictionary<int, ChargeGiftItemUI>();

    /// <summary>
    /// Taken once in Awake and not fetched again in this class. Every refresh and the date-event
    /// bindings use this same object, and the list methods read it directly.
    /// </summary>
    protected GiftRechargeInfo curGiftRechargeInfo = null;

    protected float panelValue = 0.0f;

    protected int dayChargeNum = 0;
    protected int daySpendNum = 0;
    protected int repeatChargeNum = 0;
    protected int repearSpendNum = 0;

    protected void Awake()
    {
        layer = GUIZLayer.TOPWINDOW;
        mutualExclusion = true;

        dayChargePanelLocalPosition = dayChargePanel.transform.localPosition;
        daySpendPanelLocalPosition = daySpendPanel.transform.localPosition;
        repeatChargePanelLocalPosition = repeatChargePanel.transform.localPosition;
        repearSpendPanelLocalPosition = repearSpendPanel.transform.localPosition;
        curGiftRechargeInfo = GameCenter.rechargeRewardMng.CurGiftRechargeInfo;
    }

    void Start()
    {
        // Every slot of buttons must be assigned. Each button gets the click handler, and its own
        // position tween is stored in tPosition2 at the button's index.
        foreach (UIButton button in buttons)
        {
            UIEventListener.Get(button.gameObject).onClick = ClickMe;
            tPosition2[tIdx++] = button.GetComponent<TweenPosition>();
        }

        // Reset so the popup loop fills tScale and tPosition from slot 0.
        tIdx = 0;
        foreach (GameObject popup in popups)
        {
            if (popup)
            {
                tScale[tIdx] = popup.GetComponent<TweenScale>();
                tPosition[tIdx] = popup.GetComponent<TweenPosition>();
                ++tIdx;
            }
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // Only the tips are refreshed on open. Panel contents are built when a button is clicked
        // or an update event arrives.
        RefGiftRedPoint();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            // Removing before adding keeps each handler subscribed once, even if binding runs
            // twice. Removing a handler that is not subscribed does nothing.
            GameCenter.rechargeRewardMng.OnGiftChargeInfo -= this.DayChargeRefresh;
            GameCenter.rechargeRewardMng.OnGiftChargeInfo -= this.DaySpendRefresh;
            GameCenter.rechargeRewardMng.OnGiftChargeInfo -= this.AllChargeRefresh;
            GameCenter.rechargeRewardMng.OnGiftChargeInfo -= this.AllSpendRefresh;


            // Any manager update refreshes all four panels, not only the one on screen.
            GameCenter.rechargeRewardMng.OnGiftChargeInfo += this.DayChargeRefresh;
            GameCenter.rechargeRewardMng.OnGiftChargeInfo += this.DaySpendRefresh;
            GameCenter.rechargeRewardMng.OnGiftChargeInfo += this.AllChargeRefresh;
            GameCenter.rechargeRewardMng.OnGiftChargeInfo += this.AllSpendRefresh;





            GameCenter.rechargeRewardMng.GMchargeRedPiontEvent -= this.RefGiftRedPoint;
            GameCenter.rechargeRewardMng.GMchargeRedPiontEvent += this.RefGiftRedPoint;

            // The date event is only bound when Awake found an info object; with null, the panels
            // depend on the manager event alone.
            if (curGiftRechargeInfo != null)
            {
                curGiftRechargeInfo.OnGiftRechargeDate += this.DayChargeRefresh;
                curGiftRechargeInfo.OnGiftRechargeDate += this.DaySpendRefresh;
                curGiftRechargeInfo.OnGiftRechargeDate += this.AllChargeRefresh;
                curGiftRechargeInfo.OnGiftRechargeDate += this.AllSpendRefresh;
            }
        }
        else
        {
            // Unbinding mirrors the binding, so after it neither source triggers a refresh.
            GameCenter.rechargeRewardMng.OnGiftChargeInfo -= this.DayChargeRefresh;
            GameCenter.rechargeRewardMng.OnGiftChargeInfo -= this.DaySpendRefresh;
            GameCenter.rechargeRewardMng.OnGiftChargeInfo -= this.AllChargeRefresh;
            GameCenter.rechargeRewardMng.OnGiftChargeInfo -= this.AllSpendRefresh;

            GameCenter.rechargeRewardMng.GMchargeRedPiontEvent -= this.RefGiftRedPoint;
            if (curGiftRechargeInfo != null)
            {
                curGiftRechargeInfo.OnGiftRechargeDate -= this.DayChargeRefresh;
                curGiftRechargeInfo.OnGiftRechargeDate -= this.DaySpendRefresh;
                curGiftRechargeInfo.OnGiftRechargeDate -= this.AllChargeRefresh;
                curGiftRechargeInfo.OnGiftRechargeDate -= this.AllSpendRefresh;
            }
        }

    }

    /// <summary>
    /// A click on buttons[i] runs the i-th style method. isReverse is flipped only after it
    /// returns, so the style method and ResetAllToPlay see the value from before the click. For
    /// example, from the initial false a click on button 2 hides buttons 0, 1 and 3 and opens popup
    /// 2; the next click, now true, shows them again and plays popup 2 backward.
    /// </summary>
    void ClickMe(GameObject go)
    {
        if (go.Equals(buttons[0].gameObject))
        {
            styleA();
        }
        else if (go.Equals(buttons[1].gameObject))
        {
            styleB();
        }
        else if (go.Equals(buttons[2].gameObject))
        {
            styleC();
        }
        else if (go.Equals(buttons[3].gameObject))
        {
            styleD();
        }

        isReverse = !isReverse;
    }

    /// <summary>
    /// Button 0 stays visible. The other buttons are set active only when closing (isReverse true),
    /// so opening hides them.
    /// </summary>
    void styleA()
    {
        // Toggle 1, 2, 3, show 0
        for (int i = 1; i <= 3; ++i)
        {
            buttons[i].gameObject.SetActive(isReverse);
        }

        // The popup is activated in both directions so the reverse tween can run; hiding it
        // afterwards is left to AutoDisable.
        popups[0].SetActive(true);
        ResetAllToPlay(0);
        // Contents are rebuilt on every click, closing included.
        DayChargeRefresh();
    }

    /// <summary>
    /// Same pattern as styleA for button 1 and the daily spend panel.
    /// </summary>
    void styleB()
    {
        // Toggle 0, 2, 3, show 1
        for (int i = 0; i <= 3; ++i)
        {
            if (i != 1)
            {
                buttons[i].gameObject.SetActive(isReverse);
            }
        }

        popups[1].SetActive(true);
        ResetAllToPlay(1);
        DaySpendRefresh();
    }

    /// <summary>
    /// Same pattern for button 2 and the cumulative charge panel.
    /// </summary>
    void styleC()
    {
        // Toggle 0, 1, 3, show 2
        for (int i = 0; i <= 3; ++i)
        {
            if (i != 2)
            {
                buttons[i].gameObject.SetActive(isReverse);
            }
        }

        popups[2].SetActive(true);
        ResetAllToPlay(2);
        AllChargeRefresh();
    }

    /// <summary>
    /// Same pattern for button 3 and the cumulative spend panel.
    /// </summary>
    void styleD()
    {
        // Toggle 0, 1, 2, show 3
        for (int i = 0; i <= 3; ++i)
        {
            if (i != 3)
            {
                buttons[i].gameObject.SetActive(isReverse);
            }
        }

        popups[3].SetActive(true);
        ResetAllToPlay(3);
        AllSpendRefresh();
    }

    /// <summary>
    /// Opening (isReverse false) plays the popup tweens forward over 0.75 s, and closing plays them
    /// backward over 0.33 s. Durations are set before Play so each run uses the speed of its
    /// direction.
    /// </summary>
    void ResetAllToPlay(int idx)
    {
        if (!isReverse)
        {
            tScale[idx].duration = 0.75f;
            tPosition[idx].duration = 0.75f;
        }
        else
        {
            tScale[idx].duration = 0.33f;
            tPosition[idx].duration = 0.33f;
        }

        tScale[idx].Play(!isReverse);
        tPosition[idx].Play(!isReverse);

        // Buttons 1 to 3 also play their own position tween in the same direction as the popup;
        // button 0 does not move.
        if (idx != 0)
        {
            tPosition2[idx].Play(!isReverse);
        }
    }

    /// <summary>
    /// Hides go only while isReverse is false, which holds after a closing click has flipped it
    /// back. After an opening click, go stays shown.
    /// </summary>
    public void AutoDisable(GameObject go)
    {
        if (!isReverse)
        {
            go.SetActive(false);
        }
    }


    //=====================================================每日充值
    private void DayChargeRefresh()
    {
        // Shared by the click path and both update events.
        DayChargeList();
        SetDayChargePaneloffset();
    }
    void DayChargeList()
    {
        // With HasStart zero nothing is touched, so labels and items keep what the last active
        // refresh wrote.
        if (curGiftRechargeInfo.HasStart != 0)
        {
            dayChargeActTime.text = curGiftRechargeInfo.StartTime + " ~ " + curGiftRechargeInfo.EndTime;
            // Shows the total followed by the fixed text "/diam". The same total is also passed to
            // every item's DayChargeSetData.
            dayCharge.text = curGiftRechargeInfo.DayRecharge + "/diam";
            //======================================初始化UI(每日充值)
            for (int i = 0; i < curGiftRechargeInfo.DayRechargeList.Count; i++)
            {
                // Items are keyed by list position. A list of 3 after a list of 5 updates keys 0
                // to 2 and leaves keys 3 and 4 with their old data and visibility.
                if (!dayChargeItems.ContainsKey(i))
                {
                    ChargeGiftItemUI newChargeGiftItemUI = DayChargeCreateNew(curGiftRechargeInfo.DayRechargeList[i], dayChargeGrid.transform);
                    newChargeGiftItemUI.DayChargeSetData(curGiftRechargeInfo.DayRechargeList[i], curGiftRechargeInfo.DayRecharge);
                    dayChargeItems.Add(i, newChargeGiftItemUI);
                }
                else
                {
                    dayChargeItems[i].DayChargeSetData(curGiftRechargeInfo.DayRechargeList[i], curGiftRechargeInfo.DayRecharge);
                    // Existing items are set active again; new ones are already active from
                    // DayChargeCreateNew.
                    dayChargeItems[i].gameObject.SetActive(true);
                }
            }

            if (dayChargeGrid != null)
            {
                // Lays out the grid children again after the set may have grown.
                dayChargeGrid.Reposition();
            }
        }
    }

    private void SetDayChargePaneloffset()
    {
    }
    //=====================================================每日消费
    private void DaySpendRefresh()
    {
        DaySpendList();
        SetDaySpendPaneloffset();
    }
    void DaySpendList()
    {
        // Same steps as DayChargeList, using DaySpendList and DaySpend.
        if (curGiftRechargeInfo.HasStart != 0)
        {
            daySpendActTime.text = curGiftRechargeInfo.StartTime + " ~ " + curGiftRechargeInfo.EndTime;
            daySpend.text = curGiftRechargeInfo.DaySpend + "/diam";
            //======================================初始化UI(每日消费)
            for (int i = 0; i < curGiftRechargeInfo.DaySpendList.Count; i++)
            {
                if (!daySpendItems.ContainsKey(i))
                {
                    ChargeGiftItemUI newChargeGiftItemUI = DaySpendCreateNew(curGiftRechargeInfo.DaySpendList[i], daySpendGrid.transform);
                    newChargeGiftItemUI.DaySpendSetData(curGiftRechargeInfo.DaySpendList[i], curGiftRechargeInfo.DaySpend);
                    daySpendItems.Add(i, newChargeGiftItemUI);
                }
                else
                {
                    daySpendItems[i].DaySpendSetData(curGiftRechargeInfo.DaySpendList[i], curGiftRechargeInfo.DaySpend);
                    daySpendItems[i].gameObject.SetActive(true);
                }
            }

            if (daySpendGrid != null)
            {
                daySpendGrid.Reposition();
            }
        }
    }

    private void SetDaySpendPaneloffset()
    {
    }
    //=====================================================累計充值
    private void AllChargeRefresh()
    {
        AllChargeList();
        SetAllChargePaneloffset();
    }
    void AllChargeList()
    {
        // Same steps as DayChargeList, using AllRechargeList and AllRecharge.
        if (curGiftRechargeInfo.HasStart != 0)
        {
            repeatChargeActTime.text = curGiftRechargeInfo.StartTime + " ~ " + curGiftRechargeInfo.EndTime;
            repeatCharge.text = curGiftRechargeInfo.AllRecharge + "/diam";
            //======================================初始化UI(累計充值)
            for (int i = 0; i < curGiftRechargeInfo.AllRechargeList.Count; i++)
            {
                if (!allChargeItems.ContainsKey(i))
                {
                    ChargeGiftItemUI newChargeGiftItemUI = AllChargeCreateNew(curGiftRechargeInfo.AllRechargeList[i], repeatChargeGrid.transform);
                    newChargeGiftItemUI.AllChargeSetData(curGiftRechargeInfo.AllRechargeList[i], curGiftRechargeInfo.AllRecharge);
                    allChargeItems.Add(i, newChargeGiftItemUI);
                }
                else
                {
                    allChargeItems[i].AllChargeSetData(curGiftRechargeInfo.AllRechargeList[i], curGiftRechargeInfo.AllRecharge);
                    allChargeItems[i].gameObject.SetActive(true);
                }
            }

            if (repeatChargeGrid != null)
            {
                repeatChargeGrid.Reposition();
            }
        }
    }
    void SetAllChargePaneloffset()
    {
    }
    //=====================================================累計消费
    private void AllSpendRefresh()
    {
        AllSpendList();
        SetAllSpendPaneloffset();
    }
    void AllSpendList()
    {
        // Same steps as DayChargeList, using AllSpendList and AllSpend.
        if (curGiftRechargeInfo.HasStart != 0)
        {
            repeatSpendActTime.text = curGiftRechargeInfo.StartTime + " ~ " + curGiftRechargeInfo.EndTime;
            repearSpend.text = curGiftRechargeInfo.AllSpend + "/diam";
            //======================================初始化UI(累计消费)
            for (int i = 0; i < curGiftRechargeInfo.AllSpendList.Count; i++)
            {
                if (!allSpendItems.ContainsKey(i))
                {
                    ChargeGiftItemUI newChargeGiftItemUI = AllSpendCreateNew(curGiftRechargeInfo.AllSpendList[i], repearSpendGrid.transform);
                    newChargeGiftItemUI.AllSpendSetData(curGiftRechargeInfo.AllSpendList[i], curGiftRechargeInfo.AllSpend);
                    allSpendItems.Add(i, newChargeGiftItemUI);
                }
                else
                {
                    allSpendItems[i].AllSpendSetData(curGiftRechargeInfo.AllSpendList[i], curGiftRechargeInfo.AllSpend);
                    allSpendItems[i].gameObject.SetActive(true);
                }
            }
            if (repearSpendGrid != null)
            {
                repearSpendGrid.Reposition();
            }
        }
    }
    private void SetAllSpendPaneloffset()
    {
    }

    /// <summary>
    /// Instantiates the prefab under _parent, then resets local position to zero and scale to one,
    /// because setting transform.parent keeps the world transform. _info is not read; the caller
    /// fills the data afterwards.
    /// </summary>
    public ChargeGiftItemUI DayChargeCreateNew(gift_des _info, Transform _parent)
    {
        ChargeGiftItemUI singleGiftItemUI = (ChargeGiftItemUI)UnityEngine.Object.Instantiate(dayChargePrefab);
        singleGiftItemUI.transform.parent = _parent;
        singleGiftItemUI.transform.localPosition = Vector3.zero;
        singleGiftItemUI.transform.localScale = Vector3.one;
        singleGiftItemUI.gameObject.SetActive(true);
        return singleGiftItemUI;
    }
    /// <summary>
    /// Same as DayChargeCreateNew, using daySpendPrefab.
    /// </summary>
    public ChargeGiftItemUI DaySpendCreateNew(gift_des _info, Transform _parent)
    {
        ChargeGiftItemUI singleGiftItemUI = (ChargeGiftItemUI)UnityEngine.Object.Instantiate(daySpendPrefab);
        singleGiftItemUI.transform.parent = _parent;
        singleGiftItemUI.transform.localPosition = Vector3.zero;
        singleGiftItemUI.transform.localScale = Vector3.one;
        singleGiftItemUI.gameObject.SetActive(true);
        return singleGiftItemUI;
    }
    /// <summary>
    /// Same as DayChargeCreateNew, using repeatChargePrefab.
    /// </summary>
    public ChargeGiftItemUI AllChargeCreateNew(gift_des _info, Transform _parent)
    {
        ChargeGiftItemUI singleGiftItemUI = (ChargeGiftItemUI)UnityEngine.Object.Instantiate(repeatChargePrefab);
        singleGiftItemUI.transform.parent = _parent;
        singleGiftItemUI.transform.localPosition = Vector3.zero;
        singleGiftItemUI.transform.localScale = Vector3.one;
        singleGiftItemUI.gameObject.SetActive(true);
        return singleGiftItemUI;
    }
    /// <summary>
    /// Same as DayChargeCreateNew, using repearSpendPrefab.
    /// </summary>
    public ChargeGiftItemUI AllSpendCreateNew(gift_des _info, Transform _parent)
    {
        ChargeGiftItemUI singleGiftItemUI = (ChargeGiftItemUI)UnityEngine.Object.Instantiate(repearSpendPrefab);
        singleGiftItemUI.transform.parent = _parent;
        singleGiftItemUI.transform.localPosition = Vector3.zero;
        singleGiftItemUI.transform.localScale = Vector3.one;
        singleGiftItemUI.gameObject.SetActive(true);
        return singleGiftItemUI;
    }


    /// <summary>
    /// Each tip is shown exactly when its manager red-point collection has at least one entry. Runs
    /// on open and on the manager's red-point event.
    /// </summary>
    private void RefGiftRedPoint()
    {
        if (GameCenter.rechargeRewardMng.DayChargeRedPoint.Count != 0)
        {
            dayChargeTip.SetActive(true);
        }
        else
        {
            dayChargeTip.SetActive(false);
        }

        if (GameCenter.rechargeRewardMng.DaySpendRedPoint.Count != 0)
        {
            daySpendTip.SetActive(true);
        }
        else
        {
            daySpendTip.SetActive(false);
        }

        if (GameCenter.rechargeRewardMng.AllChargeRedPoint.Count != 0)
        {
            allChargeTip.SetActive(true);
        }
        else
        {
            allChargeTip.SetActive(false);
        }

        if (GameCenter.rechargeRewardMng.AllSpendRedPoint.Count != 0)
        {
            allSpendTip.SetActive(true);
        }
        else
        {
            allSpendTip.SetActive(false);
        }
    }
}
#endregion
