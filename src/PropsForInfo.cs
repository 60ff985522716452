/*
 * Wraps PropsForData in ActorInfo's od field through the serverData property, so construction and
 * Update both just replace that field and every getter reads the latest data.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 道具兑换活动（服务端数据见 PropsForData）
/// </summary>
public class PropsForInfo : ActorInfo
{
    public PropsForInfo(PropsForData _data)
    {
        serverData = _data;
    }

    protected PropsForData serverData
    {
        // This reads null if od holds any other type.
        get { return od as PropsForData; }
        set { od = value; }
    }

    public void Update(PropsForData _data)
    {
        serverData = _data;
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

    public List<gm_act_exchange_des> PropsForList
    {
        get { return serverData.datas; }
    }
}
