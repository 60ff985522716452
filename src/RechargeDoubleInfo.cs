/*
 * Holds one recharge tier's id and multiplier type, each cast to int from a recharge_list entry;
 * RechargeMng keys these by ID.
 */
using st.net.NetBase;

/// <summary>
/// 一个充值档位的翻倍状态
/// </summary>
public class RechargeDoubleInfo
{
    protected int id;
    protected int resetType;

    public RechargeDoubleInfo(recharge_list _data)
    {
        id = (int)_data.id;
        resetType = (int)_data.reset_type;
    }

    public int ID
    {
        get { return id; }
    }

    /// <summary>
    /// 翻倍类型:0不翻倍,1双倍,4三倍,5特殊角标
    /// </summary>
    public int ResetType
    {
        get { return resetType; }
    }
}
