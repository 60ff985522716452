/*
 * Copies a daily spend activity packet into an ActorData. Times and spent amount are cast to int,
 * and the entries go into a list owned by this object.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 每日累计消费活动的数据（pt_daily_acc_cost_f121 的拷贝）
/// </summary>
public class RepeatBuyDailyData : ActorData
{
    public int startTime;
    public int endTime;
    public int cost_coin;
    public string desc;
    public List<daily_acc_cost_des> datas = new List<daily_acc_cost_des>();

    public RepeatBuyDailyData(pt_daily_acc_cost_f121 _info)
    {
        startTime = (int)_info.startTime;
        endTime = (int)_info.endTime;
        cost_coin = (int)_info.cost_coin;
        desc = _info.desc;
        datas.AddRange(_info.datas);
    }
}
