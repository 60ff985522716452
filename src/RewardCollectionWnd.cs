using UnityEngine;

/// <summary>
/// 福利界面：每日签到、在线奖励的页签 (NewDaySignWnd, NewOnlineRewardWnd) 的宿主
/// </summary>
public class RewardCollectionWnd : GUIBase
{
    void Awake()
    {
        mutualExclusion = true;
        layer = GUIZLayer.NORMALWINDOW;
        // Opened from the main screen's button without a tab, it shows the daily check-in.
        curSubGUIType = SubGUIType.DAILYCHECK;
    }
}
