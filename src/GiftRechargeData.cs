/*
 * Copies server message d304: six numbers cast to int, and its gift entries added to a list owned
 * by this object. Later changes to the message's list do not change this list.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 充值消费礼包活动的数据（pt_gift_recharge_info_d304 的拷贝）
/// </summary>
public class GiftRechargeData : ActorData
{
    public int startTime;
    public int endTime;
    public int allRecharge;
    public int allSpend;
    public int dayRecharge;
    public int daySpend;
    public List<gift_des> gifts = new List<gift_des>();

    public GiftRechargeData(pt_gift_recharge_info_d304 _info)
    {
        startTime = (int)_info.startTime;
        endTime = (int)_info.endTime;
        allRecharge = (int)_info.allRecharge;
        allSpend = (int)_info.allSpend;
        dayRecharge = (int)_info.dayRecharge;
        daySpend = (int)_info.daySpend;
        // AddRange copies the entry references into the new list.
        gifts.AddRange(_info.gifts);
    }
}
