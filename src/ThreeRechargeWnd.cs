/// <summary>
/// Shows the three-recharge activity's description and its start and end time, and the change
/// button switches to the VIP window's recharge page. The info is read from the recharge reward
/// manager in Awake, on open and on each OnRestThreeRechargeInfo event, which is subscribed while
/// the window's events are bound. Refresh stops when the info is null. Labels are filled only while
/// HasStart is nonzero; otherwise they keep their earlier text.
/// </summary>
public class ThreeRechargeWnd : SubWnd
{
	#region member
	public UILabel activityTime;
	public UILabel LableDes;
	public UnityEngine.GameObject changeBtn;
	protected RestThreeRechargeInfo curRestThreeRechargeInfo;
	
	#endregion
	
	#region interface
	
	void Awake()
	{
		curRestThreeRechargeInfo = GameCenter.rechargeRewardMng.CurRestThreeRechargeInfo;
		if (changeBtn != null)
		{
			UIEventListener.Get(changeBtn.gameObject).onClick = changeWnd;
		}
	}
	protected override void OnOpen()
	{
		base.OnOpen();
		curRestThreeRechargeInfo = GameCenter.rechargeRewardMng.CurRestThreeRechargeInfo;
		if (curRestThreeRechargeInfo != null)
		{
			Refresh();
		}
	}
	protected override void OnClose()
	{
		base.OnClose();
		
	}
	protected override void HandEvent(bool _bind)
	{
		base.HandEvent(_bind);
		if (_bind)
		{
			GameCenter.rechargeRewardMng.OnRestThreeRechargeInfo += Refresh;
		}
		else
		{
			GameCenter.rechargeRewardMng.OnRestThreeRechargeInfo -= Refresh;
		}
	}
	#endregion
	#region function
	private void Refresh()
	{
		curRestThreeRechargeInfo = GameCenter.rechargeRewardMng.CurRestThreeRechargeInfo;
		if (curRestThreeRechargeInfo == null) return;
		RefreshList();
		
	}
	
	private void RefreshList()
	{
		if (curRestThreeRechargeInfo.HasStart != 0)
		{
			if (this.LableDes != null)
			{
				LableDes.text = curRestThreeRechargeInfo.Des;
			}
			if (activityTime != null)
			{
				activityTime.text = curRestThreeRechargeInfo.StartTime+ " ~ " + curRestThreeRechargeInfo.EndTime;
			}

		}
	}
	private void changeWnd(UnityEngine.GameObject _go)
	{		
		GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP,SubGUIType.RECHARGE,GUIType.NONE);
	}
	#endregion
}
