/*
 * Shows the server-wide recharge event as a reward panel and a ranking panel, switched by two
 * toggles. Both panels are filled from GameCenter.goblinTreasureMng.CurAllChargeInfo. Opening the
 * window, or an OnAllChargeEvent, runs RefreshRankPane, which first refreshes the labels,
 * countdown and reward rows through RefreshRewardPane and then rebuilds the rank rows. Both row
 * lists are pools kept across refreshes: rows are reused by index, created only when the data has
 * more entries than the pool, and surplus rows are hidden.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

// 全服充值
public class AllChargeWnd : SubWnd
{
    public UILabel desLab;
    public UITimer activeTimeLab;
    public GameObject activeFinishedLab;
    public UILabel mySelfLab;
    public UILabel rankLab;

    public UIButton rechargeBtn;

    public GameObject leftObj;
    public GameObject rightObj;

    public UIGrid leftPoint;
    public UIGrid rightPoint;

    public SingleRewardItem leftPrefab;
    public SingleRankItem rightPrefab;

    /// <summary>
    /// Awake dereferences every slot, so each element must be assigned. ToggOnClick acts only when
    /// the array holds exactly two toggles.
    /// </summary>
    public UIToggle[] togColl = new UIToggle[2];

    protected List<st.net.NetBase.global_rewards_info> itemColl = new List<st.net.NetBase.global_rewards_info>();
    protected List<st.net.NetBase.recharge_global_rank_list> rankColl = new List<st.net.NetBase.recharge_global_rank_list>();

    /// <summary>
    /// 全服奖励面板
    /// </summary>
    protected List<SingleRewardItem> leftColl = new List<SingleRewardItem>();
    /// <summary>
    /// 充值排行
    /// </summary>
    protected List<SingleRankItem> rightColl = new List<SingleRankItem>();

	void Awake () 
    {
        // Assigning with = replaces any earlier onClick on the button.
        if (rechargeBtn != null)
            UIEventListener.Get(rechargeBtn.gameObject).onClick = OnClickRecharge;

        for (int i = 0; i < togColl.Length; i++ )
        {
            // Appended with +=, so other click listeners on the toggle objects keep running
            // alongside ToggOnClick.
            UIEventListener.Get(togColl[i].gameObject).onClick += ToggOnClick;            
        }
	}

    protected override void OnOpen()
    {
        base.OnOpen();

        RefreshRankPane();

        // Sends OnClick to the first toggle's object as if the player had clicked it, so the first
        // tab is selected on every open. DontRequireReceiver avoids an error if no component
        // handles the message.
        if (togColl.Length > 0)
            togColl[0].SendMessage("OnClick", togColl[0].gameObject, SendMessageOptions.DontRequireReceiver);
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        // The same RefreshRankPane delegate is added on bind and removed on unbind, so the window
        // stops refreshing once unbound.
        if (_bind == true)
        {
           GameCenter.goblinTreasureMng.OnAllChargeEvent += RefreshRankPane;
        }
        else
        {
            GameCenter.goblinTreasureMng.OnAllChargeEvent -= RefreshRankPane;
        }
    }

    protected void OnClickRecharge(GameObject go)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP, SubGUIType.RECHARGE, GUIType.NONE);
    }

    protected void ToggOnClick(GameObject go)
    {
        // The toggles are checked in order, so if both report true the ranking panel wins. If
        // neither does, the panels stay as they were.
        if (togColl.Length == 2)
        {
            if (togColl[0].value)
            {
                leftObj.SetActive(true);
                rightObj.SetActive(false);
            }
            if (togColl[1].value)
            {
                rightObj.SetActive(true);
                leftObj.SetActive(false);
            }
        }
    }

    protected void RefreshRewardPane()
    {
        if (desLab != null)
        {
            desLab.text = GameCenter.goblinTreasureMng.CurAllChargeInfo.Des;
        }
        if (mySelfLab != null)
        {
            mySelfLab.text = GameCenter.goblinTreasureMng.CurAllChargeInfo.MySelfRechargeNum.ToString();
        }
        if (rankLab != null)
        {
            rankLab.text = GameCenter.goblinTreasureMng.CurAllChargeInfo.MySelfRank.ToString();
        }
        // Both countdown objects must exist, otherwise the countdown is left untouched.
        if (activeTimeLab != null && activeFinishedLab != null)
        {
            activeTimeLab.gameObject.SetActive(false);
            activeFinishedLab.SetActive(false);
            // The remainder is in the units of HasEnd and CurTime. For example, HasEnd 1000 and
            // CurTime 940 give 60, so the timer runs for 60 and then swaps to the finished label.
            // A remainder of 0 or less shows the finished label at once.
            int remainder = GameCenter.goblinTreasureMng.CurAllChargeInfo.HasEnd - GameCenter.mainPlayerMng.CurTime;
            if (remainder > 0)
            {
                activeTimeLab.gameObject.SetActive(true);
                activeTimeLab.StartIntervalTimer(remainder);
                // Assigned with =, so a later refresh replaces this callback instead of adding a
                // second one.
                activeTimeLab.onTimeOut = (x => 
                { 
                    activeTimeLab.gameObject.SetActive(false); 
                    activeFinishedLab.SetActive(true); 
                });
            }
            else
            {
                activeTimeLab.gameObject.SetActive(false);
                activeFinishedLab.SetActive(true);
            }
        }
        //左面板
        itemColl = GameCenter.goblinTreasureMng.CurAllChargeInfo.RewardList;
        // Every pooled row is hidden first, then one row per reward is shown and filled. For
        // example, a pool of 3 with 5 rewards creates 2 rows, and a later list of 2 rewards leaves
        // 3 rows hidden.
        if (leftPoint != null)
        {
            for (int i = 0; i < leftColl.Count; i++)
            {
                leftColl[i].gameObject.SetActive(false);
            }            
            for (int i = 0; i < itemColl.Count; i++)
            {
                if (leftColl.Count <= i)
                {
                    SingleRewardItem go = leftPrefab.CreateNew(leftPoint.transform);
                    leftColl.Add(go);
                }
                leftColl[i].gameObject.SetActive(true);
                leftColl[i].SetData(itemColl[i]);                
            }
            // Re-lays out the grid after rows were shown, hidden or added.
            leftPoint.Reposition();
        }
    }

    protected void RefreshRankPane()
    {
        // Runs the reward pane first, so one OnAllChargeEvent refreshes both panels.
        RefreshRewardPane();
        rankColl = GameCenter.goblinTreasureMng.CurAllChargeInfo.RankList;
        if (rightPoint != null)
        {
            for (int i = 0; i < rightColl.Count; i++)
            {
                rightColl[i].gameObject.SetActive(false);
            }
            // Uses the same pooling as the reward rows: new rank rows are created only past the
            // pool's length, and surplus rows stay hidden.
            for (int i = 0; i < rankColl.Count; i++)
            {
                if (rightColl.Count <= i)
                {
                    SingleRankItem go = rightPrefab.CreateNew(rightPoint.transform);
                    rightColl.Add(go);
                }                
                rightColl[i].gameObject.SetActive(true);
                rightColl[i].SetData(rankColl[i]);
            }
            rightPoint.Reposition();
        }
    }
}
