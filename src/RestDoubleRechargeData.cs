/*
 * Copies the start time, end time and description of the limited double recharge event packet into
 * an ActorData for RestDoubleRechargeInfo.
 */
using st.net.NetBase;

/// <summary>
/// 限时双倍返利活动的数据（pt_gm_act_limit_double_recharge_f046 的拷贝）
/// </summary>
public class RestDoubleRechargeData : ActorData
{
    public int startTime;
    public int endTime;
    public string desc;

    public RestDoubleRechargeData(pt_gm_act_limit_double_recharge_f046 _info)
    {
        startTime = (int)_info.startTime;
        endTime = (int)_info.endTime;
        desc = _info.desc;
    }
}
