using UnityEngine;

/// <summary>
/// 迷宫界面：事件、鼓舞详情的页签 (MazeIncidentEventSubWnd, MazeInspiringDetailsSubWnd) 与防守记录的宿主
/// </summary>
public class MazeGameWnd : GUIBase
{
    void Awake()
    {
        mutualExclusion = true;
        layer = GUIZLayer.NORMALWINDOW;
        // The maze's own main panel is not in the first commit: opened from the main screen's button without a tab,
        // it shows the inspiring details.
        curSubGUIType = SubGUIType.MAZEGAMEINSPIRING;
    }
}
