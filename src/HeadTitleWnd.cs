/*
 * Two-tab window for head icons and titles, switched by toggles. Opening sets the head tab as the
 * initial sub-window, applies the title button's open state, and subscribes to mainPlayerMng's
 * red-point and newly-opened-function events; closing removes both handlers. InitSubWndState ticks
 * the toggle that matches the current sub type, and TogChange then switches to the tab whose
 * toggle is on.
 */
using UnityEngine;


/// <summary>
/// 头像/称号 界面
/// </summary>
public class HeadTitleWnd : GUIBase {

    /// <summary>
    /// Index 0 is the head tab and index 1 the title tab, as InitSubWndState and TogChange read
    /// them.
    /// </summary>
    public UIToggle[] toggles = new UIToggle[2];
    public UIButton closeBtn;
    public GameObject headRedPoint;
    public CanDisButton titleBtn;
    void Awake()
    {
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = TryClose;
        }
        for (int i = 0, max = toggles.Length; i < max; i++)
        {
            // Each toggle click re-runs TogChange, which follows whichever toggle is on.
            UIEventListener.Get(toggles[i].gameObject).onClick = ClickWnd;
        }
    }

	protected override void OnOpen()
	{
        InitSubGUIType = SubGUIType.PLAYERHEAD;
        base.OnOpen();
        // Runs once on open so the title button and red points are set before any event fires.
        SetSysOpenFun();
        GameCenter.mainPlayerMng.UpdateRedPointFun += OnUpdateRedPoint;
        GameCenter.mainPlayerMng.UpdateNewOpenFun += SetSysOpenFun;
	}

    protected override void OnClose()
    {
        base.OnClose();
        GameCenter.mainPlayerMng.UpdateRedPointFun -= OnUpdateRedPoint;
        GameCenter.mainPlayerMng.UpdateNewOpenFun -= SetSysOpenFun;
    }

    protected override void InitSubWndState()
    {
        base.InitSubWndState();
        // Any other sub type leaves the toggles as they are before TogChange runs.
        switch (curSubGUIType)
        {
            case  SubGUIType.PLAYERHEAD:
                toggles[0].value = true;
                break;
            case SubGUIType.TITLE:
                toggles[1].value = true;
                break;
        }
        TogChange();
    }

    protected void ClickWnd(GameObject go) { TogChange(); }

    protected void TogChange()
    {
        // The head toggle is checked first; if neither toggle is on, no switch happens.
        if (toggles[0].value)
        {
            SwitchToSubWnd(SubGUIType.PLAYERHEAD);
        }
        else if (toggles[1].value)
        {
            SwitchToSubWnd(SubGUIType.TITLE);
        }
    }

    private void OnUpdateRedPoint()
    {
        if (headRedPoint != null)
        {
            headRedPoint.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.HeadIcon));
        }
        if (titleBtn != null)
        {
            // The title red point shows only while the Title function is open.
            titleBtn.SetRedPoint(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Title) && GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.TITLE));
        }
    }

    /// <summary>
    /// 设置系统开放图标
    /// </summary>
    protected void SetSysOpenFun()
    {
        SysOpenRef mVsysOpenRef = ConfigMng.Instance.GetSysOpenRef(FunctionType.Title);

        // With no open-config row the button state is left alone, but the red points are still
        // refreshed.
        if (mVsysOpenRef != null)
            titleBtn.SetOpenState(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Title), mVsysOpenRef.text);

        OnUpdateRedPoint();
    }
}
