/*
 * Main goblin treasure window. It shows the draw counter, the player's rank and the countdown,
 * plus the rank list, the rank rewards and a scrolling draw history. It also exposes single and
 * ten-draw buttons and toggles into sub windows. OnOpen asks the server for the treasure info and
 * the history. HandEvent routes the manager's two events to Refrsh and RefrshHistory, which
 * rebuild pooled views from the manager's current data. Draw buttons are disabled on press and
 * re-enabled by a delayed ActiveEnable call.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class GoblinTreasuryWnd : GUIBase
{
    /// <summary>
    /// Toggles checked by OpenSuWnd; the first opens the store sub window and the second the
    /// integral rank one.
    /// </summary>
    public UIToggle[] toggleCollection = new UIToggle[2];

    public UIButton closeBtn;
    public UIButton helpBtn;
    public GameObject helpPanel;
    public UIButton closeHelpBtn;
    protected List<RankInfoItem> rankInfoCollection = new List<RankInfoItem>();
    protected List<RankRewardItem> rankRewardCollection = new List<RankRewardItem>();
    /// <summary>
    /// Pooled history labels created by CreateNew under labPoint.
    /// </summary>
    protected List<UILabel> historyInfoCollection = new List<UILabel>();
    public UIScrollView luckyDrawScroll;
    public UIGrid labPoint;


    public GameObject singleDrawprefab;
    public UISlider prograBar;
    public UILabel acitveLuckyNumLab;
    public UILabel myRankLab;
    public GameObject unRankObj;
    public UILabel onceLuckyCostLab;
    public UILabel onceLuckRewardLab;
    public UIButton onceBtn;
    public UILabel tenLuckyCostLab;
    public UILabel tenLuckRewardLab;
    public UIButton tenBtn;

    public UITimer activityTime;
    public UILabel des;
    public UIGrid rankInfoPoint;
    public RankInfoItem singleRankInfoPrefab;
    public UIGrid rankRewardPoint;
    public RankRewardItem rankRewardPrefab;
    protected List<st.net.NetBase.treasure_ranking_des> rankinfolist;
    protected List<st.net.NetBase.treasure_rank_reward_des> rankrewardlist;
    protected SingleGoblinTreasureInfo curGoblinTreasureInfo;




    void Awake()
    {
        // Marks this window as mutually exclusive for the GUIBase handling.
        mutualExclusion = true;
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = CloseWnd;
        }
        if (helpBtn != null)
        {
            UIEventListener.Get(helpBtn.gameObject).onClick = OpenHelpWnd;
        }
        if (closeHelpBtn != null)
        {
            UIEventListener.Get(closeHelpBtn.gameObject).onClick = delegate(GameObject a) { helpPanel.SetActive(false); };
        }


        for (int i = 0; i < toggleCollection.Length; i++)
        {
            // Every toggle shares one handler, which decides by which toggle is currently on.
            UIEventListener.Get(toggleCollection[i].gameObject).onClick = OpenSuWnd;
        }

        if (onceBtn != null)
        {
            UIEventListener.Get(onceBtn.gameObject).onClick = OnceTimesOpen;
        }

        if (tenBtn != null)
        {
            UIEventListener.Get(tenBtn.gameObject).onClick = TenTimesOpen;
        }
    }

    

    protected override void OnOpen()
    {
        base.OnOpen();
        GameCenter.goblinTreasureMng.C2S_AskRequestGoblinTreasureInfo();
        GameCenter.goblinTreasureMng.C2S_AskHistoryRecordInfo();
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
            GameCenter.goblinTreasureMng.OnGoblinTreasureEvent += Refrsh;
            GameCenter.goblinTreasureMng.OnGoblinTreasureHistoryEvent += RefrshHistory;
        }
        else
        {
            GameCenter.goblinTreasureMng.OnGoblinTreasureEvent -= Refrsh;
            GameCenter.goblinTreasureMng.OnGoblinTreasureHistoryEvent -= RefrshHistory;
        }
    }

    //关闭界面
    void CloseWnd(GameObject obj)
    {
        
        TryClose();
    }

    //打开帮助
    void OpenHelpWnd(GameObject obj)
    {
        if (helpPanel != null)
        {
            helpPanel.SetActive(true);
        }
        else
        {
            Debug.LogError("帮助面板预制不存在");
        }
    }

    //单次幸运大抽
    void OnceTimesOpen(GameObject obj)
    {
        // The button stays disabled until ActiveEnable runs one second later, which blocks
        // repeated requests in between.
        onceBtn.GetComponent<UIButton>().isEnabled = false;
        GameCenter.goblinTreasureMng.C2S_AskRequestOpenTreasure(1);
        // Invoke looks the method up by its string name, so renaming ActiveEnable breaks the
        // re-enable.
        Invoke("ActiveEnable", 1);
    }

    //十次幸运大抽
    void TenTimesOpen(GameObject obj)
    {
        tenBtn.GetComponent<UIButton>().isEnabled = false;
        // Passes 2 where the single draw passes 1.
        GameCenter.goblinTreasureMng.C2S_AskRequestOpenTreasure(2);
        Invoke("ActiveEnable", 1);
    }

    private void ActiveEnable()
    {
        // Both buttons are re-enabled together, and only when both references exist.
        if (onceBtn!= null &&tenBtn != null)
        {
            onceBtn.GetComponent<UIButton>().isEnabled = true;
            tenBtn.GetComponent<UIButton>().isEnabled = true;
        }
        // Clears every other pending ActiveEnable call. If the single draw is pressed at 0 s and
        // the ten draw at 0.5 s, both buttons return at 1 s and the second scheduled call is
        // dropped.
        CancelInvoke("ActiveEnable");
    }

    void OpenSuWnd(GameObject obj)
    {
        // Does nothing unless exactly two toggles are configured; with neither toggle on, no sub
        // window is switched.
        if (toggleCollection.Length == 2)
        {
            if (toggleCollection[0].value)
            {
                SwitchToSubWnd(SubGUIType.GOBLINSTORE);
            }
            else if (toggleCollection[1].value)
            {
                SwitchToSubWnd(SubGUIType.INTEGRALRANK);
            }
        }
    }



    void Refrsh()
    {
        curGoblinTreasureInfo = GameCenter.goblinTreasureMng.CurSingleGoblinTreasureInfo;

        if (curGoblinTreasureInfo == null)
        {
            Debug.LogError("数据不对哦  找阿宝！！！！"); return;
        }
        // These two lines read the info only after the null check above.
        rankrewardlist = curGoblinTreasureInfo.RankRewardCollection;
        rankinfolist = curGoblinTreasureInfo.RankInfoCollection;

        if (acitveLuckyNumLab != null)
        {
            acitveLuckyNumLab.text = curGoblinTreasureInfo.MyTimes.ToString();
        }

        if(des != null)
        {
            des.text = curGoblinTreasureInfo.Des;
        }

        if(myRankLab != null && unRankObj != null)
        {
            // A rank above 0 shows the number; 0 or below shows the unranked object instead.
            myRankLab.gameObject.SetActive(curGoblinTreasureInfo.MyRank > 0);
            unRankObj.SetActive(curGoblinTreasureInfo.MyRank <= 0);
            myRankLab.text = curGoblinTreasureInfo.MyRank.ToString();
        }

        if (onceLuckyCostLab != null && onceLuckRewardLab != null)
        {
            onceLuckyCostLab.text = "[b]" + curGoblinTreasureInfo.OneTimesCost;
            onceLuckRewardLab.text =  "[b]" + curGoblinTreasureInfo.OneTimesItem.StackCurCount;
        }

        if (tenLuckyCostLab != null && tenLuckRewardLab != null)
        {
            tenLuckyCostLab.text = "[b]" + curGoblinTreasureInfo.TenTimesCost;
            tenLuckRewardLab.text = "[b]" + curGoblinTreasureInfo.TenTimesItem.StackCurCount;
        }
        if(activityTime != null)
        {
            activityTime.gameObject.SetActive(false);
            // Time left is HasEnd minus the player's current time, e.g. 1000 and 940 give 60,
            // which starts the timer at 60. With 0 or less the timer stays hidden.
            int del = curGoblinTreasureInfo.HasEnd - GameCenter.mainPlayerMng.CurTime;
            if (del > 0)
            {
                activityTime.gameObject.SetActive(true);
                activityTime.StartIntervalTimer(del);
                //set time out event
                activityTime.onTimeOut = delegate(GameObject x)
                {
                    activityTime.gameObject.SetActive(false);
                    
                };
            }
        }
        RefreshInfo();
    }

    /// <summary>
    /// Reuses pooled rank rows and reward rows by index after hiding them all. Surplus views from a
    /// longer earlier list stay hidden, and new ones are created only beyond the pool's length.
    /// Both lists come from the info read in Refrsh, so this must run after Refrsh has set them.
    /// </summary>
    void RefreshInfo()
    {
        HideAll();
        for (int i = 0; i < rankinfolist.Count; i++)
        {
            if (rankInfoCollection.Count <= i)
            {
                var wnd = singleRankInfoPrefab.CreateNewRankInfoItem(rankInfoPoint.transform);
                wnd.SetData(rankinfolist[i]);
                rankInfoCollection.Add(wnd);
            }
            else
            {
                rankInfoCollection[i].gameObject.SetActive(true);
                rankInfoCollection[i].SetData(rankinfolist[i]);
            }
        }

        for (int i = 0; i < rankrewardlist.Count;i++ )
        {
            if (rankRewardCollection.Count <= i)
            {
                var wnd = CreateNewRankRewardItem();
                wnd.SetData(rankrewardlist[i]);
                rankRewardCollection.Add(wnd);
            }
            else
            {
                rankRewardCollection[i].gameObject.SetActive(true);
                rankRewardCollection[i].SetData(rankrewardlist[i]);
            }
        }
        // Both grids are repositioned only when both are present.
        if (rankInfoPoint != null && rankRewardPoint != null)
        {
            rankInfoPoint.Reposition();
            rankRewardPoint.Reposition();
        }
    }

    //隐藏信息点
    private void HideAll()
    {
        for (int i = 0; i < rankInfoCollection.Count; i++)
        {
            rankInfoCollection[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < rankRewardCollection.Count; i++)
        {
            rankRewardCollection[i].gameObject.SetActive(false);
        }
        
    }

    /// <summary>
    /// Clones the reward prefab under rankRewardPoint at zero local position and unit scale.
    /// </summary>
    public RankRewardItem CreateNewRankRewardItem()
    {
        GameObject preObj = GameObject.Instantiate(rankRewardPrefab.gameObject) as GameObject;
        preObj.transform.parent = rankRewardPoint.transform;
        preObj.transform.localPosition = Vector3.zero;
        preObj.transform.localScale = Vector3.one;
        preObj.SetActive(true);
        return preObj.GetComponent<RankRewardItem>();
    }

    private void RefrshHistory()
    {
        for (int i = 0; i < historyInfoCollection.Count; i++)
        {
            historyInfoCollection[i].gameObject.SetActive(false);
        }

        List<st.net.NetBase.treasure_record_des> lists = new List<st.net.NetBase.treasure_record_des>();
        // The list used below is the manager's HistoryInfoList; the freshly created list above is
        // replaced at once.
        lists = GameCenter.goblinTreasureMng.HistoryInfoList;

        for (int i = 0; i < lists.Count; i++)
        {
            // Builds a preview only to read the item's colour tag and name for the line.
            EquipmentInfo itemEquipmentInfo = new EquipmentInfo((int)lists[i].item, EquipmentBelongTo.PREVIEW);
            if (historyInfoCollection.Count <= i)
            {
                var labhistory = CreateNew();
                // Each line joins the player's name, the text from replace config 271, and the
                // coloured item name.
                labhistory.text = (lists[i].name) + ConfigMng.Instance.GetTextReplaceConfigRef(271).textReplace + itemEquipmentInfo.ItemStrColor + itemEquipmentInfo.ItemName;
                historyInfoCollection.Add(labhistory);
            }
            else
            {
                historyInfoCollection[i].gameObject.SetActive(true);
                historyInfoCollection[i].text = (lists[i].name) + ConfigMng.Instance.GetTextReplaceConfigRef(271).textReplace + itemEquipmentInfo.ItemStrColor + itemEquipmentInfo.ItemName;
            }
        }

        if (labPoint != null)
        {
            labPoint.Reposition();
        }

        if (luckyDrawScroll != null)
        {
            // Sets the scroll view's drag amount to 0.01 on both axes without updating the scroll
            // bars.
            luckyDrawScroll.SetDragAmount(0.01f, 0.01f, false);
        }
        if (prograBar != null)
        {
            prograBar.value = 1f;
        }
    }

    /// <summary>
    /// Clones singleDrawprefab under labPoint and returns its UILabel, which RefrshHistory adds to
    /// the history pool.
    /// </summary>
    public UILabel CreateNew()
    {
        var insObj = GameObject.Instantiate(singleDrawprefab) as GameObject;
        insObj.transform.parent = labPoint.transform;
        insObj.transform.localPosition = Vector3.zero;
        insObj.transform.localScale = Vector3.one;
        insObj.SetActive(true);
        return insObj.GetComponent<UILabel>();
    }
}
