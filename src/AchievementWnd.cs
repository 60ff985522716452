using UnityEngine;

/// <summary>
/// 成就界面：成就总览页签 (NewAchieveWnd) 的宿主
/// </summary>
public class AchievementWnd : GUIBase
{
    void Awake()
    {
        mutualExclusion = true;
        layer = GUIZLayer.NORMALWINDOW;
        curSubGUIType = SubGUIType.ACHIEVETOTAL;
    }
}
