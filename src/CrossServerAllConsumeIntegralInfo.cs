/*
 * CrossServerAllConsumeIntegralData copies one d41e push (times, own points, description and shop
 * list) into fields, casting the numbers to int. CrossServerAllConsumeIntegralInfo wraps it for
 * reading. Each later push fully replaces it.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 全服消费积分商店的服务端数据(d41e)
/// </summary>
public class CrossServerAllConsumeIntegralData
{
    public int startTime;
    public int endTime;
    public int myJifen;
    public string desc;
    public List<jifen_shop> shopList = new List<jifen_shop>();

    public CrossServerAllConsumeIntegralData(pt_consumejifen_shop_d41e _pt)
    {
        startTime = (int)_pt.start_time;
        endTime = (int)_pt.end_time;
        myJifen = (int)_pt.my_jifen;
        desc = _pt.desc;
        // The shop list is the packet's own list object, assigned rather than copied.
        shopList = _pt.jifen_shop;
    }
}

/// <summary>
/// 全服消费积分商店:自己的积分和可兑换的物品
/// </summary>
public class CrossServerAllConsumeIntegralInfo
{
    protected CrossServerAllConsumeIntegralData serverData;

    public CrossServerAllConsumeIntegralInfo(CrossServerAllConsumeIntegralData _data)
    {
        serverData = _data;
    }

    /// <summary>
    /// Unlike the ranking activities, nothing is merged here. The whole data object is swapped, so
    /// every property, including times and the shop list, reflects only the newest push.
    /// </summary>
    public void Update(CrossServerAllConsumeIntegralData _data)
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

    /// <summary>
    /// myJifen from the latest push.
    /// </summary>
    public int MySelfConsumeIntegral
    {
        get { return serverData.myJifen; }
    }

    public List<jifen_shop> ShopItemList
    {
        get { return serverData.shopList; }
    }
}
