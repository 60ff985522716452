/*
 * Shows the daily recharge activity's time span and one row per reward tier. Refresh takes the
 * current info from the recharge reward manager. Only when the activity has started does it sort
 * the tiers by state, show or clone a row for each, and lay out the grid. It runs on open and on
 * the manager's and the info's update events.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

/// <summary>
/// 每日充值界面
/// </summary>
public class DailyRechargeWnd : SubWnd
{
    public DailyRechargeItem dailyitem;
    public UILabel activeLab;
    public UIScrollView dailyRechargeItemScroll;
    public UIGrid dailyRechargeItemGrid;
    /// <summary>
    /// Cached in Awake for the event subscription in HandEvent, and replaced on each Refresh.
    /// </summary>
    protected RepeatDailyRechargeInfo curRepeatDailyRechargeInfo;
    private List<DailyRechargeItem> allItem = new List<DailyRechargeItem>();

    void Awake()
    {
        curRepeatDailyRechargeInfo = GameCenter.rechargeRewardMng.CurRepeatDailyRechargeInfo;
    }
    /// <summary>
    /// HandEvent
    /// </summary>
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.rechargeRewardMng.OnRepeatDailyChargeInfo += Refresh;
            if (curRepeatDailyRechargeInfo != null)
            {
                curRepeatDailyRechargeInfo.OnRepeatDailyRechargeDate += Refresh;
            }
        }
        else
        {
            GameCenter.rechargeRewardMng.OnRepeatDailyChargeInfo -= Refresh;
            if (curRepeatDailyRechargeInfo != null)
            {
                curRepeatDailyRechargeInfo.OnRepeatDailyRechargeDate -= Refresh;
            }
        }
    }
    /// <summary>
    /// 开启
    /// </summary>
    protected override void OnOpen()
    {
        base.OnOpen();
        // Checks the manager rather than the cached field, so a value that appeared after Awake
        // still gets a refresh on open.
        if (GameCenter.rechargeRewardMng.CurRepeatDailyRechargeInfo != null)
        {
            Refresh();
        }
    }
    /// <summary>
    /// 关闭
    /// </summary>
    protected override void OnClose()
    {
        base.OnClose();
    }
    /// <summary>
    /// 刷新
    /// </summary>
    void Refresh()
    {
        curRepeatDailyRechargeInfo = GameCenter.rechargeRewardMng.CurRepeatDailyRechargeInfo;
        // A zero HasStart leaves the window as it was.
        if (curRepeatDailyRechargeInfo.HasStart != 0)
        {
            if (activeLab != null)
            {
                activeLab.text = curRepeatDailyRechargeInfo.StartTime + "-" + curRepeatDailyRechargeInfo.EndTime;
            }
            // All rows are hidden first, so after the list shrinks the extra pooled rows stay
            // hidden.
            HideAll();
            List<daily_acc_recharge_des> list = SortList();
            for (int i = 0; i < list.Count; i++)
            {
                if (allItem.Count <= i)
                {
                    var item = dailyitem.CreateNew(list[i], dailyRechargeItemGrid.transform);
                    item.SetData(list[i]);
                    allItem.Add(item);
                }
                else
                {
                    allItem[i].gameObject.SetActive(true);
                    allItem[i].SetData(list[i]);
                }
            }
            // Runs after every row is filled, so the grid places only active rows.
            if (dailyRechargeItemGrid != null)
            {
                dailyRechargeItemGrid.Reposition();
            }
        }
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    private void HideAll()
    {
        for (int i = 0; i < allItem.Count; i++)
        {
            allItem[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 排序
    /// </summary>
    protected List<daily_acc_recharge_des> SortList()
    {
        // Sorts the info's own list in place by ascending state with a bubble sort, so state 0
        // tiers come first, then 1, then 2. Equal states keep their relative order. For example,
        // states 1, 2, 0 become 1, 0, 2 after the first pass and 0, 1, 2 after the second.
        List<daily_acc_recharge_des> list = curRepeatDailyRechargeInfo.RepeatRechargeDailyList;
        daily_acc_recharge_des temp = null;
        for (int i = 0, n = list.Count - 1; i < n; i++)
        {
            for (int j = 0; j < n - i; j++)
            {
                if (list[j].state > list[j + 1].state)
                {
                    temp = list[j];
                    list[j] = list[j + 1];
                    list[j + 1] = temp;
                }
            }
        }
        return list;
    }
}
