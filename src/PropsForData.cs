/*
 * Copies the exchange activity packet's times, description and entries into an ActorData; the
 * entries go into a new list, so the packet's list object is not shared.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 道具兑换活动的数据（pt_gm_act_exchange_f115 的拷贝）
/// </summary>
public class PropsForData : ActorData
{
    public int startTime;
    public int endTime;
    public string desc;
    public List<gm_act_exchange_des> datas = new List<gm_act_exchange_des>();

    public PropsForData(pt_gm_act_exchange_f115 _info)
    {
        startTime = (int)_info.startTime;
        endTime = (int)_info.endTime;
        desc = _info.desc;
        datas.AddRange(_info.datas);
    }
}
