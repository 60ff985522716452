/*
 *  功能:活动界面 (类似ND活动)  put at -->特惠掉落
 */

using System;
using UnityEngine;
using st.net.NetBase;
using Random = System.Random;


public class SpecialDropWnd : SubWnd
{
	#region memeber
	public UILabel activityTime;
	public UILabel LableDes;

	protected SpecialDropInfo curSpecialDropInfo;

	#endregion
	#region funciton
	/// <summary>
	/// The info is captured here and taken again on open and, while it is null, on refresh, so an
	/// info that arrives after this window was made is shown.
	/// </summary>
	void Awake()
	{
		curSpecialDropInfo = GameCenter.rechargeRewardMng.CurSpecialDropInfo;
	}
	protected override void OnOpen()
	{
		base.OnOpen();
		curSpecialDropInfo = GameCenter.rechargeRewardMng.CurSpecialDropInfo;
		if (curSpecialDropInfo != null)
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
			GameCenter.rechargeRewardMng.OnSpecialDropInfo += Refresh;
			if (curSpecialDropInfo != null)
			{
				curSpecialDropInfo.OnSpecialDropDate += this.Refresh;
			}

		}
		else
		{
			GameCenter.rechargeRewardMng.OnSpecialDropInfo -= Refresh;
			if (curSpecialDropInfo != null)
			{
				curSpecialDropInfo.OnSpecialDropDate -= this.Refresh;
			}
		}
	}

	private void Refresh()
	{
		if (curSpecialDropInfo == null)
		{
			curSpecialDropInfo = GameCenter.rechargeRewardMng.CurSpecialDropInfo;
		}
		RefreshList();

	}

	/// <summary>
	/// Nothing is shown until the event has started; LableDes is used without a null check.
	/// </summary>
	private void RefreshList()
	{
		if (curSpecialDropInfo != null && curSpecialDropInfo.HasStart != 0)
		{
			if (activityTime != null)
			{
				activityTime.text = curSpecialDropInfo.StartTime + " ~ " + curSpecialDropInfo.EndTime;
			}
			LableDes.text = curSpecialDropInfo.lableDes;
		}
	}
	
	#endregion
}
