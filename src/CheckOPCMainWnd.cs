/*
 * Top-layer window that previews another player's data in three sub-windows: equipment,
 * information and entourage. A click on any toggle runs SetCurOpenWnd. That method switches to the
 * sub-window for the toggle that is on and asks the preview manager for that data. Equipment is
 * the starting sub-window, and the close button hides the PREVIEWOTHERS window through the UI
 * manager.
 */
using UnityEngine;

public class  CheckOPCMainWnd: GUIBase
{
    #region 界面变量
    public UIButton closeBtn;
    public UIToggle[] toggles = new UIToggle[2];
    #endregion

    void Awake()
    {
        layer = GUIZLayer.TOPWINDOW;
        mutualExclusion = true;

        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = CloseWnd;
        }
    }

    void Start()
    {
        for (int i = 0; i < toggles.Length; i++)
        {
            if (toggles[i] != null)
            {
                UIEventListener.Get(toggles[i].gameObject).onClick = SetCurOpenWnd;
            }
        }
    }

    protected override void OnOpen()
    {
        // The starting sub-window is set before base.OnOpen runs, so it is already in place during
        // the base opening.
        initSubGUIType = SubGUIType.PREVIEWEQUIP;
        base.OnOpen();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    void SetCurOpenWnd(GameObject obj)
    {
        // The else-if chain acts on the first toggle found on, so a click causes at most one
        // switch and one server request.
        if (toggles[0].value)
        {
            SwitchToSubWnd(SubGUIType.PREVIEWEQUIP);
            GameCenter.previewManager.C2S_AskEquitMent();
        }
        else if (toggles[1].value)
        {
            SwitchToSubWnd(SubGUIType.PREVIEWINFORMATION);
            GameCenter.previewManager.C2S_AskInformation();
        }
        else if (toggles[2].value)
        {
            SwitchToSubWnd(SubGUIType.PREVIEWENTOURAGE);
            GameCenter.previewManager.C2S_AskEntourage();
        }
    }

    void CloseWnd(GameObject go)
    {
        GameCenter.uIMng.HideGUI(GUIType.PREVIEWOTHERS);
    }
}
