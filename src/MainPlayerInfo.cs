/*
 * Builds the player's own info from the login packet pt_usr_info_b102, filling PlayerBaseData's
 * base-value and property dictionaries. Typed read-only properties then expose these, mostly
 * through GetBaseValue. Later messages change it through EnterScene, EndCollect and UpdateName,
 * and each raises its own event after the state has changed. Entering a scene sets the scene id
 * and clears the waiting-to-fly flag together.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// The player's own info, built from pt_usr_info_b102: currencies, points, progress, the current
/// scene and position.
/// </summary>
public class MainPlayerInfo : PlayerBaseInfo
{
    protected int sceneID = 0;
    protected bool isWaitingFly = false;
    protected int collectTargetID = 0;

    public System.Action<int> OnSceneChange;
    public System.Action<int, bool> OnCollectEnd;
    public System.Action<string> OnNameUpdate;

    public MainPlayerInfo(pt_usr_info_b102 _info)
        : base(new PlayerBaseData())
    {
        PlayerBaseData data = Data;
        data.serverInstanceID = _info.id;
        data.name = _info.name;
        data.prof = (int)_info.prof;
        data.camp = (int)_info.camp;
        data.cosmeticID = (int)_info.model_clothes;
        data.guildName = _info.guild_name;
        data.campLeaderID = (CampLeaderTag)_info.camp_leader;
        data.createTime = (int)_info.create_time;
        data.starCount = (int)_info.sum_star;
        // Resource entries are written after these, so a resource type that maps to one of these
        // tags replaces the value set here.
        data.baseValueDic[ActorBaseTag.Level] = _info.level;
        data.baseValueDic[ActorBaseTag.Exp] = _info.exp;
        data.baseValueDic[ActorBaseTag.Coin] = _info.gold;
        data.baseValueDic[ActorBaseTag.Diamond] = _info.money;
        data.baseValueDic[ActorBaseTag.BindDiamond] = _info.binding_coin;
        data.baseValueDic[ActorBaseTag.CurHP] = _info.cur_hp;
        data.baseValueDic[ActorBaseTag.CurMP] = _info.cur_mp;
        data.baseValueDic[ActorBaseTag.Honor] = _info.honor;
        data.baseValueDic[ActorBaseTag.MilitaryLv] = _info.military_lev;
        data.baseValueDic[ActorBaseTag.FightValue] = _info.fighting;
        data.baseValueDic[ActorBaseTag.PeakLv] = _info.paragon_level;
        data.baseValueDic[ActorBaseTag.VipLevel] = _info.vip_lev;
        data.baseValueDic[ActorBaseTag.VipExp] = _info.vip_exp;
        data.baseValueDic[ActorBaseTag.DungeonID] = _info.scene_lev;
        data.propertyValueDic[ActorPropertyTag.HPLIMIT] = (int)_info.limit_hp;
        data.propertyValueDic[ActorPropertyTag.MPLIMIT] = (int)_info.limit_mp;
        attack = (int)_info.atk;
        intelligence = (int)_info.wis;
        guideStep = (int)_info.guide_code;
        // equipTypeList is appended to, not cleared, so it keeps whatever the new PlayerBaseData
        // already held.
        for (int i = 0; i < _info.equip_id_list.Count; i++)
        {
            data.equipTypeList.Add((int)_info.equip_id_list[i].equip_id);
        }
        // Every other currency and point comes as (type, amount).
        for (int i = 0; i < _info.resource_list.Count; i++)
        {
            // The server type number is cast straight to ActorBaseTag, so both must use the same
            // numbering; e.g. a type of 5 sets the tag whose value is 5.
            data.baseValueDic[(ActorBaseTag)(int)_info.resource_list[i].type] = _info.resource_list[i].num;
        }
    }

    /// <summary>
    /// Field initializers run before the constructor body, so the values the constructor set above
    /// stay.
    /// </summary>
    protected int attack = 0;
    protected int intelligence = 0;
    protected int guideStep = 0;

    public int SceneID
    {
        get { return sceneID; }
    }

    /// <summary>
    /// Takes the scene and position the server puts the player in.
    /// </summary>
    public void EnterScene(pt_req_load_scene_b104 _info)
    {
        // The start position and direction go to od, and StartPos and Dir read them back.
        sceneID = (int)_info.scene;
        od.startPosX = _info.x;
        od.startPosY = _info.y;
        od.startPosZ = _info.z;
        od.dir = (int)_info.dir;
        // Entering a scene ends any wait to fly. OnSceneChange gets the new scene id only after
        // all fields are set.
        isWaitingFly = false;
        if (OnSceneChange != null)
        {
            OnSceneChange(sceneID);
        }
    }

    public UnityEngine.Vector3 StartPos
    {
        get { return new UnityEngine.Vector3(od.startPosX, od.startPosY, od.startPosZ); }
    }

    public int Dir
    {
        get { return od.dir; }
    }

    public bool IsWaitingFly
    {
        get { return isWaitingFly; }
        set { isWaitingFly = value; }
    }

    public int CollectTargetID
    {
        get { return collectTargetID; }
        set { collectTargetID = value; }
    }

    public void EndCollect(int _targetID, bool _succeed)
    {
        // The collect target is cleared before OnCollectEnd runs, so handlers see CollectTargetID
        // as 0 and get the ended target as an argument.
        collectTargetID = 0;
        if (OnCollectEnd != null)
        {
            OnCollectEnd(_targetID, _succeed);
        }
    }

    /// <summary>
    /// The amount of a currency or point, by its server resource id.
    /// </summary>
    public ulong GetIDToResource(ActorBaseTag _tag)
    {
        // Resources from resource_list are stored under their cast type, so passing that tag
        // returns the last amount written for it.
        return GetBaseValue(_tag);
    }

    /// <summary>
    /// DungeonID holds the packet's scene_lev, and several of these getters cast ulong values to
    /// int.
    /// </summary>
    public int DungeonID { get { return (int)GetBaseValue(ActorBaseTag.DungeonID); } }
    public ulong GoldCount { get { return GetBaseValue(ActorBaseTag.Coin); } }
    public ulong DiamondCount { get { return GetBaseValue(ActorBaseTag.Diamond); } }
    public ulong BindDiamondCount { get { return GetBaseValue(ActorBaseTag.BindDiamond); } }
    public int CurVipLevel { get { return VipLev; } }
    public int CurVipExp { get { return (int)GetBaseValue(ActorBaseTag.VipExp); } }
    public int CurFightVal { get { return FightValue; } }
    public ulong HeroSkillPoint { get { return GetBaseValue(ActorBaseTag.HeroSkillPoint); } }
    public int TalentPointCount { get { return (int)GetBaseValue(ActorBaseTag.TalentPoint); } }
    public ulong FriendCoinCount { get { return GetBaseValue(ActorBaseTag.FriendCoin); } }
    public int MeltingValue { get { return (int)GetBaseValue(ActorBaseTag.EquipMeltingValue); } }
    public int HeroSummonPoint { get { return (int)GetBaseValue(ActorBaseTag.HeroSummonPoint); } }
    public int HeroExchangePoint { get { return (int)GetBaseValue(ActorBaseTag.HeroExChangePoint); } }
    public int GoblinStoreMoney { get { return (int)GetBaseValue(ActorBaseTag.GoblinStore); } }
    public int HomeMatrielCount { get { return (int)GetBaseValue(ActorBaseTag.HomeMatriel); } }
    public ulong CurHonor { get { return GetBaseValue(ActorBaseTag.Honor); } }
    public ulong CurEmblem { get { return GetBaseValue(ActorBaseTag.Emblem); } }
    public int GuideStep { get { return guideStep; } set { guideStep = value; } }
    public int Attack { get { return attack; } }
    public int Intelligence { get { return intelligence; } }
    public string GoldCountText { get { return GoldCount.ToString(); } }
    public string HomeMatrielCountText { get { return HomeMatrielCount.ToString(); } }
    public string CurExpStr { get { return CurExp.ToString(); } }
    public string MaxExpStr { get { return MaxExp.ToString(); } }

    /// <summary>
    /// The player was renamed.
    /// </summary>
    public void UpdateName(string _name)
    {
        // The name is set before OnNameUpdate runs, so handlers that read the info see the new
        // name.
        Data.name = _name;
        if (OnNameUpdate != null)
        {
            OnNameUpdate(_name);
        }
    }

    /// <summary>
    /// Boss challenge on auto unless the player switched it off (state 1).
    /// </summary>
    public bool IsAotoChallengeBoss
    {
        // Only a ChallengeBossState of 0 means auto; any other value, not only 1, turns it off.
        get { return GetBaseValue(ActorBaseTag.ChallengeBossState) == 0; }
    }

    public bool IsJoinedGuild
    {
        get { return !string.IsNullOrEmpty(GuildName); }
    }

    /// <summary>
    /// The level cap: one level a row of the experience table.
    /// </summary>
    public int PlayMaxLevel
    {
        // The cap equals the number of experience table rows; e.g. 100 rows give level 100.
        get { return ConfigMng.Instance.GetPlayerExpRefTableCount(); }
    }

    /// <summary>
    /// The reward item, when it fits this player's class.
    /// </summary>
    public List<EquipmentInfo> GetRewardListAlongProf(int _rewardID)
    {
        List<EquipmentInfo> list = new List<EquipmentInfo>();
        EquipmentInfo info = new EquipmentInfo(_rewardID, EquipmentBelongTo.PREVIEW);
        // NeedProf 0 means any class. E.g. a reward for class 2 is returned to a class 2 player,
        // and an empty list to any other class.
        if (info.NeedProf == 0 || info.NeedProf == Prof)
        {
            list.Add(info);
        }
        return list;
    }
}
