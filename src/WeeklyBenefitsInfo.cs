/*
 * Keeps the latest WeeklyBenefitsData in the base class's od field through the serverData
 * property; Update swaps in new data and raises OnWeeklyBenefitsDate, and every property reads the
 * current data at call time.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 每周福利活动（服务端数据见 WeeklyBenefitsData）
/// </summary>
public class WeeklyBenefitsInfo : ActorInfo
{
    /// <summary>
    /// 服务端刷新了活动数据
    /// </summary>
    public Action OnWeeklyBenefitsDate;

    public WeeklyBenefitsInfo(WeeklyBenefitsData _data)
    {
        serverData = _data;
    }

    protected WeeklyBenefitsData serverData
    {
        get { return od as WeeklyBenefitsData; }
        set { od = value; }
    }

    public void Update(WeeklyBenefitsData _data)
    {
        // The event fires after the swap, so handlers already read the new data.
        serverData = _data;
        if (OnWeeklyBenefitsDate != null)
            OnWeeklyBenefitsDate();
    }

    /// <summary>
    /// 活动开始、结束时间（时间戳，秒）；开始时间为0表示没有活动
    /// </summary>
    public int HasStart
    {
        get { return serverData.startTime; }
    }

    public int HasEnd
    {
        get { return serverData.endTime; }
    }

    public string StartTime
    {
        // Formatted from the same seconds value that HasStart returns, through
        // TimeStamp.TimeToDayString.
        get { return TimeStamp.TimeToDayString(serverData.startTime); }
    }

    public string EndTime
    {
        get { return TimeStamp.TimeToDayString(serverData.endTime); }
    }

    public string Des
    {
        get { return serverData.desc; }
    }

    public List<gm_act_week_task_des> WeeklyBenefitsList
    {
        get { return serverData.datas; }
    }
}
