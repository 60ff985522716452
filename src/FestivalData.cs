/*
 * Copies a festival accumulated-login message into fields: the start, end and close times, the
 * days logged in, a description, and the per-day entries, which are appended to a new list.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 节日累计登录活动的数据（pt_gm_act_acc_login_f077 的拷贝）
/// </summary>
public class FestivalData : ActorData
{
    public int startTime;
    public int endTime;
    public int close_time;
    public int days;
    public string desc;
    public List<acc_login_des> datas = new List<acc_login_des>();

    public FestivalData(pt_gm_act_acc_login_f077 _info)
    {
        startTime = (int)_info.startTime;
        endTime = (int)_info.endTime;
        close_time = (int)_info.close_time;
        days = (int)_info.days;
        desc = _info.desc;
        datas.AddRange(_info.datas);
    }
}
