/*
 * Builds one hero ranking reward entry from a CarnivalHeroRef config row and the player's
 * profession. The constructor stores the row before assigning PlayerProf, whose setter turns the
 * row's drop id into preview reward items for that profession. The ranked player's id, player
 * name, hero name and hero fighting value are filled in later by UpdataRewardState and exposed
 * through Name, HeroName and Fighting.
 */
using System.Collections.Generic;
using UnityEngine;

public class OpenServiceHeroInfo
{

    protected int id;

    /// <summary>
    /// 用于配置数据访问
    /// </summary>
    protected CarnivalHeroRef refData = null;

    /// 英雄的战力，用于排行
    protected int fighting;

    /// 奖励物品列表
    protected List<EquipmentInfo> rewardList = new List<EquipmentInfo>();

    /// <summary>
    /// 角色名
    /// </summary>
    protected string name = string.Empty;

    /// <summary>
    /// 英雄名
    /// </summary>
    protected string heroName = string.Empty;

    /// <summary>
    ///  设置玩家的职业，自动初始化奖励物品
    /// </summary>
    public int PlayerProf
    {
        set
        {
            int myProf = value;
            // The drop id comes from refData, which is why the constructor must assign the row
            // before this property; with no row it looks up drop id 0.
            List<DropContentRef> drop = ConfigMng.Instance.GetDropItemListByDropId(RewardID);
            List<DropContentRef> matchedDrop = null;
            if (null != drop)
            {
                matchedDrop = drop.FindAll((DropContentRef temp) =>
                {
                    // Only the first entry of profNeededList is checked, and 0 there means any
                    // profession. Example: for prof 3, entries needing [3, 1] or [0] match, while
                    // [1, 3] and an empty list do not.
                    return temp.profNeededList.Count > 0 &&
                        (temp.profNeededList[0] == myProf ||
                        temp.profNeededList[0] == 0);
                });
            }
            else
            {
                // Missing drop configuration only logs an error, and the entry then has no
                // rewards.
                Debug.LogError("掉落表中找不到：" + RewardID + " 的掉落id配置。");
            }
            if (null != matchedDrop)
            {
                for (int i = 0; i < matchedDrop.Count; i++)
                {
                    int itemId = matchedDrop[i].rewardItemId;
                    int itemNum = matchedDrop[i].rewardNum;
                    // Each matched drop becomes an EquipmentInfo marked PREVIEW, with the drop's
                    // item id and count. Existing entries are kept, so a repeated assignment
                    // duplicates them.
                    rewardList.Add(new EquipmentInfo(itemId, itemNum, EquipmentBelongTo.PREVIEW, 0));
                }
            }
        }
    }

    /// <summary>
    /// 构造
    /// </summary>
    public OpenServiceHeroInfo(CarnivalHeroRef _refData, int _playerProf)
    {
        refData = _refData;
        PlayerProf = _playerProf;

    }

    protected int iD
    {
        // Returns the config row's id, or 0 without a row; the stored id field is never read here.
        get { return refData == null ? 0 : refData.id; }
        set { id = value; }
    }

    /// <summary>
    /// 已处理的，配置表中的数据
    /// </summary>
    protected CarnivalHeroRef RefData
    {
        get { return refData; }
    }

    /// <summary>
    /// 奖励领取信息的ID
    /// </summary>
    public int ID
    {
        get
        {
            return iD;
        }
    }
    /// <summary>
    /// 奖励的描述
    /// </summary>
    public string Des
    {
        get
        {
            return refData == null ? string.Empty : refData.des;
        }
    }

    protected int RewardID
    {
        get
        {
            return refData == null ? 0 : refData.reward;
        }
    }

    public List<EquipmentInfo> RewardList
    {
        get
        {
            // Hands out the same list object, so any change a caller makes alters this entry's
            // rewards.
            return rewardList;
        }
    }

    /// <summary>
    /// 更新玩家达到该排位的信息
    /// </summary>
    public void UpdataRewardState(int _id, string _name, string _heroName, int _fighting)
    {
        id = _id;
        name = _name;
        heroName = _heroName;
        fighting = _fighting;
    }

    /// <summary>
    /// 角色名
    /// </summary>
    public string Name
    {
        get { return name; }
    }

    /// <summary>
    /// 英雄名
    /// </summary>
    public string HeroName
    {
        get { return heroName; }
    }

    /// <summary>
    /// 英雄战斗力
    /// </summary>
    public int Fighting
    {
        get { return fighting; }
    }
}
