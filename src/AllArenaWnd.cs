/*
 * Arena hub window with two tabs, one for the arena and one for the cross-server arena. Each tab
 * shows whether its function is unlocked and whether anything on it needs attention. Red points
 * are recomputed once on open and again each time mainPlayerMng raises UpdateRedPointFun while the
 * window is open.
 */
using UnityEngine;

public class AllArenaWnd : GUIBase {

    public CanDisButton arenaRedPoint;
    public CanDisButton strideArenaRedPoint;
    public UIButton closeBtn;

    public UIToggle[] toggles = new UIToggle[2];

    void Awake()
    {
        mutualExclusion = true;
        layer = GUIZLayer.NORMALWINDOW;
        // The cross-server arena is set as the sub-window type during Awake.
        curSubGUIType = SubGUIType.STRIDEARENA;
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = TryClose;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // The handler is tied to OnOpen and OnClose rather than to HandEvent. It is removed on
        // each close, so repeated opens do not stack handlers.
        GameCenter.mainPlayerMng.UpdateRedPointFun += SetRedPoint;
        SetRedPoint();
    }

    protected override void OnClose()
    {
        base.OnClose();
        GameCenter.mainPlayerMng.UpdateRedPointFun -= SetRedPoint;
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
    }

    void SetRedPoint()
    {
        if (arenaRedPoint != null)
        {
            SysOpenRef sysRef = ConfigMng.Instance.GetSysOpenRef(FunctionType.Arena);
            if (sysRef != null)
            {
                // Locked functions get the unlock text from the SysOpen config. If that config is
                // missing, only the red point is updated.
                arenaRedPoint.SetOpenState(GameCenter.mainPlayerMng.IsCanOpenFun(FunctionType.Arena), sysRef.text);
            }
            // The arena red point lights when its function tip is set or any of the three arena
            // reward states is CanReceive.
            arenaRedPoint.SetRedPoint(
                GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Arena) ||
                GameCenter.arenaMng.ArenaTaskState == ArenaRewardState.CanReceive ||
                GameCenter.arenaMng.EveryRewardState == ArenaRewardState.CanReceive ||
                GameCenter.arenaMng.LimitRewardState == ArenaRewardState.CanReceive);
        }
        if (strideArenaRedPoint != null)
        {
            SysOpenRef sysRef = ConfigMng.Instance.GetSysOpenRef(FunctionType.StrideArena);
            if (sysRef != null)
            {
                strideArenaRedPoint.SetOpenState(GameCenter.mainPlayerMng.IsCanOpenFun(FunctionType.StrideArena), sysRef.text);
            }
            strideArenaRedPoint.SetRedPoint( 
                GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.StrideArena) ||
                GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.StrideArenaDaily) ||
                (GameCenter.strideArenaMng.GetLastRankList.Count > 0 && GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.StrideArenaWorShip)) ||
                GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.StrideArenaHistory));
        }
    }
}
