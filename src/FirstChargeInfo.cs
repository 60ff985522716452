/*
 * Wraps one ChargeFirstRef row for the first-charge rewards. The constructor turns the warrior,
 * knight and magician goods lists into preview EquipmentInfo lists once. The upper-case properties
 * pass the row's values straight through, and rewardList picks one of the three lists by the main
 * player's profession.
 */
using System.Collections.Generic;

/// <summary>
/// 首充的一档（ChargeFirstRef）：三个充值档次与三种职业的赠送物品
/// </summary>
public class FirstChargeInfo
{
    protected ChargeFirstRef refData;
    /// <summary>
    /// The three lists are filled only in the constructor, so later edits to the row's goods lists
    /// do not reach them.
    /// </summary>
    protected List<EquipmentInfo> rewardList1 = new List<EquipmentInfo>();
    protected List<EquipmentInfo> rewardList2 = new List<EquipmentInfo>();
    protected List<EquipmentInfo> rewardList3 = new List<EquipmentInfo>();

    public FirstChargeInfo(ChargeFirstRef _ref)
    {
        refData = _ref;
        // The order matches the properties: list 1 takes warriorgoods, list 2 takes knightgoods
        // and list 3 takes magiciangoods.
        Fill(rewardList1, _ref.warriorgoods);
        Fill(rewardList2, _ref.knightgoods);
        Fill(rewardList3, _ref.magiciangoods);
    }

    protected static void Fill(List<EquipmentInfo> _list, List<ItemValue> _items)
    {
        for (int i = 0; i < _items.Count; i++)
        {
            // Each ItemValue becomes a PREVIEW item with its id and count. An empty goods list
            // leaves the reward list empty.
            _list.Add(new EquipmentInfo(_items[i].eid, _items[i].count, EquipmentBelongTo.PREVIEW));
        }
    }

    /// <summary>
    /// id and ID return the same row id.
    /// </summary>
    public int id
    {
        get { return refData.id; }
    }

    public int ID
    {
        get { return refData.id; }
    }

    public string Des
    {
        get { return refData.des; }
    }

    public int SORT
    {
        get { return refData.sort; }
    }

    public int RECHARGEGRADEONE
    {
        get { return refData.rechargegradeone; }
    }

    public int RECHARGEGRADETWO
    {
        get { return refData.rechargegradetwo; }
    }

    public int RECHARGEGRADETHREE
    {
        get { return refData.rechargegradethree; }
    }

    public int MONEYONE
    {
        get { return refData.moneyone; }
    }

    public int MONEYTWO
    {
        get { return refData.moneytwo; }
    }

    public int MONEYTHREE
    {
        get { return refData.moneythree; }
    }

    public string TEXTONE
    {
        get { return refData.textone; }
    }

    public string TEXTTWO
    {
        get { return refData.texttwo; }
    }

    public string TEXTTHREE
    {
        get { return refData.textthree; }
    }

    /// <summary>
    /// 剑士、骑士、法师的赠送物品
    /// </summary>
    public List<EquipmentInfo> REWARDLIST1
    {
        get { return rewardList1; }
    }

    public List<EquipmentInfo> REWARDLIST2
    {
        get { return rewardList2; }
    }

    public List<EquipmentInfo> REWARDLIST3
    {
        get { return rewardList3; }
    }

    /// <summary>
    /// 每个赠送物品是否带特效（含抵扣券的档位）
    /// </summary>
    public List<int> REWARDEFF
    {
        get { return refData.eff; }
    }

    /// <summary>
    /// 主角职业的赠送物品
    /// </summary>
    public List<EquipmentInfo> rewardList
    {
        get
        {
            // SORC maps to the knight list and TAOS maps to the magician list. Any other
            // profession, including an unknown value, gets the warrior list.
            switch (GameCenter.mainPlayerMng.MainPlayerInfo.Prof)
            {
                case (int)PropProfType.SORC:
                    return rewardList2;
                case (int)PropProfType.TAOS:
                    return rewardList3;
                default:
                    return rewardList1;
            }
        }
    }
}
