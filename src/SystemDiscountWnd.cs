/*
 * Shows the system discount activity: its description, its time range, and the title and text of
 * the discounted entries. The info is taken from the recharge reward manager in Awake and on open,
 * and Refresh picks it up if it is still null. While the window's events are bound, the manager's
 * OnDoubleRechargeInfo and the info's own list event both repaint it. The change button opens
 * equipment training or the mall, depending on the type of the discounted entry. Labels are filled
 * only while HasStart is nonzero.
 */
using System;
using UnityEngine;
using st.net.NetBase;
using Random = System.Random;


public class SystemDiscountWnd : SubWnd
{
	#region memeber
	public UILabel activityTime;
	public UILabel TitleLable;
	public UILabel LableDes;
	public UnityEngine.GameObject changeBtn;
	public UILabel des;

	protected SystemDiscountInfo curSystemDiscountInfo;

	#endregion
	#region funciton
	void Awake()
	{
		curSystemDiscountInfo = GameCenter.rechargeRewardMng.CurSystemDiscountInfo;
		if (changeBtn != null)
		{
			UIEventListener.Get(changeBtn.gameObject).onClick = changeWnd;
		}
	}
	protected override void OnOpen()
	{
		base.OnOpen();
		curSystemDiscountInfo = GameCenter.rechargeRewardMng.CurSystemDiscountInfo;
		if (curSystemDiscountInfo != null)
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
			GameCenter.rechargeRewardMng.OnDoubleRechargeInfo += Refresh;
			// The info's own event is subscribed only if the info already existed when the events
			// were bound.
			if (curSystemDiscountInfo != null)
			{
				curSystemDiscountInfo.OnSystemDiscountListDate += this.Refresh;
			}

		}
		else
		{
			GameCenter.rechargeRewardMng.OnDoubleRechargeInfo -= Refresh;
			if (curSystemDiscountInfo != null)
			{
				curSystemDiscountInfo.OnSystemDiscountListDate -= this.Refresh;
			}
		}
	}
	
	private void Refresh()
	{
		if (curSystemDiscountInfo == null)
		{
			curSystemDiscountInfo = GameCenter.rechargeRewardMng.CurSystemDiscountInfo;
		}
		RefreshList();
		
	}
	
	private void RefreshList()
	{
		if (curSystemDiscountInfo != null && curSystemDiscountInfo.HasStart != 0)
		{
			if (des != null)
			{
				des.text = curSystemDiscountInfo.Des;
			}

			if (activityTime != null)
			{
				activityTime.text = curSystemDiscountInfo.StartTime + " ~ " + curSystemDiscountInfo.EndTime;
			}
			// Every entry with a positive discount overwrites the title and the text, so the last
			// such entry in the list is the one shown; if none is discounted, the labels keep
			// their earlier text.
			for (int i = 0; i < curSystemDiscountInfo.SystemDiscountList.Count; i++)
			{
				if (curSystemDiscountInfo.SystemDiscountList[i].discount > 0)
				{
					if (TitleLable != null)
					{
						TitleLable.text = curSystemDiscountInfo.SystemDiscountList[i].tab_title;
					}
					if (LableDes != null)
					{
						LableDes.text = curSystemDiscountInfo.SystemDiscountList[i].desc;
					}
				}
			}
		}
	}
	private void changeWnd(GameObject _go)
	{
		if (curSystemDiscountInfo != null && curSystemDiscountInfo.HasStart != 0)
		{
			// A UI switch is requested for each discounted entry in list order: type 1 goes to the
			// backpack's equipment training page and any other type goes to the mall.
			for (int i = 0; i < curSystemDiscountInfo.SystemDiscountList.Count; i++)
			{
				if (curSystemDiscountInfo.SystemDiscountList[i].discount > 0)
				{
					if (curSystemDiscountInfo.SystemDiscountList[i].type == 1)
					{
						GameCenter.uIMng.SwitchToUI(GUIType.BACKPACK, SubGUIType.EQUIPTRAIN, GUIType.NONE);
					}
					else
					{
						GameCenter.uIMng.SwitchToUI(GUIType.MALL,GUIType.NONE);
					}
				}
			}
		}
		
	}
	#endregion
}
