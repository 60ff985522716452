/*
 * Copies an accumulated recharge activity packet into an ActorData. Times are cast to int, the
 * picture is kept, and the entries go into a list owned by this object.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 累计充值活动的数据（pt_acc_recharge_info_f10d 的拷贝）
/// </summary>
public class RepeatRechargeData : ActorData
{
    public int startTime;
    public int endTime;
    public string picture;
    public List<acc_recharge_des> datas = new List<acc_recharge_des>();

    public RepeatRechargeData(pt_acc_recharge_info_f10d _info)
    {
        startTime = (int)_info.startTime;
        endTime = (int)_info.endTime;
        picture = _info.picture;
        datas.AddRange(_info.datas);
    }
}
