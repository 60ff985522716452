/*
 * Holds the home-rebuild recharge event as the server sent it. HomeReBulidData copies the packet's
 * times, text and reward list, and HomeReBulidInfo returns them through properties. Update swaps
 * in a whole new data object, so every property reflects the latest packet.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 家园重建(充值积分)活动的服务端数据(f047)
/// </summary>
public class HomeReBulidData
{
    public int startTime;
    public int endTime;
    public int closeTime;
    public string desc;
    public List<act_recharge_point_des> datas = new List<act_recharge_point_des>();

    public HomeReBulidData(pt_gm_act_recharge_point_f047 _pt)
    {
        startTime = (int)_pt.startTime;
        endTime = (int)_pt.endTime;
        closeTime = (int)_pt.close_time;
        desc = _pt.desc;
        // Takes the packet's own list, which replaces the empty initial list, so later changes to
        // either list are seen through both.
        datas = _pt.datas;
    }
}

/// <summary>
/// 家园重建活动:个人与全服的充值奖励
/// </summary>
public class HomeReBulidInfo
{
    protected HomeReBulidData serverData;

    public HomeReBulidInfo(HomeReBulidData _data)
    {
        serverData = _data;
    }

    public void Update(HomeReBulidData _data)
    {
        serverData = _data;
    }

    public int HasStart
    {
        get { return serverData.startTime; }
    }

    public int HasEnd
    {
        get { return serverData.endTime; }
    }

    /// <summary>
    /// 活动入口消失的时间
    /// </summary>
    public int HasClose
    {
        get { return serverData.closeTime; }
    }

    public string Des
    {
        get { return serverData.desc; }
    }

    public List<act_recharge_point_des> HomeReBulidList
    {
        get { return serverData.datas; }
    }
}
