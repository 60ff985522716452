/*
 * Keeps the legendary level state sent by the server: a 0xF068 message replaces the per-type point
 * table and total, and a 0xF06A message replaces the cached exp data, each then raising its event.
 * Requests go out as pt_action_d002 action codes. CreateNew reuses the player's existing manager
 * after unregistering its handlers and clearing its state, so handlers are not registered twice.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 传说等级：属性点分配与经验兑换数据
/// </summary>
public class LegendaryLevelMng
{
    /// <summary>
    /// 每类属性已加的点数，键为属性类型
    /// </summary>
    public Dictionary<int, int> legendaryLevelAttrList = new Dictionary<int, int>();
    /// <summary>
    /// 已加的总点数
    /// </summary>
    public int totalPoint = 0;
    /// <summary>
    /// 传说经验及兑换次数
    /// </summary>
    public pt_legendary_level_exp_info_f06a curLegendaryExpChangeData = null;

    public Action OnGetLegendaryLevelEvent;
    public Action OnGetLegendaryExpChangeEvent;

    /// <summary>
    /// When _main already has a manager, that same object is reset and returned, so handlers
    /// attached to its events stay attached.
    /// </summary>
    public static LegendaryLevelMng CreateNew(MainPlayerMng _main)
    {
        if (_main.legendaryLevelMng == null)
        {
            LegendaryLevelMng mng = new LegendaryLevelMng();
            mng.Init();
            return mng;
        }
        _main.legendaryLevelMng.UnRegist();
        _main.legendaryLevelMng.Init();
        return _main.legendaryLevelMng;
    }

    protected void Init()
    {
        MsgHander.Regist(0xF068, S2C_LegendaryLevelInfo);
        MsgHander.Regist(0xF06A, S2C_LegendaryExpInfo);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xF068, S2C_LegendaryLevelInfo);
        MsgHander.UnRegist(0xF06A, S2C_LegendaryExpInfo);
        legendaryLevelAttrList.Clear();
        totalPoint = 0;
        curLegendaryExpChangeData = null;
    }

    #region S2C
    protected void S2C_LegendaryLevelInfo(Pt _pt)
    {
        pt_legendary_level_info_f068 pt = _pt as pt_legendary_level_info_f068;
        if (pt == null) return;
        // Each message is a full snapshot, so clearing first drops types it no longer lists.
        // Example: entries (type 1, lev 3) and (type 2, lev 5) give {1:3, 2:5} and totalPoint 8; a
        // repeated type overwrites its entry but still adds to the total.
        legendaryLevelAttrList.Clear();
        totalPoint = 0;
        for (int i = 0; i < pt.list.Count; i++)
        {
            legendaryLevelAttrList[(int)pt.list[i].type] = (int)pt.list[i].lev;
            totalPoint += (int)pt.list[i].lev;
        }
        if (OnGetLegendaryLevelEvent != null)
            OnGetLegendaryLevelEvent();
    }

    protected void S2C_LegendaryExpInfo(Pt _pt)
    {
        pt_legendary_level_exp_info_f06a pt = _pt as pt_legendary_level_exp_info_f06a;
        if (pt == null) return;
        curLegendaryExpChangeData = pt;
        if (OnGetLegendaryExpChangeEvent != null)
            OnGetLegendaryExpChangeEvent();
    }
    #endregion

    #region C2S
    public void C2S_AskLegendaryLevelInfo()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 16041 });
    }

    public void C2S_AskExChangeExpData()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 16042 });
    }

    /// <summary>
    /// 提升传说（巅峰）等级
    /// </summary>
    public void C2S_AskUpPeakLv()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 16043 });
    }
    #endregion
}
