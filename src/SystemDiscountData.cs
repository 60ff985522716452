/*
 * Copies the discount event from the server message, narrowing the timestamps to int and copying
 * the entries into its own list.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 系统折扣活动的数据（pt_gm_act_discount_f113 的拷贝）
/// </summary>
public class SystemDiscountData : ActorData
{
    public int startTime;
    public int endTime;
    public string desc;
    public List<gm_act_discount_des> datas = new List<gm_act_discount_des>();

    public SystemDiscountData(pt_gm_act_discount_f113 _info)
    {
        startTime = (int)_info.startTime;
        endTime = (int)_info.endTime;
        desc = _info.desc;
        // AddRange throws if _info.datas is null.
        datas.AddRange(_info.datas);
    }
}
