/*
 * Builds one ranking reward entry from a CarnivalGsRef config row and the player's profession. The
 * constructor stores the row first and then assigns PlayerProf. That setter looks up the row's
 * drop id through ConfigMng and fills rewardList with preview items for that profession. The
 * ranked player's id, name and ranking value arrive later through UpdataRewardState and are read
 * back through Name and Fighting.
 */
using System.Collections.Generic;
using UnityEngine;

public class OpenServiceGsInfo
{

    protected int id;

    /// <summary>
    /// 用于配置数据访问
    /// </summary>
    protected CarnivalGsRef refData = null;

    /// 排行条件值
    protected int fighting;

    /// 奖励物品列表
    protected List<EquipmentInfo> rewardList = new List<EquipmentInfo>();

    /// <summary>
    /// 角色名
    /// </summary>
    protected string name = string.Empty;

    /// <summary>
    ///  设置玩家的职业，自动初始化奖励物品
    /// </summary>
    public int PlayerProf
    {
        set
        {
            int myProf = value;
            // RewardID is read from refData, so the row must be stored before this setter runs;
            // when there is no row, the drop id looked up is 0.
            List<DropContentRef> drop = ConfigMng.Instance.GetDropItemListByDropId(RewardID);
            List<DropContentRef> matchedDrop = null;
            if (null != drop)
            {
                matchedDrop = drop.FindAll((DropContentRef temp) =>
                {
                    // Keeps entries whose first required profession is the player's own or 0, and
                    // drops entries with an empty list. Example: with prof 2, the lists [2], [0],
                    // [3] and [] keep only the first two.
                    return temp.profNeededList.Count > 0 &&
                        (temp.profNeededList[0] == myProf ||
                        temp.profNeededList[0] == 0);
                });
            }
            else
            {
                // When the drop list is missing, the error is logged and rewardList is left
                // unchanged.
                Debug.LogError("掉落表中找不到：" + RewardID + " 的掉落id配置。");
            }
            if (null != matchedDrop)
            {
                for (int i = 0; i < matchedDrop.Count; i++)
                {
                    int itemId = matchedDrop[i].rewardItemId;
                    int itemNum = matchedDrop[i].rewardNum;
                    // Adds to the list without clearing it first, so each assignment of PlayerProf
                    // appends its matches again.
                    rewardList.Add(new EquipmentInfo(itemId, itemNum, EquipmentBelongTo.PREVIEW, 0));
                }
            }
        }
    }

    /// <summary>
    /// 构造
    /// </summary>
    public OpenServiceGsInfo(CarnivalGsRef _refData, int _playerProf)
    {
        refData = _refData;
        PlayerProf = _playerProf;

    }

    protected int iD
    {
        // Reads the config row's id, not the id field that the setter and UpdataRewardState write.
        get { return refData == null ? 0 : refData.id; }
        set { id = value; }
    }

    /// <summary>
    /// 已处理的，配置表中的数据
    /// </summary>
    protected CarnivalGsRef RefData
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
            return rewardList;
        }
    }

    /// <summary>
    /// 更新玩家达到该排位的信息
    /// </summary>
    public void UpdataRewardState(int _id, string _name, int _fighting)
    {
        id = _id;
        name = _name;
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
    /// 排行条件值
    /// </summary>
    public int Fighting
    {
        get { return fighting; }
    }
}
