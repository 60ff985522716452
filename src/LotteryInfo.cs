/*
 * Wraps the turntable lottery's server packet (f056) in LotteryData, with its times cast to int.
 * LotteryInfo holds one LotteryData and exposes its fields read-only. Update swaps in a newer
 * LotteryData, so later reads see the new values.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 欢乐夺宝(转盘抽奖)的服务端数据(f056)
/// </summary>
public class LotteryData
{
    public int startTime;
    public int endTime;
    public string desc;
    public List<act_lottery_carousel_des> datas = new List<act_lottery_carousel_des>();

    public LotteryData(pt_gm_act_lottery_carousel_f056 _pt)
    {
        startTime = (int)_pt.startTime;
        endTime = (int)_pt.endTime;
        desc = _pt.desc;
        // The packet's own list is kept, in place of the empty list made by the field initializer,
        // so later changes to the packet's list show here.
        datas = _pt.datas;
    }
}

/// <summary>
/// 欢乐夺宝活动
/// </summary>
public class LotteryInfo
{
    protected LotteryData serverData;

    public LotteryInfo(LotteryData _data)
    {
        serverData = _data;
    }

    public void Update(LotteryData _data)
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

    public string Des
    {
        get { return serverData.desc; }
    }

    public List<act_lottery_carousel_des> LotteryList
    {
        get { return serverData.datas; }
    }
}
