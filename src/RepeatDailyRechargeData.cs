/*
 * Copies a daily recharge activity packet into an ActorData. Start and end are cast to int, and
 * the entries go into a list owned by this object.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 每日累计充值活动的数据（pt_daily_acc_recharge_info_f120 的拷贝）
/// </summary>
public class RepeatDailyRechargeData : ActorData
{
    public int startTime;
    public int endTime;
    public List<daily_acc_recharge_des> datas = new List<daily_acc_recharge_des>();

    public RepeatDailyRechargeData(pt_daily_acc_recharge_info_f120 _info)
    {
        startTime = (int)_info.startTime;
        endTime = (int)_info.endTime;
        datas.AddRange(_info.datas);
    }
}
