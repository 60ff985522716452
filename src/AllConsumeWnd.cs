/*
 * Shows the server-wide consumption event as a reward panel and a ranking panel, switched by two
 * toggles. Both panels are filled from GameCenter.goblinTreasureMng.CurAllConsumeIInfo.
 * RefreshRankPane runs on open and on each OnAllConsumeEvent. It first updates the description,
 * own amount, own rank, countdown and reward rows, then the consumption ranking rows. Row objects
 * are pooled by index across refreshes, and the button still switches to the CHARGEVIP window with
 * the RECHARGE sub type.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

//全服消费
public class AllConsumeWnd : SubWnd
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
    /// Each slot must be assigned because Awake dereferences all of them. Panel switching happens
    /// only with exactly two toggles.
    /// </summary>
    public UIToggle[] togColl = new UIToggle[2];

    protected List<st.net.NetBase.global_rewards_info> itemColl = new List<st.net.NetBase.global_rewards_info>();
    protected List<st.net.NetBase.consume_global_rank_list> rankColl = new List<st.net.NetBase.consume_global_rank_list>();

    /// <summary>
    /// 全服奖励面板
    /// </summary>
    protected List<SingleRewardItem> leftColl = new List<SingleRewardItem>();
    /// <summary>
    /// 消费排行
    /// </summary>
    protected List<SingleRankItem> rightColl = new List<SingleRankItem>();

	void Awake () 
    {
        // The button's onClick is replaced, while the toggle handlers below are added with += next
        // to any existing listeners.
        if (rechargeBtn != null)
            UIEventListener.Get(rechargeBtn.gameObject).onClick = OnClickRecharge;

        for (int i = 0; i < togColl.Length; i++ )
        {
            UIEventListener.Get(togColl[i].gameObject).onClick += ToggOnClick;            
        }
	}

    protected override void OnOpen()
    {
        base.OnOpen();

        RefreshRankPane();

        // Simulates a click on the first toggle so the first tab is active after every open. No
        // error is raised if nothing on that object receives OnClick.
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
        // Binding and unbinding use the same delegate, so the subscription is removed cleanly.
        if (_bind == true)
        {
            GameCenter.goblinTreasureMng.OnAllConsumeEvent += RefreshRankPane;
        }
        else
        {
            GameCenter.goblinTreasureMng.OnAllConsumeEvent -= RefreshRankPane;
        }
    }

    protected void OnClickRecharge(GameObject go)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP, SubGUIType.RECHARGE, GUIType.NONE);
    }

    protected void ToggOnClick(GameObject go)
    {
        // The checks are sequential: if both toggles are on, the second one decides; if neither is
        // on, nothing changes.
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
            desLab.text = GameCenter.goblinTreasureMng.CurAllConsumeIInfo.Des;
        }
        if (mySelfLab != null)
        {
            mySelfLab.text = GameCenter.goblinTreasureMng.CurAllConsumeIInfo.MySelfConsumeNum.ToString();
        }
        if (rankLab != null)
        {
            rankLab.text = GameCenter.goblinTreasureMng.CurAllConsumeIInfo.MySelfRank.ToString();
        }
        // The countdown is skipped entirely unless both the timer and the finished label are
        // assigned.
        if (activeTimeLab != null && activeFinishedLab != null)
        {
            activeTimeLab.gameObject.SetActive(false);
            activeFinishedLab.SetActive(false);
            // For example, HasEnd 500 and CurTime 200 give a 300 countdown that ends by showing
            // the finished label. If HasEnd is not after CurTime, the finished label shows
            // immediately.
            int remainder = GameCenter.goblinTreasureMng.CurAllConsumeIInfo.HasEnd - GameCenter.mainPlayerMng.CurTime;
            if (remainder > 0)
            {
                activeTimeLab.gameObject.SetActive(true);
                activeTimeLab.StartIntervalTimer(remainder);
                // Replaced on each refresh because of =, so only the latest callback fires.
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
        itemColl = GameCenter.goblinTreasureMng.CurAllConsumeIInfo.RewardList;
        // The pool is hidden, then reused by index. For example, with 4 pooled rows and 6 rewards,
        // 2 rows are created; with 2 rewards afterwards, 2 rows stay hidden.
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
            // Lays the grid out again after the row set changed.
            leftPoint.Reposition();
        }
    }

    protected void RefreshRankPane()
    {
        // Refreshing the reward pane here lets a single consume event update both panels.
        RefreshRewardPane();
        rankColl = GameCenter.goblinTreasureMng.CurAllConsumeIInfo.RankList;
        if (rightPoint != null)
        {
            for (int i = 0; i < rightColl.Count; i++)
            {
                rightColl[i].gameObject.SetActive(false);
            }
            // Surplus rank rows remain hidden, and rows are instantiated only when the ranking
            // outgrows the pool.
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
