/*
 * Copies times, description and task entries from the server packet; times are cast to int and the
 * entries go into a new list of its own.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 每周福利活动的数据（pt_gm_act_week_task_f114 的拷贝）
/// </summary>
public class WeeklyBenefitsData : ActorData
{
    public int startTime;
    public int endTime;
    public string desc;
    public List<gm_act_week_task_des> datas = new List<gm_act_week_task_des>();

    public WeeklyBenefitsData(pt_gm_act_week_task_f114 _info)
    {
        startTime = (int)_info.startTime;
        endTime = (int)_info.endTime;
        desc = _info.desc;
        datas.AddRange(_info.datas);
    }
}
