/*
 * Wraps the latest 0xF022 message, which Update replaces, and exposes its start and end times cast
 * to int; reading them with a null message throws.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 限时招募活动数据(f022)
/// </summary>
public class LimitSummonInfo
{
    protected pt_gm_act_limit_summon_f022 serverData;

    public LimitSummonInfo(pt_gm_act_limit_summon_f022 _data)
    {
        serverData = _data;
    }

    public void Update(pt_gm_act_limit_summon_f022 _data)
    {
        serverData = _data;
    }

    /// <summary>
    /// 活动开始时间
    /// </summary>
    public int HasStart
    {
        get { return (int)serverData.startTime; }
    }

    /// <summary>
    /// 活动结束时间
    /// </summary>
    public int HasEnd
    {
        get { return (int)serverData.endTime; }
    }
}
