/*
 * Shows the festival login rewards as a scrolling list of ExchangeFestivalUI rows, one for each
 * entry of the current FestivalInfo. Opening the window, the manager's login-info event and the
 * festival-date event all lead to Refresh. Refresh fills the list and then scrolls the panel so
 * that the entry returned by UpdateFestivalRewardCanGet is in view. Rows are kept in allItems by
 * index and reused on later refreshes.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;

public class FestivalLoginSubWnd : GUIBase
{
    //节日开始时间
    public UILabel activityTime;
    // 内容窗口
    public UIScrollView view;
    public UIPanel panel;
    public UIGrid grid;
    public ExchangeFestivalUI prefab;
    /// <summary>
    /// Height step applied for each entry when SetPaneloffset shifts the panel.
    /// </summary>
    public float panelDiffValue;

    protected Vector3 panelLocalPosition;
    protected FestivalInfo curFestivalInfo;
    Dictionary<int, ExchangeFestivalUI> allItems = new Dictionary<int, ExchangeFestivalUI>();

    #region handle
    private void Awake()
    {
        layer = GUIZLayer.TOPWINDOW;
        mutualExclusion = true;
        // Starting panel position, used as the base for every offset SetPaneloffset applies, so
        // repeated refreshes do not add up.
        panelLocalPosition = panel.transform.localPosition;
        // The festival info is read here and again on open and, while it is null, on refresh. The
        // date event is bound only if it was there when the window opened.
        curFestivalInfo = GameCenter.rechargeRewardMng.CurFestivalInfo; 
    }

    // 打开时候
    protected override void OnOpen()
    {
        base.OnOpen();
        curFestivalInfo = GameCenter.rechargeRewardMng.CurFestivalInfo;
        if (curFestivalInfo != null)
        {
            Refresh();
        }
    }

    //关闭时候
    protected override void OnClose()
    {
        base.OnClose();
    }

    //处理事件
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.rechargeRewardMng.OnFestivalLoginInfo += Refresh;
            if(curFestivalInfo != null)
                curFestivalInfo.OnFestivalDate += Refresh;
        }
        else
        {
            GameCenter.rechargeRewardMng.OnFestivalLoginInfo -= Refresh;
            if (curFestivalInfo != null)
                curFestivalInfo.OnFestivalDate -= Refresh;
        }
    }
    #endregion

    #region private
    private void Refresh()
    {
        if (curFestivalInfo == null) curFestivalInfo = GameCenter.rechargeRewardMng.CurFestivalInfo;
        if (curFestivalInfo == null) return;
        RefreshList();
        SetPaneloffset();
    }

    private void RefreshList()
    {
        // Nothing is listed while HasStart is zero; a started festival shows its dates and fills
        // one row per list entry.
        if (curFestivalInfo.HasStart != 0)
        {
            //活动时间
            if (activityTime != null)
            {
                activityTime.text = curFestivalInfo.StartTime + " ~ " + curFestivalInfo.EndTime;
            }
            for (int i = 0; i < curFestivalInfo.FestivalList.Count; i++)
            {
                // A new row is created only for an index not seen before; existing rows are
                // refilled and switched back on.
                if (!allItems.ContainsKey(i))
                {
                    ExchangeFestivalUI festivalUI = CreateNew(curFestivalInfo.FestivalList[i], grid.transform);
                    festivalUI.SetDataFestival(curFestivalInfo.FestivalList[i], curFestivalInfo.LoginDays);
                    allItems.Add(i, festivalUI);
                }
                else
                {
                    allItems[i].SetDataFestival(curFestivalInfo.FestivalList[i], curFestivalInfo.LoginDays);
                    allItems[i].gameObject.SetActive(true);
                }
            }
            if (grid != null)
            {
                grid.Reposition();
            }
        }
    }

    /// <summary>
    /// 设置界面（向下偏移）
    /// </summary>
    private void SetPaneloffset()
    {
        int tempIndex = GameCenter.rechargeRewardMng.UpdateFestivalRewardCanGet();
        // Entries 0 and 1 need no scroll. For a middle entry, the panel moves up and its clip
        // offset moves down by the same amount, so the visible window stays put while the content
        // scrolls. With panelDiffValue 100 and entry 3, the offset is 200, the clip y is -324 and
        // the panel rises by 200. Indices from Count - 2 upward scroll to the bottom instead, if
        // the view can move vertically.
        if (tempIndex > 1)
        {
            if (tempIndex < curFestivalInfo.FestivalList.Count - 2)
            {
                float panelOffsetValue = panelDiffValue * (tempIndex - 1);
                panel.clipOffset = new Vector2(0, -124 - panelOffsetValue);
                panel.transform.localPosition = new Vector3(panelLocalPosition.x, panelLocalPosition.y + panelOffsetValue, panelLocalPosition.z);
            }
            else
            {
                if (view.shouldMoveVertically)
                {
                    view.SetDragAmount(0.01f, 1f, false);
                }
            }
        }
    }
    
    public ExchangeFestivalUI CreateNew(acc_login_des _info, Transform _parent)
    {
        // Instantiates the prefab under the given parent and resets its local position and scale
        // so the grid can place it; the caller fills in its data.
        ExchangeFestivalUI exchangeFestivalUI = GameObject.Instantiate(prefab) as ExchangeFestivalUI;
        exchangeFestivalUI.transform.parent = _parent;
        exchangeFestivalUI.transform.localPosition = Vector3.zero;
        exchangeFestivalUI.transform.localScale = Vector3.one;
        exchangeFestivalUI.gameObject.SetActive(true);
        return exchangeFestivalUI;
    }

    #endregion
}
