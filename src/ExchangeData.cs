/*
 * Copies an exchange event message into plain fields: the start and end times, the type and the
 * exchange entries, which are appended to a new list.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 兑换活动的数据（pt_exchange_info_d30a 的拷贝）
/// </summary>
public class ExchangeData : ActorData
{
    public int startTime;
    public int endTime;
    public int type;
    public List<exchange_des> exchanges = new List<exchange_des>();

    public ExchangeData(pt_exchange_info_d30a _info)
    {
        startTime = (int)_info.startTime;
        endTime = (int)_info.endTime;
        type = (int)_info.type;
        exchanges.AddRange(_info.exchanges);
    }
}
