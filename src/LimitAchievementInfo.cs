/*
 * LimitAchievementData copies the times, description and entry list of a 0xF029 message;
 * LimitAchievementInfo wraps one such object, exposes its fields and swaps in a new one on Update.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 限时成就的服务端数据(f029)
/// </summary>
public class LimitAchievementData
{
    public int startTime;
    public int endTime;
    public string desc;
    public List<limit_achievement_des> datas = new List<limit_achievement_des>();

    public LimitAchievementData(pt_limit_achievement_info_f029 _pt)
    {
        startTime = (int)_pt.startTime;
        endTime = (int)_pt.endTime;
        desc = _pt.desc;
        // This assigns the message's own list object, replacing the empty one from the
        // initializer.
        datas = _pt.datas;
    }
}

/// <summary>
/// 限时成就活动
/// </summary>
public class LimitAchievementInfo
{
    protected LimitAchievementData serverData;

    public LimitAchievementInfo(LimitAchievementData _data)
    {
        serverData = _data;
    }

    public void Update(LimitAchievementData _data)
    {
        serverData = _data;
    }

    /// <summary>
    /// HasStart and HasEnd return the raw start and end times, not flags.
    /// </summary>
    public int HasStart
    {
        get { return serverData.startTime; }
    }

    public int HasEnd
    {
        get { return serverData.endTime; }
    }

    public string Des
    {
        get { return serverData.desc; }
    }

    public List<limit_achievement_des> LimitAchievementList
    {
        get { return serverData.datas; }
    }
}
