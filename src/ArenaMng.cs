/*
 * Keeps the client-side state of the arena feature and trades it with the server. C2S_ methods
 * each send one request packet. The matching S2C_ handlers, registered with MsgHander in Init,
 * cast the reply, store its contents and then raise the Action event that UI panels subscribe to.
 * CreateNew either builds a fresh instance or, for an existing one, unregisters its handlers and
 * runs Init again, which resets reward states, the shop dictionary and the season list. State is
 * read back through public properties whose setters are private, so only the packet handlers
 * change it. Red points on the main player are added or removed as arena data and the defence
 * lineup arrive.
 */
using System;
using System.Collections.Generic;

using st.net.NetBase;

public class ArenaMng
{
    #region data
    /// <summary>
    /// Null until the first S2C_GetArena reply. Each reply replaces it with a new ArenaData built
    /// from the packet, and S2C_ChallengersList edits its enemyList in place.
    /// </summary>
    protected ArenaData                         arenaData                   = null;
    public System.Action                        OnArenaRewardUpdate;        //奖励面板更新事件
    /// <summary>
    /// Both reward states start at NoReward and go back to it on every Init. Only
    /// S2C_RefreshNewArenaReward sets them from the server.
    /// </summary>
    ArenaRewardState                            everyRewardState            = ArenaRewardState.NoReward;    //每日竞技场奖励状态
    ArenaRewardState                            limitRewardState            = ArenaRewardState.NoReward;    //限时竞技场奖励状态
    /// <summary>
    /// Task id, progress and state are written together by S2C_RefreshNewArenaTask. Init does not
    /// reset them, so a rebuilt manager keeps the last values until a new task packet arrives.
    /// </summary>
    int                                         arenaTaskId;                //竞技场任务id
    int                                         arenaTaskNum;               //竞技场任务进度
    ArenaRewardState                            arenaTaskState              = ArenaRewardState.NoReward;    //竞技场任务状态
    public System.Action                        OnArenaTaskUpdate;          //任务面板更新事件
    /// <summary>
    /// Keyed by the store item id cast to int. S2C_RefreshNewArenaMall merges into it, so ids
    /// missing from a later packet keep their old entry until Init clears the dictionary.
    /// </summary>
    FDictionary                                 arenaMallDic                = new FDictionary();    //竞技场商品id -> 刷新信息
    public System.Action                        OnArenaMallUpdate;          //商店面板更新事件

    public System.Action                        OnSetArenaTeamEvent;          //设置布阵 
    public System.Action                        OnGetArenaEvent;
    public System.Action                        OnChallengersChangeEvent;
    public System.Action                        OnGetRecordEvent;
    public System.Action                        OnRefreshSuccessEvent;
    /// <summary>
    /// Filled only by InitArenaSeasonRewardsInfoList, which appends without clearing first. Init
    /// clears it, then fills it from the table, so a rebuilt manager lists each season once.
    /// </summary>
    public List<ArenaSeasonRewardsRef>          arenaSeasonInfoList         = new List<ArenaSeasonRewardsRef>();//赛季信息列表(赛季是和系统时间绑定的)
    /// <summary>
    /// Heroes in the current arena defence lineup, rebuilt by S2C_SetArenaTeamInfo. The list object
    /// itself is never replaced, so a held reference sees each rebuild.
    /// </summary>
    public List<NewEntourageInfo>               listInfo                    = new List<NewEntourageInfo>();
    #endregion

    #region 年轮竞技场方法与属性

    /// <summary>
    /// 每日竞技场奖励状态。
    /// </summary>
    public ArenaRewardState EveryRewardState
    {
        get { return everyRewardState; }
        private set { everyRewardState = value; }
    }
    /// <summary>
    /// 限时竞技场奖励状态。
    /// </summary>
    public ArenaRewardState LimitRewardState
    {
        get { return limitRewardState; }
        private set { limitRewardState = value; }
    }
    /// <summary>
    /// 竞技场任务id
    /// </summary>
    public int ArenaTaskId
    {
        get { return arenaTaskId; }
        private set { arenaTaskId = value; }
    }
    /// <summary>
    /// 竞技场任务数量
    /// </summary>
    public int ArenaTaskNum
    {
        get { return arenaTaskNum; }
        private set { arenaTaskNum = value; }
    }
    /// <summary>
    /// 竞技场任务状态
    /// </summary>
    public ArenaRewardState ArenaTaskState
    {
        get { return arenaTaskState; }
        private set { arenaTaskState = value; }
    }

    
    /// <summary>
    /// 按id从字典中查找对象
    /// </summary>
    /// <param name="_id"></param>
    /// <returns></returns>
    public arena_store_info_list ArenaMallDicById(int _id)
    {
        // Returns null both for an unknown id and for a stored value that is not an
        // arena_store_info_list, so callers must check the result.
        if (arenaMallDic.ContainsKey(_id))
        {
            return arenaMallDic[_id] as arena_store_info_list;
        }
        return null;
    }
    #endregion
    #region 构造与初始化
    /// <summary>
    /// A new instance is returned without being stored in _main, so the null check finds an
    /// existing manager only if the caller keeps the result in _main.arenaMng. For an existing one,
    /// UnRegist runs before Init so the same handlers are removed before being added again.
    /// </summary>
    public static ArenaMng CreateNew(MainPlayerMng _main)
    {
        if (_main.arenaMng == null)
        {
            ArenaMng arenaMng = new ArenaMng();
            arenaMng.Init();
            return arenaMng;
        }
        _main.arenaMng.UnRegist();
        _main.arenaMng.Init();
        return _main.arenaMng;
    }
    #endregion
    #region 注册及卸载
    private void Init()
    {
        MsgHander.Regist((int)cmd_def.S2C_Cmd_Arena_GetArena, S2C_GetArena);
        MsgHander.Regist((int)cmd_def.S2C_Cmd_Arena_ChallengersList, S2C_ChallengersList);
        MsgHander.Regist((int)cmd_def.S2C_Cmd_Arena_RecordInfo, S2C_RecordInfo);
        MsgHander.Regist((int)cmd_def.S2C_Cmd_Arena_RefreshSuccess, S2C_RefreshSuccess);
        MsgHander.Regist((int)cmd_def.S2C_Cmd_Arena_RefreshSuccess, S2C_RefreshSuccess);
        MsgHander.Regist((int)cmd_def.S2C_Cmd_Arena_SetArenaTeamInfo, S2C_SetArenaTeamInfo);
        
        //竞技场奖励面板
        MsgHander.Regist((int)StNetHMtype.H_ArenaGetRewardsInfo, S2C_RefreshNewArenaReward);
        //竞技场荣誉面板数据
        MsgHander.Regist((int)StNetHMtype.H_ArenaGetTaskInfo, S2C_RefreshNewArenaTask);
        //竞技场商店面板数据
        MsgHander.Regist((int)StNetHMtype.H_ArenaGetShopInfo, S2C_RefreshNewArenaMall);

        //默认打开第一次
        GameCenter.systemSettingMng.FirstOpen = true;
        //当前时间的默认值
        GameCenter.systemSettingMng.HereCurTime = 0;

        arenaSeasonInfoList.Clear();
        InitArenaSeasonRewardsInfoList();
        // Reward states and the shop cache are reset so values from an earlier session are not
        // shown before the server sends fresh ones. Task fields, arenaData, records and the lineup
        // are left as they were.
        EveryRewardState = ArenaRewardState.NoReward;
        LimitRewardState = ArenaRewardState.NoReward;
        arenaMallDic.Clear();
    }

    /// <summary>
    /// Removes the handlers Init adds and resets the same two system-setting values. It leaves
    /// arena data, lists and states untouched; the resets a rebuilt manager needs happen in Init.
    /// </summary>
    private void UnRegist()
    {
        MsgHander.UnRegist((int)cmd_def.S2C_Cmd_Arena_GetArena, S2C_GetArena);
        MsgHander.UnRegist((int)cmd_def.S2C_Cmd_Arena_ChallengersList, S2C_ChallengersList);
        MsgHander.UnRegist((int)cmd_def.S2C_Cmd_Arena_RecordInfo, S2C_RecordInfo);
        MsgHander.UnRegist((int)cmd_def.S2C_Cmd_Arena_RefreshSuccess, S2C_RefreshSuccess);
        MsgHander.UnRegist((int)cmd_def.S2C_Cmd_Arena_SetArenaTeamInfo, S2C_SetArenaTeamInfo);

        //竞技场奖励面板
        MsgHander.UnRegist((int)StNetHMtype.H_ArenaGetRewardsInfo, S2C_RefreshNewArenaReward);
        //竞技场荣誉面板数据
        MsgHander.UnRegist((int)StNetHMtype.H_ArenaGetTaskInfo, S2C_RefreshNewArenaTask);
        //竞技场商店面板数据
        MsgHander.UnRegist((int)StNetHMtype.H_ArenaGetShopInfo, S2C_RefreshNewArenaMall);

        //默认打开第一次
        GameCenter.systemSettingMng.FirstOpen = true;
        //当前时间的默认值
        GameCenter.systemSettingMng.HereCurTime = 0;
    }

    #endregion
    #region 网络消息
    /// <summary>
    /// 赛季信息列表(赛季是和系统时间绑定的)
    /// </summary>
    void InitArenaSeasonRewardsInfoList()
    {
        // Takes every non-null entry of the season reward table in the dictionary's value order;
        // nothing is sorted here.
        FDictionary dicTable = ConfigMng.Instance.GetArenaSeasonRewardTable();

        foreach (ArenaSeasonRewardsRef itemInfo in dicTable.Values)
        {
            if (itemInfo != null)
            {
                arenaSeasonInfoList.Add(itemInfo);
            }
        }
    }
    /// <summary>
    /// Holds the latest battle records. S2C_RecordInfo clears and refills this same list, and
    /// Record returns it directly.
    /// </summary>
    protected List<arena_record> recordList = new List<arena_record>();
    protected void S2C_GetArena(Pt _pt)
    {
        pt_arena_info_d22a pt = _pt as pt_arena_info_d22a;
        if (pt != null)
        {
            ArenaData temp = new ArenaData(pt);
            arenaData = temp;
            // The red point tracks remaining challenges. With challengeNum 2 and the arena
            // function open it is added; with 0, or with the function still locked, it is removed.
            // OnGetArenaEvent fires only after arenaData has been replaced.
            if (arenaData.challengeNum > 0 && GameCenter.mainPlayerMng.IsCanOpenFun(FunctionType.Arena))
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.Arena);
            }
            else
            {
                GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.Arena);
            }
            if (OnGetArenaEvent != null)
            {
                OnGetArenaEvent();
            }
        }
    }

    protected void S2C_RecordInfo(Pt _pt)
    {
        // The list is cleared before the cast, so a packet of another type leaves it empty and
        // raises no event. A valid packet replaces the records in the order sent.
        recordList.Clear();
        pt_arena_record_info_d22c pt = _pt as pt_arena_record_info_d22c;
        if (pt != null)
        {
            for (int i = 0; i < pt.records.Count; i++)
            {
                recordList.Add(pt.records[i]);
            }
            if (OnGetRecordEvent != null)
            {
                OnGetRecordEvent();
            }
        }
    }

    protected void S2C_ChallengersList(Pt _pt)
    {
        pt_challenger_reflush_d22b pt = _pt as pt_challenger_reflush_d22b;
        if (pt != null)
        {
            // If no arena info has arrived yet, the challenger list is dropped but
            // OnChallengersChangeEvent still fires, so listeners must cope with a null ArenaData.
            if (arenaData != null)
            {
                arenaData.enemyList.Clear();
                for (int i = 0; i < pt.challengers.Count; i++)
                {
                    arenaData.enemyList.Add(pt.challengers[i]);
                }
            }
            if (OnChallengersChangeEvent != null)
            {
                OnChallengersChangeEvent();
            }
        }
    }
    protected void S2C_RefreshSuccess(Pt _pt)
    {
        pt_arena_reflush_cd_d22d pt = _pt as pt_arena_reflush_cd_d22d;
        if (pt != null)
        {
            // Only retime changes here, and OnRefreshSuccessEvent fires after it is zeroed.
            arenaData.retime = 0;
            if (OnRefreshSuccessEvent != null)
            {
                OnRefreshSuccessEvent();
            }
        }
    }
    /// <summary>
    /// 设置竞技场阵容的返回
    /// </summary>
    /// <param name="_pt"></param>
    protected void S2C_SetArenaTeamInfo(Pt _pt)
    {

        pt_arena_guard_entourage_f031 pt = _pt as pt_arena_guard_entourage_f031;
        if (pt != null)
        {

            // Each guard entry's etype is looked up in the player's own EntourageDic, and types
            // not found there are skipped. This means listInfo can be shorter than the packet's
            // list: three entries with one unknown type give two heroes.
            listInfo.Clear();
            for (int i = 0; i < pt.entourage_list.Count; i++)
            {
                FDictionary emploustlist = GameCenter.newentourageMng.EntourageDic;
                if (emploustlist.ContainsKey((int)pt.entourage_list[i].etype))
                {
                    NewEntourageInfo sysInfo = (emploustlist[(int)pt.entourage_list[i].etype]) as NewEntourageInfo;
                    listInfo.Add(sysInfo);
                }
            }

            // The red point is checked after the list is rebuilt and before listeners run, so both
            // see the same count.
            CheckRedPoint();

            if (OnSetArenaTeamEvent != null)
            {
                OnSetArenaTeamEvent();
            }
        }
    }

    void CheckRedPoint()
    {
        // The allowed hero count comes from the reincarnation config for the player's current
        // reincarnation value and profession. With heronum 3 and two heroes placed, the
        // SetArenaTeam red point is added; with three or more, it is removed.
        int num = ConfigMng.Instance.GetReincarnationNumRef(GameCenter.reincarnationMng.GetTime, GameCenter.mainPlayerMng.MainPlayerInfo.Prof).heronum;
        if (listInfo.Count < num)
        {
            GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.SetArenaTeam);
        }
        else
        {
            GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.SetArenaTeam);
        }
    }

    /// <summary>
    /// 竞技场每日奖励更新
    /// </summary>
    protected void S2C_RefreshNewArenaReward(Pt _pt)
    {
        pt_arnea_season_info_f073 pt = _pt as pt_arnea_season_info_f073;
        if (pt != null)
        {
            // The raw season_state and time_state numbers are cast straight into ArenaRewardState
            // with no range check, so a number outside the enum's members is stored as it is.
            EveryRewardState = (ArenaRewardState)pt.season_state;
            LimitRewardState = (ArenaRewardState)pt.time_state;

            //通知面板更新
            if (OnArenaRewardUpdate != null)
            {
                OnArenaRewardUpdate();
            }
        }
    }

    /// <summary>
    /// 竞技场任务更新
    /// </summary>
    protected void S2C_RefreshNewArenaTask(Pt _pt)
    {
        pt_arnea_task_info_f074 pt = _pt as pt_arnea_task_info_f074;
        if (pt != null)
        {
            // All three task values are overwritten from one packet before OnArenaTaskUpdate
            // fires, so listeners never see a mix of old and new task data.
            ArenaTaskId = (int)pt.task_id;
            ArenaTaskNum = (int)pt.count;
            ArenaTaskState = (ArenaRewardState)pt.status;

            //通知面板更新
            if (OnArenaTaskUpdate != null)
            {
                OnArenaTaskUpdate();
            }
        }
    }

    /// <summary>
    /// 竞技场商店信息更新
    /// </summary>
    protected void S2C_RefreshNewArenaMall(Pt _pt)
    {
        pt_arnea_store_info_f075 pt = _pt as pt_arnea_store_info_f075;
        if (pt != null)
        {
            for (int i = 0; i < pt.list.Count; i++)
            {
                // New ids are added and known ones are overwritten with the latest packet entry.
                // If one packet repeats an id, the later entry wins.
                if (arenaMallDic.ContainsKey((int)pt.list[i].id) == false)
                {
                    arenaMallDic.Add((int)pt.list[i].id, pt.list[i]);
                }
                else
                {
                    arenaMallDic[(int)pt.list[i].id] = pt.list[i];
                }
            }

            //通知面板更新
            if (OnArenaMallUpdate != null)
            {
                OnArenaMallUpdate();
            }
        }
    }
    #endregion
    #region 客户端请求
    /// <summary>
    /// Each request method sends one action packet and returns at once. State changes only when a
    /// reply reaches one of the handlers registered in Init.
    /// </summary>
    public void C2S_AskArenaInfo()
    {
        NetMsgMng.SendMsg(new pt_action_d002()
        {
            action = (int)cmd_def.C2S_Cmd_Arena_Ask_ArenaInfo
        });
    }
    public void C2S_RefreshChallengers()
    {
        NetMsgMng.SendMsg(new pt_action_d002()
        {
            action = (int)cmd_def.C2S_Cmd_Arena_Ask_ChallengersList
        });
    }
    public void C2S_AskRecord()
    {
        NetMsgMng.SendMsg(new pt_action_d002()
        {
            action = (int)cmd_def.C2S_Cmd_Arena_Ask_RecordInfo
        });
    }
    public void C2S_AskResetCD()
    {
        NetMsgMng.SendMsg(new pt_action_d002()
        {
            action = (int)cmd_def.C2S_Cmd_Arena_Ask_Reset_CD
        });
    }
    /// <summary>
    /// Sends the target's id and rank together as the two data fields of one packet.
    /// </summary>
    public void C2S_AskChallenge(ulong _id, ulong _rank)
    {
        NetMsgMng.SendMsg(new pt_action_two_int_d012()
        {
            data_One = _id,
            data_Two = _rank,
            action = (int)cmd_def.C2S_Cmd_Arena_Ask_Challenge
        });
    }
    public void C2S_BuyArenaNum()
    {
        NetMsgMng.SendMsg(new pt_action_d002()
        {
            action = (int)cmd_def.C2S_Cmd_Arena_Ask_BuyArenaNum
        });
    }

    /// <summary>
    /// 设置竞技场出战次数排序
    /// </summary>
    public void C2S_SetArenaFightNum(List<int> _list)
    {
        // Ids are sent in the order of _list, so the caller's ordering reaches the server
        // unchanged. Each int is cast to uint on the way.
        pt_action_list_f014 pt = new pt_action_list_f014();
        pt.action = (int)cmd_def.C2S_Cmd_Arena_Ask_Guard_Set;
        List<id_list> idlist = new List<id_list>();
        for (int i = 0, imax = _list.Count; i < imax; i++)
        {
            id_list temp = new id_list();
            temp.id = (uint)_list[i];
            idlist.Add(temp);
        }
        pt.id_list = idlist;
        NetMsgMng.SendMsg(pt);
    }
    /// <summary>
    /// 布阵界面信息
    /// </summary>
    public void C2S_AsSetArenaInfo()
    {
        NetMsgMng.SendMsg(new pt_action_d002()
        {
            action = (int)cmd_def.C2S_Cmd_Arena_Ask_Guard_Info
        });
    }

    /// <summary>
    /// 年轮竞技场发包 申请竞技场奖励信息协议
    /// </summary>
    public void C2S_AskNewArenaRewardInfo()
    {
        NetMsgMng.SendMsg(new pt_action_d002()
        {
            action = (int)StNetCSType.C_RequestArenaRewardInfo
        });
    }
    /// <summary>
    /// 请求个人季度信息
    /// </summary>
    public void C2S_AskNewArenaPersonalInfo()
    {
        NetMsgMng.SendMsg(new pt_action_d002()
        {
            action = (int)StNetCSType.C_RefreshArenaPersonalInfo
        });
    }
    /// <summary>
    /// 请求领取竞技场任务奖励
    /// </summary>
    /// <param name="_id"></param>
    public void C2S_AskNewArenaReceiveRewardInfo(int _id)
    {
        // The task id goes out widened to ulong in the single data field.
        NetMsgMng.SendMsg(new pt_action_int_d003()
        {
            action = (int)StNetCSType.C_ReceiveArenaTask,
            data = (ulong)_id
        });
    }
    /// <summary>
    /// 购买竞技场商店物品
    /// </summary>
    /// <param name="_id"></param>
    /// <param name="_num"></param>
    public void C2S_AskNewArenaBuyShopInfo(int _id, int _num)
    {
        // Item id and quantity are each cast to ulong. A negative int would wrap to a very large
        // value, so callers must pass non-negative numbers.
        NetMsgMng.SendMsg(new pt_action_two_int_d012()
        {
            data_One = (ulong)_id,
            data_Two = (ulong)_num,
            action = (int)StNetCSType.C_ReceiveArenaShopReward
        });
    }
    /// <summary>
    /// 领取每日奖励
    /// </summary>
    public void C2S_AskReceiveNewArenaReward()
    {
        NetMsgMng.SendMsg(new pt_action_d002()
        {
            action = (int)StNetCSType.C_ReceiveArenaReward
        });
    }
    /// <summary>
    /// 请求年轮竞技场个人数据刷新
    /// </summary>
    public void C2S_AskRefreshNewArenaInfo()
    {
        NetMsgMng.SendMsg(new pt_action_d002()
        {
            action = (int)StNetCSType.C_ArenaPlayerRefreshInfo
        });
    }
    /// <summary>
    /// 竞技场购买鼓舞
    /// </summary>
    public void C2S_AskBuyNewArenaInspire()
    {
        NetMsgMng.SendMsg(new pt_action_d002()
        {
            action = (int)StNetCSType.C_ArenaBuySpirit
        });
    }
    #endregion
    #region Get&Set
    /// <summary>
    /// Null before the first arena info packet; callers need to check it.
    /// </summary>
    public ArenaData ArenaData
    {
        get
        {
            return arenaData;
        }
    }

    /// <summary>
    /// Returns the live list, not a copy, and its contents change whenever a record packet arrives.
    /// </summary>
    public List<arena_record> Record
    {
        get
        {
            return recordList;
        }
    }

    protected bool isInArena = false;
    /// <summary>
    /// A plain flag set and read from outside; nothing in this class sets it, and no event is
    /// raised when it changes.
    /// </summary>
    public bool IsInArena
    {
        get
        {
            return isInArena;
        }
        set
        {
            isInArena = value;
        }
    }
    #endregion
}
