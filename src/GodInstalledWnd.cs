/*
 * Top-level window that hosts four god-equipment sub windows, chosen by tab toggles. Every toggle
 * click runs TogChange. TogChange clears the shared selection and switches to the sub window of
 * the first toggle found on, checking indices in order. The red points on two tabs are recomputed
 * on open and whenever UpdateRedPointFun fires.
 */
using UnityEngine;

public class GodInstalledWnd : GUIBase
{

    /// <summary>
    /// 切换页面
    /// </summary>
    public UIToggle[] togColl;

    /// <summary>
    /// 神装安装：神装安装红点
    /// </summary>
    public GameObject godInstalledRed;

    /// <summary>
    /// 神装安装：神装安装图纸红点
    /// </summary>
    public GameObject godInstalledillustratedRed;

    /// <summary>
    /// 神装安装：关闭界面按钮
    /// </summary>
    public UIButton closeBtn;

    private void Awake() {
        layer = GUIZLayer.NORMALWINDOW;
        mutualExclusion = true;

        /// <summary>
        /// 切换页面
        /// </summary>
        for (int i = 0; i < togColl.Length; ++i) {
            // Every tab goes through the same handler, which works out the target from toggle
            // state rather than from the clicked object.
            UIEventListener.Get(togColl[i].gameObject).onClick = ClickWnd;
        }

        if (closeBtn != null) {
            UIEventListener.Get(closeBtn.gameObject).onClick = TryClose;
        }
    }

    protected override void HandEvent(bool _bind) {
        base.HandEvent(_bind);
        if (_bind) {
            GameCenter.mainPlayerMng.UpdateRedPointFun += UpdateRedPoint;
        } else {
            GameCenter.mainPlayerMng.UpdateRedPointFun -= UpdateRedPoint;
        }
    }

    protected override void OnOpen() {
        base.OnOpen();
        UpdateRedPoint();
    }

    protected override void OnClose() {
        base.OnClose();
    }

    /// <summary>
    /// 初始化界面
    /// </summary>
    protected override void InitSubWndState() {
        base.InitSubWndState();
        // curSubGUIType is set to GODINSTALLED just before the switch, so the first case is the
        // one taken. That turns togColl[0] on before TogChange runs.
        curSubGUIType = SubGUIType.GODINSTALLED;

        switch (curSubGUIType) {
            case SubGUIType.GODINSTALLED:
                if (togColl[0].gameObject != null) {
                    togColl[0].value = true;
                }
                break;
            case SubGUIType.GODSTRENGTHEN:
                if (togColl[1].gameObject != null) {
                    togColl[1].value = true;
                }
                break;
            case SubGUIType.GODEXTRACT:
                if (togColl[2].gameObject != null) {
                    togColl[2].value = true;
                }
                break;
            case SubGUIType.GODILLUSTRATED:
                if (togColl[2].gameObject != null) {
                    togColl[2].value = true;
                }
                break;
        }
        TogChange();

    }

    #region 切换对应窗口
    protected void ClickWnd(GameObject go) {
        TogChange();
    }

    //切换对应窗口
    protected void TogChange() {
        // Clearing the selection means the install sub window's FillInfo falls back to clicking
        // the first slot.
        GameCenter.godInstalledMng.GetCurSelectInfo = null;
        // Reaching the fourth check requires togColl to hold at least four toggles.
        if (togColl[0].value) { 
            SwitchToSubWnd(SubGUIType.GODINSTALLED);
        } else if (togColl[1].value) { 
            SwitchToSubWnd(SubGUIType.GODSTRENGTHEN);
        } else if(togColl[2].value) {
            SwitchToSubWnd(SubGUIType.GODEXTRACT);
        } else if (togColl[3].value) {
            SwitchToSubWnd(SubGUIType.GODILLUSTRATED);
        }
    }
    #endregion

    private void UpdateRedPoint() {
        if (godInstalledRed != null) {
            // The install tab shows its red point if any of the replace, unlock or stage flags is
            // set.
            godInstalledRed.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.GodInstalledReplace) || GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.GodInstalledUnLock) || GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.GodInstalledStageRed));
        }

        if (godInstalledillustratedRed != null) {
            // The illustrated tab shows its red point if any of the four quality flags is set.
            godInstalledillustratedRed.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.GodInstalledillustratedRed) || GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.GodInstalledillustratedOrange) || GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.GodInstalledillustratedPurple) || GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.GodInstalledillustratedBlue));
        }
    }
}
