/*
 * Copies a pt_gm_act_double_f112 push into fields, casting the times to int. datas is a separate
 * list filled by AddRange, so adding to or removing from the packet's list later does not change
 * it, although the entries themselves are shared.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 双倍活动的数据（pt_gm_act_double_f112 的拷贝）
/// </summary>
public class DoubleRechargeData : ActorData
{
    public int startTime;
    public int endTime;
    public string desc;
    public List<gm_act_double_des> datas = new List<gm_act_double_des>();

    public DoubleRechargeData(pt_gm_act_double_f112 _info)
    {
        startTime = (int)_info.startTime;
        endTime = (int)_info.endTime;
        desc = _info.desc;
        datas.AddRange(_info.datas);
    }
}
