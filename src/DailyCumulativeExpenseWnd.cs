/*
 * Lists the daily cumulative spending rewards while the activity has started, along with its
 * description and start-end time. Refresh reloads the info from the recharge reward manager, sorts
 * its entries by state and fills a pool of row objects. It clones the template only when more rows
 * are needed. Refresh runs on open when the info was found in Awake, and again on the manager's
 * and the info object's events, which HandEvent binds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

/// <summary>
///每日累计消费
/// </summary>
public class DailyCumulativeExpenseWnd : SubWnd
{
    public DailyChargeBuyItemUI dailyitem;
    public UILabel activeLab;
    public UIScrollView dailyRechargeItemScroll;
    public UIGrid dailyRechargeItemGrid;
    public UILabel des;
    /// <summary>
    /// Taken from the manager in Awake so HandEvent can subscribe to it. Refresh replaces it with
    /// the manager's current value.
    /// </summary>
    protected RepeatBuyDailyInfo curRepeatBuyDailyInfo;
    private List<DailyChargeBuyItemUI> allItem = new List<DailyChargeBuyItemUI>();

    void Awake()
    {
        curRepeatBuyDailyInfo = GameCenter.rechargeRewardMng.CurRepeatBuyDailyInfo;
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.rechargeRewardMng.OnBuyChargeDailyInfo += Refresh;
            if (curRepeatBuyDailyInfo != null)
            {
                curRepeatBuyDailyInfo.OnRepeatBuyDailyDate += Refresh;
            }
        }
        else
        {
            GameCenter.rechargeRewardMng.OnBuyChargeDailyInfo -= Refresh;
            if (curRepeatBuyDailyInfo != null)
            {
                curRepeatBuyDailyInfo.OnRepeatBuyDailyDate -= Refresh;
            }
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        if (curRepeatBuyDailyInfo != null)
        {
            Refresh();
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    void Refresh()
    {
        curRepeatBuyDailyInfo = GameCenter.rechargeRewardMng.CurRepeatBuyDailyInfo;
        // When HasStart is 0 nothing is changed, so the labels and rows from the last refresh
        // remain.
        if (curRepeatBuyDailyInfo.HasStart != 0)
        {
            if (des != null)
            {
                des.text = curRepeatBuyDailyInfo.Des;
            }
            if (activeLab != null)
            {
                activeLab.text = curRepeatBuyDailyInfo.StartTime + "-" + curRepeatBuyDailyInfo.EndTime;
            }
            HideAll();
            List<daily_acc_cost_des> list = SortList();
            for (int i = 0; i < list.Count; i++)
            {
                if (allItem.Count <= i)
                {
                    // The new clone is added to allItem so later refreshes reuse it.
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
    /// Bubble sort by ascending state, done on the info's own list, so that list itself is left
    /// reordered. Equal states keep their order, since only a strictly greater state is swapped.
    /// For states 2, 0, 1 the first pass gives 0, 2, 1 and the second gives 0, 1, 2.
    /// </summary>
    protected List<daily_acc_cost_des> SortList()
    {
        List<daily_acc_cost_des> list = curRepeatBuyDailyInfo.RepeatBuyDailyList;
        daily_acc_cost_des temp = null;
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
