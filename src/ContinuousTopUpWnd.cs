/*
 * Continuous top-up window that lays out the activity text, date range and recharge count, two
 * reward blocks and a list of day rows, all read from the continuous top-up manager. RefreshInfo
 * rebuilds these on open and again each time the manager raises OnContinuousRechargeEvent while
 * the window's events are bound.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;
using UnityEngine;

public class ContinuousTopUpWnd : GUIBase
{
	public UILabel activeDesLab;

	public UILabel timeLab;

	public UILabel dayLab;

	public ContinuousTopLeftRechargeItem leftPart;

	public ContinuousTopRightRechargeItem rightPart;

	public UIGrid point;

	public ContinuousTopCountDayRechargeItem singlePrefab;

	public UIButton closeBtn;

	protected List<ContinuousTopCountDayRechargeItem> rewardListColl = new List<ContinuousTopCountDayRechargeItem>();

	private void Awake()
	{
		// Marks the window mutually exclusive, a flag handled by GUIBase; the close button goes
		// through TryClose.
		this.mutualExclusion = true;
		if (this.closeBtn != null)
		{
			UIEventListener.Get(this.closeBtn.gameObject).onClick = delegate(GameObject a)
			{
				this.TryClose();
			};
		}
	}

	protected override void HandEvent(bool _bind)
	{
		base.HandEvent(_bind);
		if (_bind)
		{
			// Removal with a new Action works because delegates to the same method and target
			// compare equal.
			GameCenter.continuousTopUpMng.OnContinuousRechargeEvent += new Action(this.RefreshInfo);
		}
		else
		{
			GameCenter.continuousTopUpMng.OnContinuousRechargeEvent -= new Action(this.RefreshInfo);
		}
	}

	protected override void OnOpen()
	{
		base.OnOpen();
		this.RefreshInfo();
	}

	protected override void OnClose()
	{
		base.OnClose();
	}

	private void RefreshInfo()
	{
		if (this.activeDesLab != null)
		{
			this.activeDesLab.text = GameCenter.continuousTopUpMng.GetActiveDes;
		}
		if (this.timeLab != null)
		{
			// Shows start and end as day strings joined by a tilde.
			this.timeLab.text = TimeStamp.TimeToDayString(GameCenter.continuousTopUpMng.GetActiveStartTime) + "~" + TimeStamp.TimeToDayString(GameCenter.continuousTopUpMng.GetActiveEndTime);
		}
		if (this.dayLab != null)
		{
			this.dayLab.text = GameCenter.continuousTopUpMng.GetTotalRechargeNum.ToString();
		}
		// Both blocks read record 0, and only when exactly one record exists; with none or several
		// they keep whatever they showed before.
		if (GameCenter.continuousTopUpMng.GetRechargeDatas.Count == 1)
		{
			if (this.leftPart != null)
			{
				this.leftPart.SetData(GameCenter.continuousTopUpMng.GetRechargeDatas[0]);
			}
			if (this.rightPart != null)
			{
				this.rightPart.SetData(GameCenter.continuousTopUpMng.GetRechargeDatas[0]);
			}
		}
		if (this.point != null)
		{
			for (int i = 0; i < this.rewardListColl.Count; i++)
			{
				this.rewardListColl[i].gameObject.SetActive(false);
			}
			// Record 0 supplies the rows; with no records the rows all stay hidden.
			List<continuous_recharge_reward_des> continuous_list = GameCenter.continuousTopUpMng.GetRechargeDatas.Count > 0 ? GameCenter.continuousTopUpMng.GetRechargeDatas[0].continuous_list : new List<continuous_recharge_reward_des>();
			for (int j = 0; j < continuous_list.Count; j++)
			{
				if (this.rewardListColl.Count > j)
				{
					this.rewardListColl[j].gameObject.SetActive(true);
					this.rewardListColl[j].SetData(continuous_list[j]);
				}
				else
				{
					// New rows are clones of singlePrefab parented under the grid and kept in
					// rewardListColl for reuse on later refreshes.
					ContinuousTopCountDayRechargeItem continuousTopCountDayRechargeItem = this.singlePrefab.CreatNew(this.point.transform);
					continuousTopCountDayRechargeItem.gameObject.SetActive(true);
					continuousTopCountDayRechargeItem.SetData(continuous_list[j]);
					this.rewardListColl.Add(continuousTopCountDayRechargeItem);
				}
			}
			// Reposition lays the grid out again after rows were shown or hidden.
			this.point.Reposition();
		}
	}
}
