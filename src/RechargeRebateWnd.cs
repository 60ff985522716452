/// <summary>
/// Shows the rebate window's diamond and experience amounts and lets the player request the rebate
/// reward or close the window.
/// </summary>
public class RechargeRebateWnd : GUIBase
{
    public UIButton closeBtn;
    public UIButton getRewardBtn;
    public UILabel daimondLab;
    public UILabel expLab;
    
    private void Awake()
    {
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = TryClose;
        }
        if (getRewardBtn != null)
        {
            UIEventListener.Get(getRewardBtn.gameObject).onClick = delegate(UnityEngine.GameObject a)
            {
                GameCenter.rechargeMng.C2S_GetRebateReward();
            };
        }
    }
    protected override void OnOpen()
    {
        base.OnOpen();
        Refresh();
        // Subscribed after the first Refresh and removed in OnClose, so updates arrive only while
        // the window is open.
        GameCenter.rechargeMng.OnRebateDataUpdate += Refresh;
    }
    protected override void OnClose()
    {
        base.OnClose();
        GameCenter.rechargeMng.OnRebateDataUpdate -= Refresh;
    }

    protected void Refresh()
    {
        // When the state is NONE the window asks to be released, but the labels below are still
        // written in the same call.
        if (GameCenter.rechargeMng.rebateState == RebateState.NONE)
        {
            GameCenter.uIMng.ReleaseGUI(GUIType.RECHARGEREBATE);
        }
        daimondLab.text = GameCenter.rechargeMng.diamondCount.ToString();
        expLab.text = GameCenter.rechargeMng.expCount.ToString();
    }

}
