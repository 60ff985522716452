/*
 * Builds one rank reward entry from a CarnivalLevelRef config row and the player's profession. The
 * constructor keeps the row and then assigns PlayerProf. That setter fetches the row's drop list
 * from ConfigMng and appends preview items whose first required profession is the player's or 0.
 * UpdataRewardState later records the holder's id, name and ranking value, which Name and Level
 * read back.
 */
using System.Collections.Generic;
using UnityEngine;

public class OpenServiceInfo
{
    protected int id;

    /// <summary>
    /// 用于配置数据访问
    /// </summary>
    protected CarnivalLevelRef refData = null;

    /// 名次，排行
    protected int level;

    /// 奖励物品列表
    protected List<EquipmentInfo> rewardList = new List<EquipmentInfo>();

    /// <summary>
    /// 角色名，或公会名
    /// </summary>
    protected string name = string.Empty;

    /// <summary>
    /// 设置玩家的职业，自动初始化奖励物品
    /// </summary>
    public int PlayerProf
    {
        set
        {
            int myProf = value;
            // Depends on refData already being set, since RewardID is 0 when refData is null.
            List<DropContentRef> drop = ConfigMng.Instance.GetDropItemListByDropId(RewardID);
            List<DropContentRef> matchedDrop = null;
            if (null != drop)
            {
                matchedDrop = drop.FindAll((DropContentRef temp) =>
                {
                    // Example: with myProf 1, entries whose lists start with 1 or 0 are kept,
                    // while one starting with 2 or an empty list is skipped.
                    return temp.profNeededList.Count > 0 &&
                        (temp.profNeededList[0] == myProf ||
                        temp.profNeededList[0] == 0);
                });
            }
            else
            {
                // Logs the missing drop id; matchedDrop stays null, so no rewards are added.
                Debug.LogError("掉落表中找不到：" + RewardID + " 的掉落id配置。");
            }
            if (null != matchedDrop)
            {
                for (int i = 0; i < matchedDrop.Count; i++)
                {
                    int itemId = matchedDrop[i].rewardItemId;
                    int itemNum = matchedDrop[i].rewardNum;
                    // Appends to whatever rewardList already holds, so setting PlayerProf twice
                    // lists the rewards twice.
                    rewardList.Add(new EquipmentInfo(itemId, itemNum, EquipmentBelongTo.PREVIEW, 0));
                }
            }
        }
    }

    /// <summary>
    /// 构造
    /// </summary>
    public OpenServiceInfo(CarnivalLevelRef _refData, int _playerProf)
    {
        refData = _refData;
        PlayerProf = _playerProf;

    }

    protected int iD
    {
        // ID resolves to the config row's id, or 0 without a row, regardless of what
        // UpdataRewardState stored.
        get { return refData == null ? 0 : refData.id; }
        set { id = value; }
    }

    /// <summary>
    /// 已处理的，配置表中的数据
    /// </summary>
    protected CarnivalLevelRef RefData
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
            // Returns the live list, not a copy.
            return rewardList;
        }
    }

    /// <summary>
    /// 更新玩家达到该排位的信息
    /// </summary>
    public void UpdataRewardState(int _id, string _name, int _level)
    {
        id = _id;
        name = _name;
        level = _level;
    }

    /// <summary>
    /// 角色名、公会名
    /// </summary>
    public string Name
    {
        get { return name; }
    }

    public int Level
    {
        get { return level; }
    }


}
