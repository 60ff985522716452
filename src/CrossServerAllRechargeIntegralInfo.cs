/*
 * CrossServerAllRechargeIntegralData copies one d41f push into int fields, a description and the
 * packet's shop list. CrossServerAllRechargeIntegralInfo reads from the current data object.
 * Update swaps that object for the newest push wholesale.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 全服充值积分商店的服务端数据(d41f)
/// </summary>
public class CrossServerAllRechargeIntegralData
{
    public int startTime;
    public int endTime;
    public int myJifen;
    public string desc;
    public List<jifen_shop> shopList = new List<jifen_shop>();

    public CrossServerAllRechargeIntegralData(pt_rechargejifen_shop_d41f _pt)
    {
        startTime = (int)_pt.start_time;
        endTime = (int)_pt.end_time;
        myJifen = (int)_pt.my_jifen;
        desc = _pt.desc;
        // Assignment drops the initializer list; the packet's list object is kept.
        shopList = _pt.jifen_shop;
    }
}

/// <summary>
/// 全服充值积分商店:自己的积分和可兑换的物品
/// </summary>
public class CrossServerAllRechargeIntegralInfo
{
    protected CrossServerAllRechargeIntegralData serverData;

    public CrossServerAllRechargeIntegralInfo(CrossServerAllRechargeIntegralData _data)
    {
        serverData = _data;
    }

    /// <summary>
    /// Replaces the reference rather than merging. The old object, and any list taken from it
    /// earlier, is left as it was.
    /// </summary>
    public void Update(CrossServerAllRechargeIntegralData _data)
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
    /// The player's recharge points from the most recent push.
    /// </summary>
    public int MySelfChargeIntegral
    {
        get { return serverData.myJifen; }
    }

    public List<jifen_shop> ShopItemList
    {
        get { return serverData.shopList; }
    }
}
