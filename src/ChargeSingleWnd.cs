/*
 * Shows the single-charge activity window: the activity time and one row per entry in
 * SingleRechargeList. Rows are created from the prefab when first needed, cached by list position,
 * and refilled on later refreshes. Refresh runs on open and whenever the manager's single-charge
 * event or the info object's date event fires while the window is bound.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;

#region ChargeSingleWnd 单笔充值

public class ChargeSingleWnd : GUIBase
{
    public UILabel activityTime;   
    public UIScrollView view;
    public UIPanel panel;
    public UIGrid grid;
    public ChargeSingleItemUI prefab;

    public float panelDiffValue;
    protected Vector3 panelLocalPosition;

    protected SingleRechargeInfo curSingleRechargeInfo = null;

    /// <summary>
    /// int为列表索引，ChargeSingleItemUI为对应的物体脚本
    /// </summary>
    Dictionary<int, ChargeSingleItemUI> allItems = new Dictionary<int, ChargeSingleItemUI>();

    protected void Awake()
    {
        layer = GUIZLayer.TOPWINDOW;
        mutualExclusion = true;

        panelLocalPosition = panel.transform.localPosition;

        // Taken here; OnOpen and HandEvent skip work when it is null, and RefreshList fetches it
        // again while it is null.
        curSingleRechargeInfo = GameCenter.rechargeRewardMng.CurSingleRechargeInfo;
    }
    /// <summary>
    /// 物件被激活时触发
    /// </summary>
    protected override void OnOpen()
    {
        base.OnOpen();

        // When Awake found no info, nothing is built on open. A later manager event can still fill
        // the list, because RefreshList fetches the info again.
        if (curSingleRechargeInfo != null)
        {
            Refresh();
        }
    }
    protected override void OnClose()
    {
        base.OnClose();
    }

    /// <summary>
    /// 事件监听(服务器发来信息时刷新)
    /// </summary>
    /// <param name="_bind"></param>
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.rechargeRewardMng.OnSingleChargeInfo += this.Refresh;
            // Binding uses whatever info object is held at that moment; with none, only the
            // manager event is bound.
            if (curSingleRechargeInfo != null)
            {
                curSingleRechargeInfo.OnSingleRechargeDate += this.Refresh;
            }
        }
        else
        {
            GameCenter.rechargeRewardMng.OnSingleChargeInfo -= this.Refresh;
            if (curSingleRechargeInfo != null)
            {
                curSingleRechargeInfo.OnSingleRechargeDate -= this.Refresh;
            }
        }

    }
    /// <summary>
    /// 界面刷新
    /// </summary>
    private void Refresh()
    {
        //刷新列表
        RefreshList();
        SetPaneloffset();
    }
    /// <summary>
    /// 列表刷新
    /// </summary>
    void RefreshList()
    {
        if (curSingleRechargeInfo == null)
        {
            curSingleRechargeInfo = GameCenter.rechargeRewardMng.CurSingleRechargeInfo;
        }
        // HasStart zero leaves the time label and rows as they were.
        if (curSingleRechargeInfo != null && curSingleRechargeInfo.HasStart != 0)
        {
            activityTime.text = curSingleRechargeInfo.StartTime + " ~ " + curSingleRechargeInfo.EndTime;
            //======================================初始化UI(单笔充值)
            for (int i = 0; i < curSingleRechargeInfo.SingleRechargeList.Count; i++)
            {
                // Keyed by list position, so rows past the current list length keep their old data
                // and visibility.
                if (!allItems.ContainsKey(i))
                {
                    ChargeSingleItemUI newChargeItemUI = CreateNew(curSingleRechargeInfo.SingleRechargeList[i], grid.transform);//生成物体
                    newChargeItemUI.SetData(curSingleRechargeInfo.SingleRechargeList[i]);//设置
                    allItems.Add(i, newChargeItemUI);//将该UI物体添加到字典中
                }
                else
                {
                    allItems[i].SetData(curSingleRechargeInfo.SingleRechargeList[i]);//重新设置
                    allItems[i].gameObject.SetActive(true);
                }
            }
            if (grid != null)
            {
                // Lays out the grid again after rows may have been added.
                grid.Reposition();
            }
        }
    }
    private void SetPaneloffset()
    {
    }

    /// <summary>
    /// Resets local position and scale after parenting, because the parent setter keeps the world
    /// transform. _info is not read; RefreshList fills the row afterwards.
    /// </summary>
    public ChargeSingleItemUI CreateNew(single_recharge_des _info, Transform _parent)
    {
        ChargeSingleItemUI singleChargeItemUI = (ChargeSingleItemUI)UnityEngine.Object.Instantiate(prefab);
        singleChargeItemUI.transform.parent = _parent;
        singleChargeItemUI.transform.localPosition = Vector3.zero;
        singleChargeItemUI.transform.localScale = Vector3.one;
        singleChargeItemUI.gameObject.SetActive(true);
        return singleChargeItemUI;
    }
}
#endregion
