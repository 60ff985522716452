/*
 * Wraps one ChargeRef row read-only. Each property returns the matching row field, so values
 * always reflect the row passed to the constructor.
 */
using System.Collections.Generic;

/// <summary>
/// 一个充值档位(充值配置的一行)
/// </summary>
public class RechargeInfo
{
    protected ChargeRef refData;

    /// <summary>
    /// The row is stored without a null check; every getter needs a non-null ChargeRef.
    /// </summary>
    public RechargeInfo(ChargeRef _ref)
    {
        refData = _ref;
    }

    public int ID
    {
        get { return refData.id; }
    }

    /// <summary>
    /// 档位类型:0普通充值,1周卡,2月卡,3至尊卡
    /// </summary>
    public int Sort
    {
        get { return refData.sort; }
    }

    public string ChargeName
    {
        get { return refData.chargeName; }
    }

    /// <summary>
    /// 充值额度(元)
    /// </summary>
    public int ChargeAmount
    {
        // RechargeComparer orders tiers by this value, then by ID.
        get { return refData.chargeAmount; }
    }

    /// <summary>
    /// 赠送的钻石数量
    /// </summary>
    public int ChargeDiamond
    {
        get { return refData.chargeDiamond; }
    }

    public string ChargePic
    {
        get { return refData.chargePic; }
    }

    /// <summary>
    /// 双倍角标图片
    /// </summary>
    public string TitlePic
    {
        get { return refData.titlePic; }
    }

    /// <summary>
    /// 三倍角标图片
    /// </summary>
    public string TitlePicThree
    {
        get { return refData.titlePicThree; }
    }

    public string TitleLabel
    {
        get { return refData.titleLabel; }
    }

    /// <summary>
    /// 额外赠送的物品
    /// </summary>
    public List<ItemValue> ItemCollection
    {
        // Returns the row's own list, so changing it changes the config row.
        get { return refData.itemCollection; }
    }
}
