using System;
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;
public class StrideArenaMng
{
    /// <summary>
    /// Null until the first info reply is handled. Each reply replaces it with a new
    /// StrideArenaData, so read it again through the getter after OnSingleStrideArenaInfoEvent
    /// rather than keeping the old reference.
    /// </summary>
    protected StrideArenaData curSinglePlayerStrideArenaInfo;
    /// <summary>
    /// Set by the match-start reply and reset to 0 by UnRegist. The public setter lets other code
    /// change it too.
    /// </summary>
    protected int strideArenaMatchStartTime;
    /// <summary>
    /// True only when the latest rank list packet carried is_rank equal to 0; any other value sets
    /// it false.
    /// </summary>
    protected bool isRanke = false;

    /// <summary>
    /// Each event is invoked only after its handler has cast the packet and stored the new data.
    /// Subscribers can therefore read the matching getters straight away.
    /// </summary>
    public System.Action OnSingleStrideArenaInfoEvent;
    public System.Action OnStrideArenaMatchStartEvent;
    public System.Action OnStrideArenaRankListEvent;
    public System.Action OnStrideArenaLastRankListEvent;
    public System.Action OnStrideArenaSettlementEvent; 

    /// <summary>
    /// Both rank lists are cleared and refilled in place. A reference taken from GetCurRankList or
    /// GetLastRankList stays the same object and shows later updates.
    /// </summary>
    protected List<global_arena_ranklist_info> rankList = new List<global_arena_ranklist_info>();
    protected List<global_arena_last_ranklist_info> lastRankList = new List<global_arena_last_ranklist_info>();
    /// <summary>
    /// Filled from the season reward config table each time Init runs.
    /// </summary>
    public List<StrideArenadanRef> stridearenadanInfoList = new List<StrideArenadanRef>();

    /// <summary>
    /// The settlement fields from here on are overwritten together by each settlement packet. Until
    /// the first one arrives, rank reads 1 and the others keep their defaults.
    /// </summary>
    protected bool winLose = false;
    protected int rank = 1;
    protected int rankchange;
    protected int honorchange;
    protected int settlementType;
    /// <summary>
    /// After the first settlement this list is replaced by the packet's own item_list reference,
    /// not copied into.
    /// </summary>
    protected List<item_list> itemlist = new List<item_list>();

    public StrideArenaMng() { }

    public StrideArenaData GetCurSinglePlayerStrideArenaInfo
    {
        get
        {
            return curSinglePlayerStrideArenaInfo;
        }
    }

    public int GetStrideArenaMatchStartTime
    {
        get
        {
            return strideArenaMatchStartTime;
        }
        set
        {
            strideArenaMatchStartTime = value;
        }
    }

    public List<global_arena_ranklist_info> GetCurRankList
    {
        get
        {
            return rankList;
        }
    }
    public bool GetMySelfIsRank
    {
        get
        {
            return isRanke;
        }
    }

    public List<global_arena_last_ranklist_info> GetLastRankList
    {
        get
        {
            return lastRankList;
        }
    }

    /// <summary>
    /// If _main already has a manager, its handlers are unregistered before Init registers them
    /// again, so each handler is registered once. That instance is reset and returned. Otherwise a
    /// fresh instance is created and initialised; it is not assigned to _main here, so the caller
    /// must keep the returned value.
    /// </summary>
    public static StrideArenaMng CreateNew(MainPlayerMng _main)
    {
        if (_main.strideArenaMng == null)
        {
            StrideArenaMng _mng_ = new StrideArenaMng();
            _mng_.Init();
            return _mng_;
        }
        else
        {
            _main.strideArenaMng.UnRegist();
            _main.strideArenaMng.Init();
            return _main.strideArenaMng;
        }
    }
    /// <summary>
    /// Handlers are registered before the info request is sent, so a handler is already in place
    /// when replies arrive. The reward list is also rebuilt from config.
    /// </summary>
    private void Init()
    {
        MsgHander.Regist(61504, S2C_GetSingleStrideArena);
        MsgHander.Regist(61508, S2C_GetStrideArenaMatch);
        MsgHander.Regist(61505, S2C_GetGlobalArenaRanklist);
        MsgHander.Regist(61506, S2C_GetGlobalLastArenaRanklist);
        MsgHander.Regist(61509, S2C_GetStrideArenaSettlement);
        InitStrideArenaSeasonRewardsInfoList();
        C2S_AskSinglePlayerStrideArenaInfo();
    }

    /// <summary>
    /// Removes the same five handlers Init adds. Only the match start time is reset; the other
    /// cached data stays until new packets overwrite it.
    /// </summary>
    private void UnRegist()
    {
        MsgHander.UnRegist(61504, S2C_GetSingleStrideArena);
        MsgHander.UnRegist(61508, S2C_GetStrideArenaMatch);
        MsgHander.UnRegist(61505, S2C_GetGlobalArenaRanklist);
        MsgHander.UnRegist(61506, S2C_GetGlobalLastArenaRanklist);
        MsgHander.UnRegist(61509, S2C_GetStrideArenaSettlement);
        strideArenaMatchStartTime = 0;
    }

    /// <summary>
    /// 初始化段位
    /// </summary>
    void InitStrideArenaSeasonRewardsInfoList()
    {
        FDictionary fDic = ConfigMng.Instance.GetStrideArenaSeasonRewardTable();
        // Clearing first keeps a repeated Init from duplicating entries. Null table values are
        // skipped, and the order follows the dictionary's enumeration.
        stridearenadanInfoList.Clear();
        foreach (StrideArenadanRef info in fDic.Values)
        {
            if (info != null)
            {
                stridearenadanInfoList.Add(info);
            }
        }
    }

    protected void S2C_GetSingleStrideArena(Pt _pt)
    {
        // A packet of any other type fails the cast and is ignored without raising the event.
        pt_global_arena_info_f040 pt = _pt as pt_global_arena_info_f040;
        if (pt != null)
        {
            curSinglePlayerStrideArenaInfo = new StrideArenaData(pt);
            // The red point is shown only when challenges remain and season_state is 0. For
            // example, challenge_num 2 with season_state 0 adds it, while challenge_num 0 or
            // season_state 1 removes it.
            if (curSinglePlayerStrideArenaInfo.challenge_num > 0 && curSinglePlayerStrideArenaInfo.season_state ==0)
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.StrideArena);
            }
            else
            {
                GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.StrideArena);
            }
            if (curSinglePlayerStrideArenaInfo.worship_time > 0 && curSinglePlayerStrideArenaInfo.season_state == 0)
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.StrideArenaWorShip);
            }
            else
            {
                GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.StrideArenaWorShip);
            }
            // Tasks are scanned in order: each task with a nonzero state deletes the daily red
            // point, and the first task with state 0 adds it and stops the scan. States [1,0]
            // delete then add; [1,1] delete twice. An empty list leaves the red point as it was.
            for (int i = 0; i < curSinglePlayerStrideArenaInfo.daily_task.Count; i++)
            {
                if (curSinglePlayerStrideArenaInfo.daily_task[i].state == 0)
                {
                    GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.StrideArenaDaily);
                    break;
                }
                else
                {
                    GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.StrideArenaDaily);
                }
            }
            if (OnSingleStrideArenaInfoEvent != null)
            {
                OnSingleStrideArenaInfoEvent.Invoke();
            }
        }
    }

    protected void S2C_GetStrideArenaMatch(Pt _pt)
    {
        pt_global_arena_match_start_f044 pt = _pt as pt_global_arena_match_start_f044;
        if (pt != null)
        {
            // The packet's time is narrowed to int before it is stored.
            strideArenaMatchStartTime = (int)pt.time;
            if (OnStrideArenaMatchStartEvent != null)
            {
                OnStrideArenaMatchStartEvent.Invoke();
            }
        }
    }

    protected void S2C_GetGlobalArenaRanklist(Pt _pt)
    {
        pt_global_arena_ranklist_f041 pt = _pt as pt_global_arena_ranklist_f041;
        if (pt != null)
        {
            // The list is copied element by element into the existing rankList rather than
            // swapping the reference.
            isRanke = pt.is_rank == 0;
            rankList.Clear();
            for (int i = 0; i < pt.ranklist.Count; i++)
            {
                rankList.Add(pt.ranklist[i]);
            }
            if (OnStrideArenaRankListEvent != null)
            {
                OnStrideArenaRankListEvent.Invoke();
            }
        }
    }

    protected void S2C_GetGlobalLastArenaRanklist(Pt _pt)
    {
        pt_global_last_arena_ranklist_f042 pt = _pt as pt_global_last_arena_ranklist_f042;
        if (pt != null)
        {
            lastRankList.Clear();
            for (int i = 0; i < pt.ranklist.Count; i++)
            {
                lastRankList.Add(pt.ranklist[i]);
            }
            if (OnStrideArenaLastRankListEvent != null)
            {
                OnStrideArenaLastRankListEvent.Invoke();
            }
        }
    }

    public bool GetStrideArenaWinLose
    {
        get
        {
            return winLose;
        }
    }

    public int GetStrideArenaRank
    {
        get
        {
            return rank;
        }
    }
    public int GetStrideArenaRankChange
    {
        get
        {
            return rankchange;
        }
    }
    public int GetStrideArenaHonorChange
    {
        get
        {
            return honorchange;
        }
    }
    public int GetSettlementType
    {
        get
        {
            return settlementType;
        }
    }
    public List<item_list> GetItemList
    {
        get
        {
            return itemlist;
        }
    }

    protected void S2C_GetStrideArenaSettlement(Pt _pt)
    {
        pt_global_arena_result_f045 pt = _pt as pt_global_arena_result_f045;
        if (pt != null)
        {
            // A win_lose value of 0 counts as a win; any other value counts as a loss.
            winLose = pt.win_lose == 0;
            rank = (int)pt.rank;
            rankchange = (int)pt.rank_change;
            honorchange = (int)pt.honor_change;
            settlementType = (int)pt.type;
            itemlist = pt.item_list;
            // The settlement UI is opened before subscribers are notified. The history red point
            // is added only for settlement type 0 and is never deleted in this class.
            GameCenter.uIMng.SwitchToUI(GUIType.STRIDEARENASETTLEMENT, GUIType.NONE);
            if (settlementType == 0)
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.StrideArenaHistory);
            }
            if (OnStrideArenaSettlementEvent != null)
            {
                OnStrideArenaSettlementEvent.Invoke();
            }
        }
    }

    public void C2S_AskSinglePlayerStrideArenaInfo()
    {
        // Each request here sends a bare action code; the responses come back only through the
        // handlers registered in Init.
        pt_action_d002 pt = new pt_action_d002();
        pt.action = 11068;
        NetMsgMng.SendMsg(pt);
    }

    public void C2S_AskSinglePlayerStrideArenaNum()
    {
        pt_action_d002 pt = new pt_action_d002();
        pt.action = 11069;
        NetMsgMng.SendMsg(pt);
    }

    public void C2S_AskStrideArenaMacth()
    {
        pt_action_d002 pt = new pt_action_d002();
        pt.action = 11071;
        NetMsgMng.SendMsg(pt);
    }

    public void C2S_AskStrideArenaCancleMacth()
    {
        pt_action_d002 pt = new pt_action_d002();
        pt.action = 11072;
        NetMsgMng.SendMsg(pt);
    }

    public void C2S_AskSinglePlayerStrideArenaEveryDayReward(int _taskid)
    {
        // The task id is widened to ulong. A negative id would wrap to a very large value.
        pt_action_int_d003 pt = new pt_action_int_d003();
        pt.data = (ulong)_taskid;
        pt.action = 11070;
        NetMsgMng.SendMsg(pt);
    }

    public void C2S_AskStrideArenaWorShip(ulong _playerid,ulong _serverid)
    {
        // The player id and server id travel as the packet's two data fields, in that order.
        pt_action_two_int_d012 pt = new pt_action_two_int_d012();
        pt.data_One = (ulong)_playerid;
        pt.data_Two = (ulong)_serverid;
        pt.action = 11073;
        NetMsgMng.SendMsg(pt);
    }

    /// <summary>
    /// 请求上周(上赛季)排行，回复为 61506
    /// </summary>
    public void C2S_AskLastWeekData()
    {
        pt_action_d002 pt = new pt_action_d002();
        pt.action = 11074;
        NetMsgMng.SendMsg(pt);
    }
}
