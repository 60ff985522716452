/*
 * Keeps the client's copy of the limit boss counts, the system activity states, a boss damage
 * ranking and the snatch boss list. Each is filled only by its own server message and announced
 * through its own event. CreateNew builds a manager or reuses the one on MainPlayerMng,
 * unregistering and clearing it first so its handlers are not registered twice. The limit boss and
 * snatch boss handlers also add or remove the main player's red points; the first reads the
 * activity table that the 0xF021 handler fills. The C2S methods only send action requests, and
 * their answers come back through the registered handlers.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 限时boss(boss之家)与夺宝boss
/// </summary>
public class BossTimeLimitMng
{
    #region 事件

    /// <summary>
    /// 限时boss次数数据更新
    /// </summary>
    public Action OnLimitBossInfoEvent;
    /// <summary>
    /// 系统活动开启状态更新
    /// </summary>
    public Action OnLimitBossActiveOpenEvent;
    /// <summary>
    /// 伤害排行更新
    /// </summary>
    public Action OnLimitBossRankListUpdate;
    /// <summary>
    /// 夺宝boss信息更新,参数为消息的类型
    /// </summary>
    public Action<int> OnGetSBossInfoRedUpdate;

    #endregion

    #region 字段

    /// <summary>
    /// Replaced as a whole by each 0xF020 message and reset to null by UnRegist, so readers must
    /// handle null.
    /// </summary>
    protected BossTimeLimitInfo curInfo = null;
    /// <summary>
    /// 系统活动,key为活动ID
    /// </summary>
    protected Dictionary<int, system_activity_info> activityDic = new Dictionary<int, system_activity_info>();
    /// <summary>
    /// 夺宝boss列表
    /// </summary>
    protected List<melleboss_list> snatchBossList = new List<melleboss_list>();

    /// <summary>
    /// 伤害排行所属的排行榜类型
    /// </summary>
    public RankingDataType rankType;
    /// <summary>
    /// 伤害排行
    /// </summary>
    public List<worldboss_damage_info> rankList = new List<worldboss_damage_info>();

    #endregion

    #region 属性

    /// <summary>
    /// 限时boss次数数据,服务端未发送前为null
    /// </summary>
    public BossTimeLimitInfo GetCurInfo
    {
        get { return curInfo; }
    }

    #endregion

    #region 构造

    /// <summary>
    /// On first use this returns a fresh, registered instance for the caller to store. Later calls
    /// keep the same object but unregister and clear it before registering again.
    /// </summary>
    public static BossTimeLimitMng CreateNew(MainPlayerMng _main)
    {
        if (_main.bossTimeLimitMng == null)
        {
            BossTimeLimitMng bossTimeLimitMng = new BossTimeLimitMng();
            bossTimeLimitMng.Init();
            return bossTimeLimitMng;
        }
        _main.bossTimeLimitMng.UnRegist();
        _main.bossTimeLimitMng.Init();
        return _main.bossTimeLimitMng;
    }

    protected void Init()
    {
        //61472 f020 限时boss次数
        MsgHander.Regist(0xF020, S2C_GotLimitBossInfo);
        //61473 f021 全部系统活动
        MsgHander.Regist(0xF021, S2C_GotAllSystemActivity);
        //61736 f128 boss伤害排行
        MsgHander.Regist(0xF128, S2C_GotDamageRank);
        //61529 f059 夺宝boss信息
        MsgHander.Regist(0xF059, S2C_GotSnatchBossInfo);
    }

    /// <summary>
    /// Besides removing the four handlers, this drops all received data, so a reused manager starts
    /// empty until the server sends again.
    /// </summary>
    protected void UnRegist()
    {
        MsgHander.UnRegist(0xF020, S2C_GotLimitBossInfo);
        MsgHander.UnRegist(0xF021, S2C_GotAllSystemActivity);
        MsgHander.UnRegist(0xF128, S2C_GotDamageRank);
        MsgHander.UnRegist(0xF059, S2C_GotSnatchBossInfo);
        curInfo = null;
        activityDic.Clear();
        snatchBossList.Clear();
        rankList.Clear();
    }

    #endregion

    #region 访问

    /// <summary>
    /// 系统活动是否处于开启状态
    /// </summary>
    public bool GetActiveIsOpen(int _id)
    {
        system_activity_info info = null;
        // An id the server never sent counts as closed.
        return activityDic.TryGetValue(_id, out info) && info.state == 1;
    }

    /// <summary>
    /// 当前服务器时间是否在系统活动的开放时间内
    /// </summary>
    public bool InOpenTime(int _id)
    {
        system_activity_info info = null;
        if (!activityDic.TryGetValue(_id, out info))
        {
            return false;
        }
        int now = GameCenter.mainPlayerMng.CurTime;
        // The window is half-open: with start 100 and end 200, a time of 100 is inside and a time
        // of 200 is not.
        return info.start_time <= now && now < info.end_time;
    }

    /// <summary>
    /// 系统活动距结束的剩余秒数,未开放为0
    /// </summary>
    public int ActivityTime(int _id)
    {
        system_activity_info info = null;
        if (!activityDic.TryGetValue(_id, out info))
        {
            return 0;
        }
        // Only end_time is read, so an activity that has not started yet still reports time left.
        // For example, end 1000 at time 940 gives 60, and at time 1010 it gives 0 rather than -10.
        int rest = (int)info.end_time - GameCenter.mainPlayerMng.CurTime;
        return rest > 0 ? rest : 0;
    }

    /// <summary>
    /// 夺宝boss中是否有存活的,有则_bossID为第一只存活boss的ID
    /// </summary>
    public bool followBossIsAlive(out int _bossID)
    {
        // The list keeps the server's order, so the first boss with hp above zero is picked; if
        // none is alive, the id is set to 0.
        for (int i = 0; i < snatchBossList.Count; i++)
        {
            if (snatchBossList[i].boss_hp > 0)
            {
                _bossID = (int)snatchBossList[i].boss_id;
                return true;
            }
        }
        _bossID = 0;
        return false;
    }

    #endregion

    #region S2C

    protected void S2C_GotLimitBossInfo(Pt _info)
    {
        pt_system_activity_limitboss_f020 pt = _info as pt_system_activity_limitboss_f020;
        if (pt != null)
        {
            // The red point needs both remaining counts and activity id 1 open. That state comes
            // from the latest 0xF021 list, so until that list arrives the point is removed.
            curInfo = new BossTimeLimitInfo(new BossTimeLimitData(pt));
            if (curInfo.GetTimes > 0 && GetActiveIsOpen(1))
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.LimitBoss);
            }
            else
            {
                GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.LimitBoss);
            }
            if (OnLimitBossInfoEvent != null)
            {
                OnLimitBossInfoEvent();
            }
        }
    }

    protected void S2C_GotAllSystemActivity(Pt _info)
    {
        pt_all_system_activity_f021 pt = _info as pt_all_system_activity_f021;
        if (pt != null)
        {
            for (int i = 0; i < pt.list.Count; i++)
            {
                // Entries are overwritten by id and never removed, so an activity missing from a
                // later list keeps its old state. When an id repeats in one list, the last copy
                // wins.
                activityDic[(int)pt.list[i].id] = pt.list[i];
            }
            if (OnLimitBossActiveOpenEvent != null)
            {
                OnLimitBossActiveOpenEvent();
            }
        }
    }

    protected void S2C_GotDamageRank(Pt _info)
    {
        pt_worldboss_damage_rank_f128 pt = _info as pt_worldboss_damage_rank_f128;
        if (pt != null)
        {
            // Each message replaces the whole ranking along with the type it belongs to.
            rankType = (RankingDataType)pt.type;
            rankList.Clear();
            rankList.AddRange(pt.list);
            if (OnLimitBossRankListUpdate != null)
            {
                OnLimitBossRankListUpdate();
            }
        }
    }

    protected void S2C_GotSnatchBossInfo(Pt _info)
    {
        pt_melleboss_info_f059 pt = _info as pt_melleboss_info_f059;
        if (pt != null)
        {
            snatchBossList.Clear();
            snatchBossList.AddRange(pt.list);
            int bossID = 0;
            // The red point is shown only when rewards remain and at least one boss in the new
            // list is alive.
            if (pt.reward_times > 0 && followBossIsAlive(out bossID))
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.Snatch);
            }
            else
            {
                GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.Snatch);
            }
            if (OnGetSBossInfoRedUpdate != null)
            {
                // The message type is passed on so listeners can tell which snatch boss update
                // arrived.
                OnGetSBossInfoRedUpdate((int)pt.type);
            }
        }
    }

    #endregion

    #region C2S

    /// <summary>
    /// 请求限时boss次数
    /// </summary>
    public void C2S_AskLimitInfo()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = 20014;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// 请求某限时boss副本的信息
    /// </summary>
    public void C2S_AskLimitBossInfo(int _dungeonID)
    {
        // Each request carries the dungeon id in the ulong data field; the answer comes back
        // through the registered message handlers.
        pt_action_int_d003 msg = new pt_action_int_d003();
        msg.action = 20015;
        msg.data = (ulong)_dungeonID;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// 挑战限时boss
    /// </summary>
    public void C2S_ChallengeLimitBoss(int _dungeonID)
    {
        pt_action_int_d003 msg = new pt_action_int_d003();
        msg.action = 20016;
        msg.data = (ulong)_dungeonID;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// 购买限时boss次数
    /// </summary>
    public void C2S_RequestBuyLimitBossNum(ulong _dungeonID)
    {
        pt_action_int_d003 msg = new pt_action_int_d003();
        msg.action = 20017;
        msg.data = _dungeonID;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// 请求限时boss排行榜(与排行榜系统同一请求,类型为RankingDataType)
    /// </summary>
    public void C2S_RequestLimitBossRankInfo(ulong _type)
    {
        pt_action_int_d003 msg = new pt_action_int_d003();
        msg.action = 20013;
        msg.data = _type;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// 请求夺宝boss信息
    /// </summary>
    public void C2S_GetSnatchBossInfo()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = 20018;
        NetMsgMng.SendMsg(msg);
    }

    #endregion
}
