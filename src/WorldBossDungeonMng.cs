/*
 * Keeps the world bosses reported by the server by boss id and picks the highest-level one the
 * main player's level allows; that choice drives the WorldBoss red point and the
 * OnMostLevBossAliveUpdate event. Inspire level and damage rank messages are stored and announced
 * through their own events, and CreateNew resets and reuses an existing instance.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 世界boss
/// </summary>
public class WorldBossDungeonMng
{
    #region 事件

    /// <summary>
    /// 可挑战的最高等级boss的状态
    /// </summary>
    public Action<WorldBossDungeonInfo> OnMostLevBossAliveUpdate;
    /// <summary>
    /// 伤害排行更新
    /// </summary>
    public Action OnRankListUpdate;
    /// <summary>
    /// 鼓舞等级更新
    /// </summary>
    public Action OnInspireLevUpdate;

    #endregion

    #region 字段

    /// <summary>
    /// Keyed by boss id; filled only by S2C_GotWorldBossList and emptied only by UnRegist.
    /// </summary>
    protected Dictionary<int, WorldBossDungeonInfo> bossDic = new Dictionary<int, WorldBossDungeonInfo>();

    /// <summary>
    /// 伤害排行所属的排行榜类型
    /// </summary>
    public RankingDataType rankType;
    /// <summary>
    /// 伤害排行
    /// </summary>
    public List<worldboss_damage_info> rankList = new List<worldboss_damage_info>();
    /// <summary>
    /// 鼓舞表类型(1普通副本,2boss副本)
    /// </summary>
    public int curInspirType = 1;
    /// <summary>
    /// 当前鼓舞等级
    /// </summary>
    public int curInspirLev = 0;

    #endregion

    #region 构造

    public static WorldBossDungeonMng CreateNew()
    {
        if (GameCenter.worldBossDungeonMng == null)
        {
            WorldBossDungeonMng worldBossDungeonMng = new WorldBossDungeonMng();
            worldBossDungeonMng.Init();
            return worldBossDungeonMng;
        }
        // UnRegist removes the handlers and clears bosses and ranks and sets the inspire values
        // back to type 1 and level 0 before Init registers again.
        GameCenter.worldBossDungeonMng.UnRegist();
        GameCenter.worldBossDungeonMng.Init();
        return GameCenter.worldBossDungeonMng;
    }

    protected void Init()
    {
        //61734 f126 世界boss列表
        MsgHander.Regist(0xF126, S2C_GotWorldBossList);
        //61735 f127 鼓舞等级
        MsgHander.Regist(0xF127, S2C_GotInspire);
        //61736 f128 boss伤害排行
        MsgHander.Regist(0xF128, S2C_GotDamageRank);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xF126, S2C_GotWorldBossList);
        MsgHander.UnRegist(0xF127, S2C_GotInspire);
        MsgHander.UnRegist(0xF128, S2C_GotDamageRank);
        bossDic.Clear();
        rankList.Clear();
        curInspirType = 1;
        curInspirLev = 0;
    }

    #endregion

    #region 访问

    /// <summary>
    /// 主角等级可挑战的最高等级的boss,没有时为null
    /// </summary>
    public WorldBossDungeonInfo GetMostLevBoss()
    {
        // Scans all bosses each call; e.g. player level 45 with bosses at 30, 40 and 50 gives the
        // 40 one, and with only the 50 one it gives null.
        int lev = GameCenter.mainPlayerMng.MainPlayerInfo.Level;
        WorldBossDungeonInfo most = null;
        foreach (WorldBossDungeonInfo info in bossDic.Values)
        {
            // Strict greater-than keeps the first boss met among equal levels, which depends on
            // dictionary order.
            if (info.BossLev <= lev && (most == null || info.BossLev > most.BossLev))
            {
                most = info;
            }
        }
        return most;
    }

    /// <summary>
    /// 主角进度变化后重新确定可挑战的boss并通知
    /// </summary>
    public void UpdateDungeonId()
    {
        // The red point is refreshed even when no boss qualifies; the event is raised only when
        // one does.
        RefreshRedPoint();
        WorldBossDungeonInfo most = GetMostLevBoss();
        if (most != null && OnMostLevBossAliveUpdate != null)
        {
            OnMostLevBossAliveUpdate(most);
        }
    }

    /// <summary>
    /// 可挑战boss存活且世界boss副本(9)还有免费次数时显示红点
    /// </summary>
    public void RefreshRedPoint()
    {
        WorldBossDungeonInfo most = GetMostLevBoss();
        DungeonInfo dgInfo = GameCenter.dungeonMng.GetDungeonInfoById(9);
        // A missing dungeon entry or no qualifying boss removes the point as well.
        if (most != null && most.IsBossAlive && dgInfo != null && dgInfo.DGFreeNum > 0)
        {
            GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.WorldBoss);
        }
        else
        {
            GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.WorldBoss);
        }
    }

    #endregion

    #region S2C

    protected void S2C_GotWorldBossList(Pt _info)
    {
        pt_worldboss_list_f126 pt = _info as pt_worldboss_list_f126;
        if (pt != null)
        {
            for (int i = 0; i < pt.list.Count; i++)
            {
                // Entries are overwritten by boss id, and bosses absent from a later list stay in
                // the dictionary.
                bossDic[(int)pt.list[i].boss_id] = new WorldBossDungeonInfo(pt.list[i]);
            }
            // Run after the loop so the choice and the red point see the whole list.
            UpdateDungeonId();
        }
    }

    protected void S2C_GotInspire(Pt _info)
    {
        pt_worldboss_inspire_f127 pt = _info as pt_worldboss_inspire_f127;
        if (pt != null)
        {
            // Only the level is taken from the message; curInspirType is left as it is.
            curInspirLev = (int)pt.current_id;
            if (OnInspireLevUpdate != null)
            {
                OnInspireLevUpdate();
            }
        }
    }

    protected void S2C_GotDamageRank(Pt _info)
    {
        pt_worldboss_damage_rank_f128 pt = _info as pt_worldboss_damage_rank_f128;
        if (pt != null)
        {
            rankType = (RankingDataType)pt.type;
            // The list is replaced, not merged, and rankType follows the same message.
            rankList.Clear();
            rankList.AddRange(pt.list);
            if (OnRankListUpdate != null)
            {
                OnRankListUpdate();
            }
        }
    }

    #endregion

    #region C2S

    /// <summary>
    /// 请求世界boss列表
    /// </summary>
    public void C2S_AskWorldBossList()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = 20019;
        NetMsgMng.SendMsg(msg);
    }

    #endregion
}
