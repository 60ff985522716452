/*
 * Snapshot of the single-recharge activity built from the f076 packet. Numbers are cast to int,
 * and the entries are appended to this object's own list, so the list itself is not shared with
 * the packet.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 单笔充值活动的数据（pt_gm_act_single_recharge_f076 的拷贝）
/// </summary>
public class SingleRechargeData : ActorData
{
    public int startTime;
    public int endTime;
    public int close_time;
    public string desc;
    public List<single_recharge_des> datas = new List<single_recharge_des>();

    public SingleRechargeData(pt_gm_act_single_recharge_f076 _info)
    {
        startTime = (int)_info.startTime;
        endTime = (int)_info.endTime;
        close_time = (int)_info.close_time;
        desc = _info.desc;
        datas.AddRange(_info.datas);
    }
}
