/*
 * Builds one warfare reward entry from a CarnivalWarfareRef config row and the player's
 * profession, with no ranked player data. The constructor stores the row, then assigns PlayerProf,
 * whose setter loads the row's drop list and adds a preview item for each entry matching that
 * profession. ID, Des and RewardID all read straight from the row and fall back to 0 or empty when
 * it is null.
 */
using System.Collections.Generic;
using UnityEngine;

public class OpenServiceWarfareInfo
{

    /// <summary>
    /// 用于配置数据访问
    /// </summary>
    protected CarnivalWarfareRef refData = null;

    /// 奖励物品列表
    protected List<EquipmentInfo> rewardList = new List<EquipmentInfo>();

    /// <summary>
    /// 设置玩家的职业，自动初始化奖励物品
    /// </summary>
    public int PlayerProf
    {
        set
        {
            int myProf = value;
            // RewardID is only meaningful once refData is set, which the constructor ensures by
            // assigning it first.
            List<DropContentRef> drop = ConfigMng.Instance.GetDropItemListByDropId(RewardID);
            List<DropContentRef> matchedDrop = null;
            if (null != drop)
            {
                matchedDrop = drop.FindAll((DropContentRef temp) =>
                {
                    // An entry matches when its first required profession equals the player's or
                    // is 0; entries with no profession listed never match.
                    return temp.profNeededList.Count > 0 &&
                        (temp.profNeededList[0] == myProf ||
                        temp.profNeededList[0] == 0);
                });
            }
            else
            {
                // A missing drop list is only logged, leaving rewardList empty for a new entry.
                Debug.LogError("掉落表中找不到：" + RewardID + " 的掉落id配置。");
            }
            if (null != matchedDrop)
            {
                for (int i = 0; i < matchedDrop.Count; i++)
                {
                    int itemId = matchedDrop[i].rewardItemId;
                    int itemNum = matchedDrop[i].rewardNum;
                    // Reward entries accumulate; nothing clears rewardList before this loop.
                    rewardList.Add(new EquipmentInfo(itemId, itemNum, EquipmentBelongTo.PREVIEW, 0));
                }
            }
        }
    }

    /// <summary>
    /// 构造
    /// </summary>
    public OpenServiceWarfareInfo(CarnivalWarfareRef _refData, int _playerProf)
    {
        refData = _refData;
        PlayerProf = _playerProf;
    }

    /// <summary>
    /// 已处理的，配置表中的数据
    /// </summary>
    protected CarnivalWarfareRef RefData
    {
        get { return refData; }
    }

    /// <summary>
    /// 奖励领取信息的ID
    /// </summary>
    public int ID
    {
        get { return refData == null ? 0 : refData.id; }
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
        get { return refData == null ? 0 : refData.reward; }
    }

    public List<EquipmentInfo> RewardList
    {
        get
        {
            return rewardList;
        }
    }
}
