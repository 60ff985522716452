/*
 * Copies the reset triple recharge event packet into an ActorData: its times, its description and
 * its gm_act_reset_recharge_des entries, appended to a fresh list per instance.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 重置三倍充值活动的数据（pt_gm_act_reset_recharge_f017 的拷贝）
/// </summary>
public class RestThreeRechargeData : ActorData
{
    public int startTime;
    public int endTime;
    public string desc;
    public List<gm_act_reset_recharge_des> datas = new List<gm_act_reset_recharge_des>();

    public RestThreeRechargeData(pt_gm_act_reset_recharge_f017 _info)
    {
        startTime = (int)_info.startTime;
        endTime = (int)_info.endTime;
        desc = _info.desc;
        datas.AddRange(_info.datas);
    }
}
