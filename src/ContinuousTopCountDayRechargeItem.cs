/*
 * Displays one day-row of the continuous recharge rewards from a continuous_recharge_reward_des:
 * the description text, a reusable set of ItemUI reward icons, and a state chosen by can_fetch.
 * Rows are cloned from a template through CreatNew and refilled with SetData on each window
 * refresh.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;
using UnityEngine;

public class ContinuousTopCountDayRechargeItem : MonoBehaviour
{
	public UILabel titleDesLab;

	public UIExGrid itemPoint;

	public UIButton getBtn;

	public GameObject unFinishedobj;

	public GameObject finishedobj;

	/// <summary>
	/// Icon pool that only grows; icons past the current reward count stay hidden rather than
	/// destroyed.
	/// </summary>
	protected List<ItemUI> itemcoll = new List<ItemUI>();

	public void SetData(continuous_recharge_reward_des _data)
	{
		if (this.titleDesLab != null)
		{
			this.titleDesLab.text = _data.desc;
		}
		if (this.itemPoint != null)
		{
			// Hiding everything first means a drop from 5 rewards to 3 leaves slots 3 and 4
			// hidden, while slots 0 to 2 are reused below.
			for (int i = 0; i < this.itemcoll.Count; i++)
			{
				this.itemcoll[i].gameObject.SetActive(false);
			}
			List<item_list> reward = _data.reward;
			for (int j = 0; j < reward.Count; j++)
			{
				EquipmentInfo equipmentInfo = new EquipmentInfo((int)reward[j].item_id, (int)reward[j].item_num, EquipmentBelongTo.PREVIEW, (int)reward[j].item_lev);
				if (this.itemcoll.Count > j)
				{
					this.itemcoll[j].gameObject.SetActive(true);
					this.itemcoll[j].FillInfo(equipmentInfo);
				}
				else
				{
					ItemUI itemUI = ItemUI.CreatNew(this.itemPoint, 0, null);
					itemUI.gameObject.SetActive(true);
					itemUI.FillInfo(equipmentInfo);
					this.itemcoll.Add(itemUI);
				}
			}
		}
		if (this.getBtn != null)
		{
			// can_fetch 0 shows the claim button, 1 the unfinished marker and 2 the finished
			// marker; any other value shows none of them.
			this.getBtn.gameObject.SetActive(_data.can_fetch == 0u);
			// Assigning onClick replaces the earlier handler, so a click requests only the latest
			// record's id.
			UIEventListener.Get(this.getBtn.gameObject).onClick = delegate(GameObject a)
			{
				GameCenter.continuousTopUpMng.C2S_AskRechargeReward(_data.id);
			};
		}
		if (this.unFinishedobj != null)
		{
			this.unFinishedobj.gameObject.SetActive(_data.can_fetch == 1u);
		}
		if (this.finishedobj != null)
		{
			this.finishedobj.gameObject.SetActive(_data.can_fetch == 2u);
		}
	}

	public ContinuousTopCountDayRechargeItem CreatNew(Transform _parent)
	{
		ContinuousTopCountDayRechargeItem continuousTopCountDayRechargeItem = UnityEngine.Object.Instantiate<ContinuousTopCountDayRechargeItem>(this);
		continuousTopCountDayRechargeItem.transform.parent = _parent;
		continuousTopCountDayRechargeItem.transform.localPosition = UnityEngine.Vector3.zero;
		continuousTopCountDayRechargeItem.transform.localScale = UnityEngine.Vector3.one;
		return continuousTopCountDayRechargeItem;
	}
}
