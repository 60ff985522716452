/*
 * Shows three purchasable cards built from the charge config entries of type 1, 2 and 3, held as
 * ZKInfo, YKInfo and ZZKInfo. Awake builds them once and binds the buttons. OnOpen writes their
 * diamond amounts, rebuilds each reward grid with YueKaRewardItem rows and then calls Refresh.
 * Refresh reads remaining days and the active flag from GameCenter.rechargeMng to choose which
 * buttons show, and runs again on each OnYueKaInfoUpdate while bound. Purchase clicks set
 * GameCenter.recharging, which OnClose clears.
 */
using UnityEngine;

public class YueKaRewardItem : MonoBehaviour
{
    public UISprite iconSprite;
    public UILabel nameLabel;
    public UILabel numLabel;

    public void RefreshRewardData(int eid, int count)
    {
        // Icon and name come from the equipment config and keep their previous values if eid has
        // no entry. The count is always written.
        EquipmentRef equipRef = ConfigMng.Instance.GetEquipmentRef(eid);
        if (equipRef != null)
        {
            iconSprite.spriteName = equipRef.projection;
            nameLabel.text = equipRef.name;
        }
        numLabel.text = count.ToString();
    }
}

public class YueKaWnd : GUIBase
{
    public GameObject closeBtn;

    public UIGrid zk_rewardGrid;
    public UILabel zkNumLab;
    public GameObject zk_congzhiBtn;
    public GameObject zk_xufeiBtn;
    public UILabel zk_congzhiMoneyLabel;
    public UILabel zk_xufeiMoneyLabel;
    public UILabel zk_xufeiRemainDayLabel;

    public UIGrid yk_rewardGrid;
    public UILabel ykNumLab;
    public GameObject yk_congzhiBtn;
    public GameObject yk_xufeiBtn;
    public UILabel yk_congzhiMoneyLabel;
    public UILabel yk_xufeiMoneyLabel;
    public UILabel yk_xufeiRemainDayLabel;

	public UIGrid zzk_rewardGrid;
    public UILabel zzkNumLab;
    public GameObject zzk_congzhiBtn;
    public UILabel zzk_congzhiMoneyLabel;
    public GameObject zzk_weijihuoGO;
    public GameObject zzk_jihuoGO;

    public GameObject rewardItemGO;

    private RechargeInfo ZKInfo;
    private RechargeInfo YKInfo;
    private RechargeInfo ZZKInfo;

    void Awake()
    {
        // The three RechargeInfo objects are built once here and reused by every open of this
        // window instance.
        ChargeRef ZhouKaRef = ConfigMng.Instance.GetChargeRefByType(1);
        ChargeRef YueKaRef = ConfigMng.Instance.GetChargeRefByType(2);
        ChargeRef ZhiZunKaRef = ConfigMng.Instance.GetChargeRefByType(3);

        ZKInfo = new RechargeInfo(ZhouKaRef);
        YKInfo = new RechargeInfo(YueKaRef);
        ZZKInfo = new RechargeInfo(ZhiZunKaRef);

        layer = GUIZLayer.TOPWINDOW;

        mutualExclusion = true;

        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn).onClick = OnClickCloseBtn;
        }

        if (zk_congzhiBtn != null)
        {
            UIEventListener.Get(zk_congzhiBtn).onClick = OnClickZhouKaCongZhiBtn;
        }

        if (zk_xufeiBtn != null)
        {
            UIEventListener.Get(zk_xufeiBtn).onClick = OnClickZhouKaXuFeiBtn;
        }

        if (yk_congzhiBtn != null)
        {
            UIEventListener.Get(yk_congzhiBtn).onClick = OnClickYueKaCongZhiBtn;
        }

        if (yk_xufeiBtn != null)
        {
            UIEventListener.Get(yk_xufeiBtn).onClick = OnClickYueKaXuFeiBtn;
        }

		if (zzk_congzhiBtn != null)
		{
			UIEventListener.Get(zzk_congzhiBtn).onClick = OnClickZZKCongZhiBtn;
		}
    }

    void OnEnable()
    {

    }

    void OnDisable()
    {

    }

    protected override void OnOpen()
    {
        base.OnOpen();
        if (zkNumLab != null)
        {
            zkNumLab.text = ZKInfo.ChargeDiamond.ToString();
        }

        if (ykNumLab != null)
        {
            ykNumLab.text = YKInfo.ChargeDiamond.ToString();
        }

		if (zzkNumLab != null)
		{
			zzkNumLab.text = ZZKInfo.ChargeDiamond.ToString();
		}

        // Each grid is rebuilt before Reposition so that the layout uses the new rows.
        RefreshReward(zk_rewardGrid, ZKInfo);

        zk_rewardGrid.Reposition();

        RefreshReward(yk_rewardGrid, YKInfo);

        yk_rewardGrid.Reposition();

		RefreshReward(zzk_rewardGrid, ZZKInfo);

		zzk_rewardGrid.Reposition();

        Refresh();
    }

    public void RefreshReward(UIGrid rewardGrid, RechargeInfo chargeRef)
    {
        // Old rows are destroyed and one row is created from the rewardItemGO template per
        // ItemCollection entry, so reopening does not duplicate rewards. Example: 3 items give 3
        // rows.
        NGUITools.DestroyChildren(rewardGrid.transform);
        for (int i = 0; i < chargeRef.ItemCollection.Count; i++)
        {

            ItemValue ic = chargeRef.ItemCollection[i];
            GameObject rewardItem = UIUtil.CreateGameObject(rewardGrid.gameObject, rewardItemGO);
            rewardItem.SetActive(true);

            YueKaRewardItem rewardScript = rewardItem.GetComponent<YueKaRewardItem>();

            rewardScript.RefreshRewardData(ic.eid, ic.count);
        }
    }

    protected override void OnClose()
    {
        GameCenter.recharging = false;
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);

        if (_bind)
        {
            // Binding goes through HandEvent, so Refresh reacts to card updates only while the
            // window has its events bound.
            GameCenter.rechargeMng.OnYueKaInfoUpdate += Refresh;
        }
        else
        {
            GameCenter.rechargeMng.OnYueKaInfoUpdate -= Refresh;
        }
    }

    public void Refresh()
    {
        RefreshZhouKaBtnState();

        RefreshYueKaBtnState();

		RefreshZhiZunKaBtnState();
    }

    public void RefreshZhouKaBtnState()
    {
        // A negative day count shows only the buy button. Zero or more shows the renew button with
        // that count, e.g. -1 shows buy and 5 shows renew with 5 days. Both price labels show the
        // same ChargeAmount.
        int r = GameCenter.rechargeMng.ZhouKaDay;

        zk_congzhiBtn.SetActive(r < 0);
        zk_xufeiBtn.SetActive(r >= 0);

        zk_xufeiRemainDayLabel.text = r.ToString();

        zk_congzhiMoneyLabel.text = ZKInfo.ChargeAmount.ToString();
        zk_xufeiMoneyLabel.text = ZKInfo.ChargeAmount.ToString();
    }

    public void RefreshYueKaBtnState()
    {
        // Same rule as the type-1 card, using YueKaDay.
        int r = GameCenter.rechargeMng.YueKaDay;

        yk_congzhiBtn.SetActive(r < 0);
        yk_xufeiBtn.SetActive(r >= 0);

        yk_xufeiRemainDayLabel.text = r.ToString();

        yk_congzhiMoneyLabel.text = YKInfo.ChargeAmount.ToString();
        yk_xufeiMoneyLabel.text = YKInfo.ChargeAmount.ToString();
    }

    public void RefreshZhiZunKaBtnState()
    {
		// The active flag swaps between the two state objects; this card has no renew button.
		bool r = GameCenter.rechargeMng.ZhiZunKaActive;

		zzk_weijihuoGO.SetActive(!r);
		zzk_jihuoGO.SetActive(r);

		zzk_congzhiMoneyLabel.text = ZZKInfo.ChargeAmount.ToString();
    }

    protected void OnClickZhouKaCongZhiBtn(GameObject _go)
    {
        // Marks a purchase as in progress before sending the request; OnClose resets the flag.
        GameCenter.recharging = true;
        GameCenter.rechargeMng.C2S_RequestRecharge(ZKInfo.ID);
    }

    protected void OnClickZhouKaXuFeiBtn(GameObject _go)
    {
        // Renewal opens a separate window instead of sending a request here.
        GameCenter.uIMng.GenGUI(GUIType.ZHOUEKA_XUEFEI, true);
    }

    protected void OnClickYueKaCongZhiBtn(GameObject _go)
    {
        GameCenter.recharging = true;
        GameCenter.rechargeMng.C2S_RequestRecharge(YKInfo.ID);
    }

    protected void OnClickYueKaXuFeiBtn(GameObject _go)
    {
        GameCenter.uIMng.GenGUI(GUIType.YUEKA_XUEFEI, true);
    }

	protected void OnClickZZKCongZhiBtn(GameObject _go)
	{
		GameCenter.recharging = true;
        GameCenter.rechargeMng.C2S_RequestRecharge(ZZKInfo.ID);
	}

    void OnClickCloseBtn(GameObject _go)
    {
        // Closes through TryClose, which VipRechargeMainWnd also binds to its close button.
        TryClose();
    }
}
