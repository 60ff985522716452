/*
 * Shows the double recharge activity's description and time span, and has a button that opens
 * another window depending on the activity entries. Refresh uses the cached info and fetches it
 * from the recharge reward manager only if none was cached. It runs on open and on the manager's
 * and the info's events.
 */
using UnityEngine;
using st.net.NetBase;

/// <summary>
/// 翻倍充值界面
/// </summary>
public class DoubleRechargeWnd : SubWnd
{
    public UILabel activityTime;
    public UILabel LableDes;
    public GameObject changeBtn;
    protected DoubleRechargeInfo curDoubleRechargeInfo;

    void Awake()
    {
        curDoubleRechargeInfo = GameCenter.rechargeRewardMng.CurDoubleRechargeInfo;
        // The click handler is attached once here, while the info reference is cached for
        // HandEvent's subscription.
        if (changeBtn != null)
        {
            UIEventListener.Get(changeBtn.gameObject).onClick = changeWnd;
        }
    }
    protected override void OnOpen()
    {
        base.OnOpen();
        if (curDoubleRechargeInfo != null)
        {
            Refresh();
        }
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
            GameCenter.rechargeRewardMng.OnDoubleRechargeInfo += Refresh;
            if (curDoubleRechargeInfo != null)
            {
                curDoubleRechargeInfo.OndoubleRechargeListDate += Refresh;
            }
        }
        else
        {
            GameCenter.rechargeRewardMng.OnDoubleRechargeInfo -= Refresh;
            if (curDoubleRechargeInfo != null)
            {
                curDoubleRechargeInfo.OndoubleRechargeListDate -= Refresh;
            }
        }

    }
    void Refresh()
    {
        // Once a value is cached it is kept, and later events do not re-read the manager.
        if (curDoubleRechargeInfo == null)
        {
            curDoubleRechargeInfo = GameCenter.rechargeRewardMng.CurDoubleRechargeInfo;
        }
        if (curDoubleRechargeInfo == null)
        {
            return;
        }
        RefreshList();
    }
    /// <summary>
    /// 刷新
    /// </summary>
    void RefreshList()
    {
        // Nothing is written while HasStart is 0.
        if (curDoubleRechargeInfo.HasStart != 0)
        {
            if (LableDes != null)
            {
                LableDes.text = curDoubleRechargeInfo.Des;
            }
            if (activityTime != null)
            {
                activityTime.text = curDoubleRechargeInfo.StartTime + " ~ " + curDoubleRechargeInfo.EndTime;
            }
        }
    }

    ///<summary>
    /// 切换界面
    ///</summary>
    void changeWnd(GameObject _go)
    {
        // Every entry with double_times above 0 is checked in list order. Types 1, 2 and 3 switch
        // to GUIType.ARENE, ADVENTURE and DUNGEON_SELECT, and other types are skipped, so several
        // matching entries make several switch calls.
        for (int i = 0; i < curDoubleRechargeInfo.DoubleRechargeList.Count; i++)
        {
            if (curDoubleRechargeInfo.DoubleRechargeList[i].double_times > 0)
            {
                if (curDoubleRechargeInfo.DoubleRechargeList[i].type == 1)
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.ARENE, GUIType.NONE);
                }
                else if (curDoubleRechargeInfo.DoubleRechargeList[i].type == 2)
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.ADVENTURE, GUIType.NONE);
                }
                else if (curDoubleRechargeInfo.DoubleRechargeList[i].type == 3)
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.DUNGEON_SELECT, GUIType.NONE);
                }
            }
        }
    }
}
