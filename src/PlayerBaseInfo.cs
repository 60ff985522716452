using System.Collections.Generic;

/// <summary>
/// A player's info over its PlayerBaseData: name, class, camp, level and the values shown about
/// any player (self, others, the characters of the select and create screens).
/// </summary>
public class PlayerBaseInfo : ActorInfo
{
    protected MountInfo curMountInfo;

    public System.Action OnMountUpdate;
    /// <summary>
    /// The mount is ridden (true) or left; the second value tells the mount's data changed too.
    /// </summary>
    public System.Action<bool, bool> OnMountRideStateUpdate;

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

    public int HeadIconId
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

    public int CurExp
    {
        get { return (int)GetBaseValue(ActorBaseTag.Exp); }
    }

    /// <summary>
    /// The experience the current level needs (experience table); 0 past the table's end.
    /// </summary>
    public int MaxExp
    {
        get
        {
            PlayerExpRef expRef = ConfigMng.Instance.GetPlayerExpRef(Level);
            return expRef == null ? 0 : expRef.exp;
        }
    }

    /// <summary>
    /// The equipment worn, by slot: from the full item records when the server sent them, else
    /// from the equipment ids alone.
    /// </summary>
    public Dictionary<EquipSlot, EquipmentInfo> EquipmentDictionary
    {
        get
        {
            Dictionary<EquipSlot, EquipmentInfo> dic = new Dictionary<EquipSlot, EquipmentInfo>();
            if (Data.item_list != null)
            {
                for (int i = 0; i < Data.item_list.Count; i++)
                {
                    EquipmentInfo info = new EquipmentInfo(Data.item_list[i], EquipmentBelongTo.EQUIP);
                    dic[info.Slot] = info;
                }
            }
            else
            {
                for (int i = 0; i < Data.equipTypeList.Count; i++)
                {
                    EquipmentInfo info = new EquipmentInfo(Data.equipTypeList[i], EquipmentBelongTo.EQUIP);
                    dic[info.Slot] = info;
                }
            }
            return dic;
        }
    }

    /// <summary>
    /// The player's gems on an equipment slot, in the order of the slot's gem holes.
    /// </summary>
    public List<DiamondServerData> GetDiamondDataAlongSlot(EquipSlot _slot)
    {
        List<DiamondServerData> result = new List<DiamondServerData>();
        List<DiamondRef> list = ConfigMng.Instance.GetLevDiamondList((int)_slot);
        if (list == null)
        {
            return result;
        }
        List<DiamondRef> sorted = new List<DiamondRef>(list);
        sorted.Sort((a, b) => a.order.CompareTo(b.order));
        for (int i = 0; i < sorted.Count; i++)
        {
            DiamondServerData data = Data.diamondDataList.Find(x => x.LocalData != null && x.LocalData.id == sorted[i].id);
            if (data != null)
            {
                result.Add(data);
            }
        }
        return result;
    }

    /// <summary>
    /// Counts the stars of the equipment worn again (the star effect of the model follows it).
    /// </summary>
    public void UpdateStarEffect()
    {
        if (Data.item_list == null)
        {
            return;
        }
        int stars = 0;
        for (int i = 0; i < Data.item_list.Count; i++)
        {
            stars += (int)Data.item_list[i].star;
        }
        Data.starCount = stars;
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
