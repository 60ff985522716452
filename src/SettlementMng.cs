/*
 * Receives dungeon and arena settlement packets, keeps their results for the settlement window,
 * and opens it. Dungeon results arrive in 0xF142, cumulative rewards in 0xD173, arena results in
 * 0xD22E and running damage in 0xF143; the first and third both fill dungeonSettlementList and
 * then generate ARENASETTLEMENT. CreateNew either builds an instance or re-registers the one in
 * GameCenter after UnRegist has cleared its lists and flags.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 副本与竞技场的结算数据,收到结算后打开结算界面
/// </summary>
public class SettlementMng
{
    #region 事件

    /// <summary>
    /// 副本中自己造成的伤害更新
    /// </summary>
    public Action OnDungeonDamegeUpdate;
    /// <summary>
    /// 副本失败
    /// </summary>
    public Action OnDungeonFailUpdate;

    #endregion

    #region 字段

    /// <summary>
    /// 本次结算的副本类型(公会战由GuildMng设置)
    /// </summary>
    public DungeonsType DungeonsType = DungeonsType.NORMAL;
    /// <summary>
    /// 公会战结果(公会战结算时由GuildMng设置)
    /// </summary>
    public pt_ggb_battle_result_e207 ggbBattleResult;
    /// <summary>
    /// 普通副本结算的奖励展示中,展示完后置为false
    /// </summary>
    public bool isSettleNormalDungeon = false;
    /// <summary>
    /// 失败后需要打开变强界面,打开后置为false
    /// </summary>
    public bool NeedStongWnd = false;
    /// <summary>
    /// 本次结算的奖励
    /// </summary>
    public List<DungeonInfo> dungeonSettlementList = new List<DungeonInfo>();
    /// <summary>
    /// 累计的奖励
    /// </summary>
    public List<EquipmentInfo> totalRewardList = new List<EquipmentInfo>();
    /// <summary>
    /// 副本中自己的伤害,以及伤害的显示类型(排行元素ID)
    /// </summary>
    public int dungeonDamamage = 0;
    /// <summary>
    /// Set from the packet's type together with dungeonDamamage; UnRegist sets both to 0.
    /// </summary>
    public int dungeonDamageType = 0;

    /// <summary>
    /// Last settlement outcome, written by both the dungeon and the arena handler; Fail until a
    /// packet arrives. UnRegist does not reset these private values, so they keep the last
    /// settlement's data.
    /// </summary>
    protected SettlementResult dgResult = SettlementResult.Fail;
    protected AdventureType adventureType = AdventureType.None;
    protected int dgSettlementCoin = 0;
    protected int dgSettlementExp = 0;
    protected int dgSettlementDamage = 0;
    protected int trialSettlementCoin = 0;
    protected int trialSettlementExp = 0;
    protected int guildDGBossAllHp = 0;

    /// <summary>
    /// Arena-only fields, written by the 0xD22E handler and not touched by dungeon settlements, so
    /// after a dungeon they still hold the previous arena result.
    /// </summary>
    protected int rankUp = 0;
    protected int newRank = 0;
    protected int selfLev = 0;
    protected string selfName = string.Empty;
    protected int selfFight = 0;
    protected int challedHeadId = 0;
    protected int challedLev = 0;
    protected string challedName = string.Empty;
    protected int challedFight = 0;
    /// <summary>
    /// Damage and healing per unit, keyed by server id; an id repeated in one packet keeps only its
    /// last value.
    /// </summary>
    protected Dictionary<ulong, int> damageCountList = new Dictionary<ulong, int>();
    protected Dictionary<ulong, int> treatCountList = new Dictionary<ulong, int>();

    #endregion

    #region 属性

    public SettlementResult DGResult
    {
        get { return dgResult; }
    }

    public AdventureType AdventureType
    {
        get { return adventureType; }
    }

    public int DGSettlementCoin
    {
        get { return dgSettlementCoin; }
    }

    public int DGSettlementExp
    {
        get { return dgSettlementExp; }
    }

    public int DGSettlementDamage
    {
        get { return dgSettlementDamage; }
    }

    /// <summary>
    /// 试炼累计获得的金币
    /// </summary>
    public int TrialSettlementCoin
    {
        get { return trialSettlementCoin; }
    }

    /// <summary>
    /// 试炼累计获得的经验
    /// </summary>
    public int TrialSettlementExp
    {
        get { return trialSettlementExp; }
    }

    /// <summary>
    /// 公会副本boss剩余血量(百分比)
    /// </summary>
    public int GuildDGBossAllHp
    {
        get { return guildDGBossAllHp; }
    }

    /// <summary>
    /// 竞技场提升的名次
    /// </summary>
    public int RankUp
    {
        get { return rankUp; }
    }

    /// <summary>
    /// 竞技场当前名次
    /// </summary>
    public int NewRank
    {
        get { return newRank; }
    }

    public int SelfLev
    {
        get { return selfLev; }
    }

    public string SelfName
    {
        get { return selfName; }
    }

    public int SelfFight
    {
        get { return selfFight; }
    }

    /// <summary>
    /// 被挑战者的头像(按职业)
    /// </summary>
    public int ChalledHeadId
    {
        get { return challedHeadId; }
    }

    public int ChalledLev
    {
        get { return challedLev; }
    }

    public string ChalledName
    {
        get { return challedName; }
    }

    public int ChalledFight
    {
        get { return challedFight; }
    }

    /// <summary>
    /// 竞技场各单位造成的伤害,key为单位的服务端ID
    /// </summary>
    public Dictionary<ulong, int> DamageCountList
    {
        get { return damageCountList; }
    }

    /// <summary>
    /// 竞技场各单位的治疗量,key为单位的服务端ID
    /// </summary>
    public Dictionary<ulong, int> TreatCountList
    {
        get { return treatCountList; }
    }

    #endregion

    #region 构造

    /// <summary>
    /// Checks GameCenter.settlementMng, so calling it again returns the same instance with its
    /// handlers registered once rather than adding a second set.
    /// </summary>
    public static SettlementMng CreateNew()
    {
        if (GameCenter.settlementMng == null)
        {
            SettlementMng settlementMng = new SettlementMng();
            settlementMng.Init();
            return settlementMng;
        }
        GameCenter.settlementMng.UnRegist();
        GameCenter.settlementMng.Init();
        return GameCenter.settlementMng;
    }

    protected void Init()
    {
        //61762 f142 副本结算
        MsgHander.Regist(0xF142, S2C_GotDGSettlement);
        //53619 d173 累计奖励
        MsgHander.Regist(0xD173, S2C_GotTotalRewards);
        //53806 d22e 竞技场结算
        MsgHander.Regist(0xD22E, S2C_GotArenaSettlement);
        //61763 f143 副本伤害
        MsgHander.Regist(0xF143, S2C_GotDungeonDamage);
    }

    /// <summary>
    /// Unregisters the four handlers and clears the lists, flags and damage values; the private
    /// result and arena fields are not reset here.
    /// </summary>
    protected void UnRegist()
    {
        MsgHander.UnRegist(0xF142, S2C_GotDGSettlement);
        MsgHander.UnRegist(0xD173, S2C_GotTotalRewards);
        MsgHander.UnRegist(0xD22E, S2C_GotArenaSettlement);
        MsgHander.UnRegist(0xF143, S2C_GotDungeonDamage);
        dungeonSettlementList.Clear();
        totalRewardList.Clear();
        damageCountList.Clear();
        treatCountList.Clear();
        DungeonsType = DungeonsType.NORMAL;
        ggbBattleResult = null;
        isSettleNormalDungeon = false;
        NeedStongWnd = false;
        dungeonDamamage = 0;
        dungeonDamageType = 0;
    }

    #endregion

    #region S2C

    protected void S2C_GotDGSettlement(Pt _info)
    {
        pt_copy_settlement_f142 pt = _info as pt_copy_settlement_f142;
        if (pt != null)
        {
            // Casts the raw packet values straight to SettlementResult, AdventureType and
            // DungeonsType, so the server's numbering has to match these enums; the packet's
            // dungeon type overwrites any value set before.
            dgResult = (SettlementResult)pt.result;
            adventureType = (AdventureType)pt.type;
            DungeonsType = (DungeonsType)pt.dungeons_type;
            dgSettlementCoin = (int)pt.coin;
            dgSettlementExp = (int)pt.exp;
            dgSettlementDamage = (int)pt.damage;
            trialSettlementCoin = (int)pt.trial_coin;
            trialSettlementExp = (int)pt.trial_exp;
            guildDGBossAllHp = (int)pt.boss_hp;
            // Replaced, not appended, so the list holds only this settlement's rewards.
            dungeonSettlementList.Clear();
            for (int i = 0; i < pt.rewards.Count; i++)
            {
                dungeonSettlementList.Add(new DungeonInfo(pt.rewards[i]));
            }
            // True only for a normal dungeon that actually gave rewards; e.g. a normal run with 0
            // rewards leaves it false.
            isSettleNormalDungeon = DungeonsType == DungeonsType.NORMAL && dungeonSettlementList.Count > 0;
            // On failure NeedStongWnd is set and OnDungeonFailUpdate is raised before the window
            // is generated; a win leaves NeedStongWnd as it was.
            if (dgResult == SettlementResult.Fail)
            {
                NeedStongWnd = true;
                if (OnDungeonFailUpdate != null)
                {
                    OnDungeonFailUpdate();
                }
            }
            // The dungeon result opens the same ARENASETTLEMENT window as the arena result.
            GameCenter.uIMng.GenGUI(GUIType.ARENASETTLEMENT, true);
        }
    }

    /// <summary>
    /// Only stores the cumulative rewards as preview EquipmentInfo items; it raises no event and
    /// opens no window.
    /// </summary>
    protected void S2C_GotTotalRewards(Pt _info)
    {
        pt_copy_rewards_info_d173 pt = _info as pt_copy_rewards_info_d173;
        if (pt != null)
        {
            totalRewardList.Clear();
            for (int i = 0; i < pt.item_list.Count; i++)
            {
                item_list item = pt.item_list[i];
                totalRewardList.Add(new EquipmentInfo((int)item.item_id, (int)item.item_num, EquipmentBelongTo.PREVIEW, (int)item.item_lev));
            }
        }
    }

    protected void S2C_GotArenaSettlement(Pt _info)
    {
        pt_arena_result_d22e pt = _info as pt_arena_result_d22e;
        if (pt != null)
        {
            // Only result 1 counts as a win; any other value, 0 included, is Fail.
            dgResult = pt.result == 1 ? SettlementResult.Win : SettlementResult.Fail;
            // The arena always records AdventureType.Arena and a normal dungeon type, where the
            // dungeon handler reads both from the packet; isSettleNormalDungeon and NeedStongWnd
            // are not touched here.
            adventureType = AdventureType.Arena;
            DungeonsType = DungeonsType.NORMAL;
            rankUp = pt.up_rank;
            newRank = pt.curr_rank;
            selfLev = pt.lev;
            selfName = pt.name;
            selfFight = pt.fighting;
            // The challenged player's profession is stored as the head id.
            challedHeadId = pt.challed_prof;
            challedLev = pt.challed_lev;
            challedName = pt.challed_name;
            challedFight = pt.challed_fighting;
            dungeonSettlementList.Clear();
            for (int i = 0; i < pt.reward.Count; i++)
            {
                dungeonSettlementList.Add(new DungeonInfo(pt.reward[i]));
            }
            // Both tables are cleared first so units from an earlier fight do not linger; the
            // healing entries are read from the damage field of their records.
            damageCountList.Clear();
            for (int i = 0; i < pt.damage_list.Count; i++)
            {
                damageCountList[pt.damage_list[i].id] = (int)pt.damage_list[i].damage;
            }
            treatCountList.Clear();
            for (int i = 0; i < pt.treat_list.Count; i++)
            {
                treatCountList[pt.treat_list[i].id] = (int)pt.treat_list[i].damage;
            }
            GameCenter.uIMng.GenGUI(GUIType.ARENASETTLEMENT, true);
        }
    }

    protected void S2C_GotDungeonDamage(Pt _info)
    {
        pt_copy_damage_f143 pt = _info as pt_copy_damage_f143;
        if (pt != null)
        {
            // Replaces the previous values rather than adding to them, then raises
            // OnDungeonDamegeUpdate.
            dungeonDamageType = (int)pt.type;
            dungeonDamamage = (int)pt.damage;
            if (OnDungeonDamegeUpdate != null)
            {
                OnDungeonDamegeUpdate();
            }
        }
    }

    #endregion

    #region C2S

    /// <summary>
    /// 主角死亡后放弃复活,请求副本结算
    /// </summary>
    public void C2S_AskDGSettlement()
    {
        // Sends a bare action request, code 20069, with no further data.
        pt_action_d002 msg = new pt_action_d002();
        msg.action = 20069;
        NetMsgMng.SendMsg(msg);
    }

    #endregion
}
