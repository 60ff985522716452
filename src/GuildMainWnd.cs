using UnityEngine;

/// <summary>
/// 公会主界面：公会信息、公会功能的页签 (GuildBaseWnd, GuildNewFunctionWnd) 的宿主
/// </summary>
public class GuildMainWnd : GUIBase
{
    void Awake()
    {
        mutualExclusion = true;
        layer = GUIZLayer.NORMALWINDOW;
        // Opened without a tab (after founding or joining a guild), it shows the guild's info.
        curSubGUIType = SubGUIType.GUILDINFO;
    }
}
