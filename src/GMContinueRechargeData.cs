/*
 * Reads diam_Lev from the network tier entry into an int field.
 */
using st.net.NetBase;

/// <summary>
/// 连续充值活动的一档（diamond_lev_list）：按档位的钻石数保存
/// </summary>
public class GMContinueRechargeData
{
    public int diamond;

    public GMContinueRechargeData(diamond_lev_list _info)
    {
        diamond = (int)_info.diam_Lev;
    }
}
