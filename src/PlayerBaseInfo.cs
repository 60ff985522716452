using System.Collections.Generic;

/// <summary>
/// A player's info over its PlayerBaseData: name, class, camp, level and the values shown about
/// any player (self, others, the characters of the select and create screens).
/// </summary>
public class PlayerBaseInfo : ActorInfo
{
    protected MountInfo curMountInfo;

    public System.Action OnMountUpdate;

    public PlayerBaseInfo(PlayerBaseData _data)
    {
        od = _data;
    }

    protected PlayerBaseData Data
    {
        get { return od as PlayerBaseData; }
    }

    public string Name
    {
        get { return Data.name; }
    }

    public int Prof
    {
        get { return Data.prof; }
    }

    public int Camp
    {
        get { return Data.camp; }
    }

    public int Level
    {
        get { return (int)GetBaseValue(ActorBaseTag.Level); }
    }

    public int PeakLv
    {
        get { return (int)GetBaseValue(ActorBaseTag.PeakLv); }
    }

    public int FightValue
    {
        get { return (int)GetBaseValue(ActorBaseTag.FightValue); }
    }

    public int VipLev
    {
        get { return (int)GetBaseValue(ActorBaseTag.VipLevel); }
    }

    public int CosmeticID
    {
        get { return Data.cosmeticID; }
    }

    public int HeadIconID
    {
        get { return Data.headIconId; }
    }

    public string GuildName
    {
        get { return Data.guildName; }
    }

    public int TitleID
    {
        get { return Data.titleID; }
    }

    public int LastLoginTime
    {
        get { return Data.lastLoginTime; }
    }

    public List<int> EquipTypeList
    {
        get { return Data.equipTypeList; }
    }

    public int CurHP
    {
        get { return (int)GetBaseValue(ActorBaseTag.CurHP); }
    }

    public int MaxHP
    {
        get { return GetPropertyValue(ActorPropertyTag.HPLIMIT); }
    }

    public bool IsAlive
    {
        get { return CurHP > 0 || MaxHP == 0; }
    }

    public MountInfo CurMountInfo
    {
        get { return curMountInfo; }
    }

    public void UpdateMount(MountInfo _info)
    {
        curMountInfo = _info;
        if (OnMountUpdate != null)
        {
            OnMountUpdate();
        }
    }

    public void UpdateGuildName(string _name)
    {
        Data.guildName = _name;
    }

    public void UpdateTitle(int _titleID)
    {
        Data.titleID = _titleID;
    }

    /// <summary>
    /// The first skill of the class (by skill field), played on the create screen.
    /// </summary>
    public int CreateAbilityID
    {
        get
        {
            List<SkillMainConfigRef> skills = ConfigMng.Instance.GetProfSkillList(Prof);
            return skills == null || skills.Count == 0 ? 0 : skills[0].skillId;
        }
    }
}
