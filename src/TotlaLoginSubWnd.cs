/*
 * Sub-window listing login-day rewards of the current festival activity from the recharge reward
 * manager. Refresh runs on open, on the manager's OnFestivalLoginInfo event and on the held
 * FestivalInfo's OnFestivalDate event, and rebuilds the time range, description and one
 * ExchangeFestivalUI per FestivalList entry, each given the current LoginDays.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;
using UnityEngine;

public class TotlaLoginSubWnd : SubWnd
{
	public UILabel activityTime;

	public UILabel desLab;

	public UIGrid grid;

	public ExchangeFestivalUI prefab;

	protected FestivalInfo curFestivalInfo;

	private Dictionary<int, ExchangeFestivalUI> allItems = new Dictionary<int, ExchangeFestivalUI>();

	/// <summary>
	/// The festival info is captured here and taken again on open and, while it is null, on
	/// refresh. Between those, a different FestivalInfo in the manager is not picked up.
	/// </summary>
	private void Awake()
	{
		this.curFestivalInfo = GameCenter.rechargeRewardMng.CurFestivalInfo;
	}

	protected override void OnOpen()
	{
		base.OnOpen();
		this.curFestivalInfo = GameCenter.rechargeRewardMng.CurFestivalInfo;
		if (this.curFestivalInfo != null)
		{
			this.Refresh();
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
			GameCenter.rechargeRewardMng.OnFestivalLoginInfo += new Action(this.Refresh);
			// The OnFestivalDate handler goes onto whichever FestivalInfo is held when binding; if
			// none is held, only the manager event drives refreshes.
			if (this.curFestivalInfo != null)
			{
				this.curFestivalInfo.OnFestivalDate += new Action(this.Refresh);
			}
		}
		else
		{
			GameCenter.rechargeRewardMng.OnFestivalLoginInfo -= new Action(this.Refresh);
			if (this.curFestivalInfo != null)
			{
				this.curFestivalInfo.OnFestivalDate -= new Action(this.Refresh);
			}
		}
	}

	private void Refresh()
	{
		if (this.curFestivalInfo == null)
		{
			// If no info was held yet it is fetched again here; still null means there is nothing
			// to show.
			this.curFestivalInfo = GameCenter.rechargeRewardMng.CurFestivalInfo;
		}
		if (this.curFestivalInfo == null)
		{
			return;
		}
		this.RefreshList();
	}

	private void RefreshList()
	{
		// Nothing is updated while HasStart is 0, so the labels and rows keep their previous
		// contents.
		if (this.curFestivalInfo.HasStart != 0)
		{
			this.activityTime.text = this.curFestivalInfo.StartTime + " ~ " + this.curFestivalInfo.EndTime;
			this.desLab.text = this.curFestivalInfo.DesText;
			for (int i = 0; i < this.curFestivalInfo.FestivalList.Count; i++)
			{
				// Rows are keyed by list index: the first refresh creates them, later ones refill
				// and reactivate the row at the same index.
				if (!this.allItems.ContainsKey(i))
				{
					ExchangeFestivalUI exchangeFestivalUI = this.CreateNew(this.curFestivalInfo.FestivalList[i], this.grid.transform);
					exchangeFestivalUI.SetDataFestival(this.curFestivalInfo.FestivalList[i], this.curFestivalInfo.LoginDays);
					this.allItems.Add(i, exchangeFestivalUI);
				}
				else
				{
					this.allItems[i].SetDataFestival(this.curFestivalInfo.FestivalList[i], this.curFestivalInfo.LoginDays);
					this.allItems[i].gameObject.SetActive(true);
				}
			}
			if (this.grid != null)
			{
				this.grid.Reposition();
			}
		}
	}

	public ExchangeFestivalUI CreateNew(acc_login_des _info, Transform _parent)
	{
		// The clone is parented with local position zero and scale one and made active; its data
		// is set by the caller.
		ExchangeFestivalUI exchangeFestivalUI = UnityEngine.Object.Instantiate<ExchangeFestivalUI>(this.prefab);
		exchangeFestivalUI.transform.parent = _parent;
		exchangeFestivalUI.transform.localPosition = Vector3.zero;
		exchangeFestivalUI.transform.localScale = Vector3.one;
		exchangeFestivalUI.gameObject.SetActive(true);
		return exchangeFestivalUI;
	}
}
