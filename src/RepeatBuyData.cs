/*
 * Copies an accumulated spend activity packet into an ActorData. Times and spent amount are cast
 * to int, the strings are kept, and the entries go into a list owned by this object.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 累计消费活动的数据（pt_acc_cost_f111 的拷贝）
/// </summary>
public class RepeatBuyData : ActorData
{
    public int startTime;
    public int endTime;
    public string desc;
    public string picture;
    public int cost_coin;
    public List<acc_cost_des> datas = new List<acc_cost_des>();

    public RepeatBuyData(pt_acc_cost_f111 _info)
    {
        startTime = (int)_info.startTime;
        endTime = (int)_info.endTime;
        desc = _info.desc;
        picture = _info.picture;
        cost_coin = (int)_info.cost_coin;
        datas.AddRange(_info.datas);
    }
}
