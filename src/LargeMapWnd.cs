using UnityEngine;

/// <summary>
/// 大地图：世界地图、分线的页签 (WorldMapWnd, ChangeLineWnd) 的宿主
/// </summary>
public class LargeMapWnd : GUIBase
{
    void Awake()
    {
        mutualExclusion = true;
        layer = GUIZLayer.NORMALWINDOW;
        // Opened without a tab, it shows the world map.
        curSubGUIType = SubGUIType.WORLDMAP;
    }
}
