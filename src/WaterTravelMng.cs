/*
 * Tracks the guild sailing screens from four server messages: the sailing info only toggles a red
 * point, the plunder and guard messages are kept whole and toggle their own red points, and the
 * rank message replaces the rank list and the own rank. Each C2S_ method sends a bare action
 * request whose reply arrives through these handlers, after which the matching event lets open
 * windows redraw. CreateNew resets and reuses an existing instance instead of building a second
 * one.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 水上旅行(公会航海:出航、掠夺、护航、积分排行)
/// </summary>
public class WaterTravelMng
{
    #region 事件

    public Action OnRobSailingInfoUpdate;
    public Action OnProtectSailingInfoUpdate;
    public Action OnSailingRankInfoUpdate;
    public Action OnMyIntageRankUpdate;

    #endregion

    #region 字段

    /// <summary>
    /// 可掠夺的船队
    /// </summary>
    public pt_sailing_plunder_info_f052 curRobSailingInfo = null;
    /// <summary>
    /// 可护航的船队
    /// </summary>
    public pt_sailing_guard_info_f053 curProtectSailingInfo = null;
    /// <summary>
    /// 公会积分排行
    /// </summary>
    public List<global_guild_ranklist> curSailingRank = new List<global_guild_ranklist>();

    /// <summary>
    /// Held privately so it changes only in S2C_GotSailingRank, where a change raises
    /// OnMyIntageRankUpdate.
    /// </summary>
    protected int myIntageRank = 0;

    #endregion

    #region 属性

    /// <summary>
    /// 自己公会的积分排名,0为未上榜
    /// </summary>
    public int MyIntageRank
    {
        get { return myIntageRank; }
    }

    #endregion

    #region 构造

    public static WaterTravelMng CreateNew()
    {
        if (GameCenter.waterTravelMng == null)
        {
            WaterTravelMng waterTravelMng = new WaterTravelMng();
            waterTravelMng.Init();
            return waterTravelMng;
        }
        // UnRegist removes the handlers and drops the cached packets, the rank list and the own
        // rank before Init registers again.
        GameCenter.waterTravelMng.UnRegist();
        GameCenter.waterTravelMng.Init();
        return GameCenter.waterTravelMng;
    }

    protected void Init()
    {
        //61521 f051 航海信息
        MsgHander.Regist(0xF051, S2C_GotSailingInfo);
        //61522 f052 掠夺信息
        MsgHander.Regist(0xF052, S2C_GotRobSailingInfo);
        //61523 f053 护航信息
        MsgHander.Regist(0xF053, S2C_GotProtectSailingInfo);
        //61524 f054 公会积分排行
        MsgHander.Regist(0xF054, S2C_GotSailingRank);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xF051, S2C_GotSailingInfo);
        MsgHander.UnRegist(0xF052, S2C_GotRobSailingInfo);
        MsgHander.UnRegist(0xF053, S2C_GotProtectSailingInfo);
        MsgHander.UnRegist(0xF054, S2C_GotSailingRank);
        curRobSailingInfo = null;
        curProtectSailingInfo = null;
        curSailingRank.Clear();
        myIntageRank = 0;
    }

    #endregion

    #region S2C

    /// <summary>
    /// 未出航(status为0)且还有出航次数时提示出航
    /// </summary>
    protected void S2C_GotSailingInfo(Pt _info)
    {
        pt_sailing_info_f051 pt = _info as pt_sailing_info_f051;
        if (pt != null)
        {
            // Nothing from this message is stored; e.g. status 0 with sailing_time 2 adds the red
            // point, while status 1 or sailing_time 0 removes it.
            SetRedPoint(FunctionTipTag.WatertravelInfo, pt.status == 0 && pt.sailing_time > 0);
        }
    }

    protected void S2C_GotRobSailingInfo(Pt _info)
    {
        pt_sailing_plunder_info_f052 pt = _info as pt_sailing_plunder_info_f052;
        if (pt != null)
        {
            // The packet itself is kept, so windows read the plunder list and counts from it
            // directly.
            curRobSailingInfo = pt;
            // Shown only with plunder_time above 0 and a non-empty plunder_list; otherwise
            // removed.
            SetRedPoint(FunctionTipTag.Watertravelrob, pt.plunder_time > 0 && pt.plunder_list.Count > 0);
            if (OnRobSailingInfoUpdate != null)
            {
                OnRobSailingInfoUpdate();
            }
        }
    }

    protected void S2C_GotProtectSailingInfo(Pt _info)
    {
        pt_sailing_guard_info_f053 pt = _info as pt_sailing_guard_info_f053;
        if (pt != null)
        {
            curProtectSailingInfo = pt;
            // Same rule as the plunder point: guard_time above 0 and a non-empty guard_list.
            SetRedPoint(FunctionTipTag.WaterTravelProtect, pt.guard_time > 0 && pt.guard_list.Count > 0);
            if (OnProtectSailingInfoUpdate != null)
            {
                OnProtectSailingInfoUpdate();
            }
        }
    }

    protected void S2C_GotSailingRank(Pt _info)
    {
        pt_global_guild_ranklist_info_f054 pt = _info as pt_global_guild_ranklist_info_f054;
        if (pt != null)
        {
            // Cleared first so the list holds exactly the last message's ranks.
            curSailingRank.Clear();
            curSailingRank.AddRange(pt.ranklist);
            if (OnSailingRankInfoUpdate != null)
            {
                OnSailingRankInfoUpdate();
            }
            // The list event fires on every message but the own-rank event only on a change: 0 to
            // 5 fires it, 5 to 5 does not; after a re-init the value starts at 0 again.
            if (myIntageRank != (int)pt.my_rank)
            {
                myIntageRank = (int)pt.my_rank;
                if (OnMyIntageRankUpdate != null)
                {
                    OnMyIntageRankUpdate();
                }
            }
        }
    }

    protected void SetRedPoint(FunctionTipTag _tag, bool _show)
    {
        // AddRedPoint or DeleteRedPoint is called on every message, even when the point is already
        // in that state.
        if (_show)
        {
            GameCenter.mainPlayerMng.AddRedPoint(_tag);
        }
        else
        {
            GameCenter.mainPlayerMng.DeleteRedPoint(_tag);
        }
    }

    #endregion

    #region C2S

    /// <summary>
    /// 请求航海信息与积分排行
    /// </summary>
    public void C2S_AskSailingInfo()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = 20020;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// 请求可掠夺的船队
    /// </summary>
    public void C2S_AskRobSailingInfo()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = 20021;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// 请求可护航的船队
    /// </summary>
    public void C2S_AskProtectSailingInfo()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = 20022;
        NetMsgMng.SendMsg(msg);
    }

    #endregion
}
