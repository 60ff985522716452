/*
 * Hosts the VIP and recharge tabs under a shared header showing VIP level and experience. Awake
 * binds the close button and both toggles, and InitSubWndState picks the starting tab. Each tab
 * switch first asks the server for fresh VIP or doubling data. While events are bound, player base
 * updates and red point updates keep the header current. Closing clears GameCenter.recharging, the
 * flag that recharge buttons set.
 */
using UnityEngine;

public class VipRechargeMainWnd : GUIBase {
    public UIToggle viptog;
	public GameObject viptogRed;
    public UIToggle rechargetog;
    public UILabel vipLevel;
    public UILabel vipExpNum;
    public UILabel nextNeed;
    public UILabel nextVip;
    public UISlider vipSlider;
    public GameObject next;
    public GameObject closeBtn;
    /// <summary>
    /// 除了买买买的界面，Wnd都需要
    /// </summary>
    public GameObject commonPart;

    void Awake()
    {
        this.layer = GUIZLayer.TOPWINDOW;
        this.mutualExclusion = true;

        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = TryClose;
        }

        if (viptog != null)
        {
            UIEventListener.Get(viptog.gameObject).onClick = ClickVipWnd;
        }
        if (rechargetog != null)
        {
            UIEventListener.Get(rechargetog.gameObject).onClick = ClickrechargeWnd;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
		UpdateRedPoint ();
        Refresh();
    }

    protected override void OnClose()
    {
        // Clearing the flag here ends any recharge that a purchase click marked as in progress.
        // The next-window type is reset only after the base close.
        GameCenter.recharging = false;
        base.OnClose();
        InventoryUtility.SetNextWndType(GUIType.NONE, SubGUIType.NONE);
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);

        if (_bind)
        {
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate += Refresh;
			GameCenter.mainPlayerMng.UpdateRedPointFun += UpdateRedPoint;
        }
        else
        {
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate -= Refresh;
			GameCenter.mainPlayerMng.UpdateRedPointFun -= UpdateRedPoint;
        }
    }

    protected override void InitSubWndState()
    {
        base.InitSubWndState();

        // A window opened without a requested tab lands on the recharge tab.
        if (curSubGUIType == SubGUIType.NONE)
        {
            curSubGUIType = SubGUIType.RECHARGE;
        }

        switch (curSubGUIType)
        {
            case SubGUIType.VIP:
                viptog.value = true;
                GameCenter.vipRechargeMng.C2S_RequestVip();
                commonPart.SetActive(true);
                SwitchToSubWnd(SubGUIType.VIP);
                break;
            case SubGUIType.RECHARGE:
                rechargetog.value = true;
				GameCenter.rechargeMng.C2S_RequestRechargeIsDouble();
                SwitchToSubWnd(SubGUIType.RECHARGE);
                commonPart.SetActive(true);
                break;
            // The gift-pack tab is the only one that hides commonPart, and it sends no request.
            case SubGUIType.RECHARGEGIFTPACK:
                SwitchToSubWnd(SubGUIType.RECHARGEGIFTPACK);
                commonPart.SetActive(false);
                break;
        }
    }

    protected void ClickVipWnd(GameObject go)
    {
        GameCenter.vipRechargeMng.C2S_RequestVip();
        commonPart.SetActive(true);
        SwitchToSubWnd(SubGUIType.VIP);
    }

    protected void ClickrechargeWnd(GameObject go)
    {
        GameCenter.rechargeMng.C2S_RequestRechargeIsDouble();
        commonPart.SetActive(true);
        SwitchToSubWnd(SubGUIType.RECHARGE);
    }

    /// <summary>
    /// 刷新vip界面
    /// </summary>
    void Refresh(ActorBaseTag _tag, int _i, bool _a)
    {
        // Only diamond, VIP level and VIP experience changes redraw the header; other base updates
        // are ignored.
        if (_tag == ActorBaseTag.Diamond || _tag == ActorBaseTag.VipLevel || _tag == ActorBaseTag.VipExp)
        {
            Refresh();
        }
    }

	void UpdateRedPoint()
	{
		if(viptogRed!=null)
		{
			viptogRed.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.VIPExp));
		}
	}

    void Refresh()
    {
        // Levels below the last table index show progress toward the next level, and the last
        // index shows Max with a full slider. Example: with 11 table rows, level 9 reads row 9,
        // and 300 of 1000 experience shows 300/1000, a 0.3 slider, 700 still needed and next level
        // 10. Level 10 shows Max.
        int curlv = GameCenter.mainPlayerMng.MainPlayerInfo.VipLev;

        //刷新等级
        if (vipLevel != null)
        {
            vipLevel.text = curlv.ToString();
        }

        //刷新经验
		if (curlv < ConfigMng.Instance.GetVipRefTable().Count-1)
        {
            if(next!=null)
                next.SetActive(true);
            VIPexpRef vipRef = ConfigMng.Instance.GetVipRef(curlv);
            if (vipExpNum != null)
                vipExpNum.text = GameCenter.mainPlayerMng.MainPlayerInfo.CurVipExp + "/" + vipRef.vipexp;
            // The cast to float keeps the ratio from being truncated to 0 by integer division.
            if (vipSlider != null)
                vipSlider.value = GameCenter.mainPlayerMng.MainPlayerInfo.CurVipExp / (float)vipRef.vipexp;
            int nextneed = vipRef.vipexp - GameCenter.mainPlayerMng.MainPlayerInfo.CurVipExp;
            if (nextNeed != null)
                nextNeed.text =nextneed .ToString();
            if (nextVip != null)
                nextVip.text = (curlv + 1).ToString();

        }
        else
        {
            if(next!=null)
                next.SetActive(false);
            if (vipExpNum != null)
                vipExpNum.text = "Max";
            if (vipSlider != null)
                vipSlider.value = 1;
        }


    }
}
