/*
 * Describes one chest from a DrawRef: its costs, the stock of its cost item, and its preview and
 * extra reward IDs, plus a free-draw timer. UpdateFree stores the free time as an absolute server
 * time, and HasCanFree and CountTimer compare it with the current time on every read.
 */
using System.Collections.Generic;

/// <summary>
/// 一种宝箱：价格与奖励来自抽奖配置（DrawRef），免费抽取的倒计时来自服务端
/// </summary>
public class RandomChestInfo
{
    protected DrawRef refData;

    /// <summary>
    /// 免费抽取可用的时刻（服务器时间，秒）；没有免费抽取时为-1
    /// </summary>
    protected int freeTime = -1;

    protected List<int> tenDrawBoxId = new List<int>();

    public RandomChestInfo(DrawRef _ref)
    {
        refData = _ref;
        // Holds ten copies of the same chest ID, one for each draw of a ten-draw.
        for (int i = 0; i < 10; i++)
        {
            tenDrawBoxId.Add(_ref.id);
        }
    }

    public int ID
    {
        get { return refData.id; }
    }

    public RandomChestType randomChestType
    {
        get { return (RandomChestType)refData.id; }
    }

    /// <summary>
    /// 单抽消耗的道具与数量
    /// </summary>
    public ItemValue OneTimeNeedItem
    {
        get { return new ItemValue(refData.openType, refData.openPrice); }
    }

    /// <summary>
    /// 单抽消耗的道具
    /// </summary>
    public EquipmentInfo ItemInfo
    {
        get { return new EquipmentInfo(refData.openType, EquipmentBelongTo.PREVIEW); }
    }

    /// <summary>
    /// 十连抽的钻石价格（未打折）
    /// </summary>
    public int TemNeedItemNum
    {
        get { return refData.tenPrice; }
    }

    /// <summary>
    /// 背包里的单抽道具是否足够
    /// </summary>
    public bool IsEnough
    {
        // Compares the inventory count of openType with openPrice, so holding 3 with a price of 5
        // gives false, and NeedItemShow then shows "3/5".
        get { return GameCenter.inventoryMng.GetNumberByType(refData.openType) >= refData.openPrice; }
    }

    /// <summary>
    /// 拥有数/需要数
    /// </summary>
    public string NeedItemShow
    {
        get { return GameCenter.inventoryMng.GetNumberByType(refData.openType) + "/" + refData.openPrice; }
    }

    /// <summary>
    /// 十连抽每一抽的宝箱，一抽占一个背包格
    /// </summary>
    public List<int> TenDrawBoxId
    {
        get { return tenDrawBoxId; }
    }

    /// <summary>
    /// 可预览的奖励
    /// </summary>
    public List<int> PreviewReward
    {
        get { return refData.desList; }
    }

    /// <summary>
    /// 单抽额外奖励：高级奖励的第一项
    /// </summary>
    public int OneExtraRewardId
    {
        get { return refData.expensiveList.Count > 0 ? refData.expensiveList[0] : 0; }
    }

    public int OneExtraRewardNum
    {
        get { return refData.expensiveList.Count > 0 ? 1 : 0; }
    }

    /// <summary>
    /// 十连抽额外奖励：高级奖励的第二项（只有一项时同单抽）
    /// </summary>
    public int TenExtraRewardId
    {
        // With expensiveList [a, b], a single draw gives a and a ten-draw gives b; with [a], both
        // give a; when the list is empty, both IDs are 0 and both counts are 0.
        get { return refData.expensiveList.Count > 1 ? refData.expensiveList[1] : OneExtraRewardId; }
    }

    public int TenExtraRewardNum
    {
        get { return refData.expensiveList.Count > 0 ? 1 : 0; }
    }

    /// <summary>
    /// 这种宝箱有免费抽取
    /// </summary>
    public bool HasCanFree
    {
        get { return freeTime >= 0; }
    }

    /// <summary>
    /// 距离下次免费抽取的秒数，0表示现在可以免费抽
    /// </summary>
    public int CountTimer
    {
        get
        {
            // With freeTime 1000 and CurTime 940 this returns 60; once CurTime passes 1000 it
            // stays 0.
            int left = freeTime - GameCenter.mainPlayerMng.CurTime;
            return left > 0 ? left : 0;
        }
    }

    /// <summary>
    /// 服务端告知的免费倒计时：_seconds 秒后可免费抽取
    /// </summary>
    public void UpdateFree(int _seconds)
    {
        // The relative countdown becomes an absolute time, so it keeps counting between packets;
        // until the first call freeTime stays -1 and HasCanFree is false.
        freeTime = GameCenter.mainPlayerMng.CurTime + _seconds;
    }
}
