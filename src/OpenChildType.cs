/// <summary>
/// 运营活动页签：值为活动界面(RunActiveWnd)页签的序号，也是服务器活动列表中的活动id
/// </summary>
public enum OpenChildType
{
    CDKEXCHARGE = 0,      // CDK兑换
    DISCOUNTS = 1,        // 系统折扣
    TOTLA = 2,            // 累计充值
    CUMULATIVE = 3,       // 累计消费
    CUMULATIVEENTER = 4,  // 累计进入(登录福利)
    ONECHARGE = 5,        // 首次充值
    DOUBLE = 6,           // 双倍返利
    WEEKLYCHARGE = 7,     // 周充值
    PROPS = 8,            // 道具兑换
    TIMEKILL = 9,         // 限时秒杀
    SPECIAL = 10,         // 特殊掉落
    DAILYRECHARGE = 11,   // 每日充值
    DAILYBUY = 12,        // 每日购买
    DOUBLERESET = 13,     // 重置双倍返利
    LEVREAWRD = 14,       // 等级礼包
    PASSREWARD = 15,      // 通行证活动
    LIMITACHIVE = 16,     // 限时成就
    ALLCHARGE = 17,       // 全服充值活动
    ALLCONSUME = 18,      // 全服消费活动
    CHARGEINTEGRAL = 19,  // 全服充值积分活动
    CONSUMEINTEGRAL = 20, // 全服消费积分活动
    THREERESET = 21,      // 三天充值活动
    HOMEREBUILD = 22,     // 重置家园充值消费活动
    EXCHANGEITEM = 23,    // 集图兑换活动
    LOTTERY = 24,         // 抽奖活动
    INVESTMENT = 25,      // 投资计划活动
    // 周活动(WeekActivitiesWnd)
    MYSTERYPACKAGE = 26,     // 神秘礼包
    TIMESDISCOUNTS = 27,     // 限时折扣
    PREROGATIVEDIAMOND = 28, // 特权钻石
    PREROGATIVEBAG = 29,     // 特权背包
    SLYDERADVENTURES = 30,   // 滑索冒险
}
