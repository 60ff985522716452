/*
 * Loading window on the top layer; on close it opens the dungeon-ready or battle-confirm window
 * that dungeonMng flagged during loading.
 */
using UnityEngine;

/// <summary>
/// 切换场景时的加载界面。加载期间收到的匹配成功/对战确认，在加载界面关闭后再打开
/// </summary>
public class LoadingWnd : GUIBase
{
    void Awake()
    {
        mutualExclusion = true;
        Layer = GUIZLayer.MAXWINDOW;
    }

    protected override void OnClose()
    {
        base.OnClose();
        if (GameCenter.dungeonMng == null)
        {
            return;
        }
        if (GameCenter.dungeonMng.IsNeedOpenDungeonReady)
        {
            // Clearing each flag before opening stops a later close from opening the window again;
            // both windows can open from one close.
            GameCenter.dungeonMng.IsNeedOpenDungeonReady = false;
            GameCenter.uIMng.GenGUI(GUIType.DUNGEONREADY, true);
        }
        if (GameCenter.dungeonMng.IsNeedOpenBattleReady)
        {
            GameCenter.dungeonMng.IsNeedOpenBattleReady = false;
            GameCenter.uIMng.GenGUI(GUIType.BATTLESURE, true);
        }
    }
}
