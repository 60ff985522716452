/*
 * Shows the special reward block of a continuous_recharge_des record, using its spe_desc,
 * spe_reward, spe_id and can_spe fields. The reward icons come from a pool that grows on demand
 * and never shrinks, and can_spe chooses between a claim button that asks the manager for the
 * spe_id reward, a recharge button that opens the CHARGEVIP screen, and a finished mark.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;
using UnityEngine;

public class ContinuousTopRightRechargeItem : MonoBehaviour
{
	public UILabel titleLab;

	public UIGrid itemPoint;

	public UIButton rechargeBtn;

	public UIButton getBtn;

	public GameObject finished;

	protected List<ItemUI> itemcoll = new List<ItemUI>();

	public void SetData(continuous_recharge_des _data)
	{
		if (this.titleLab != null)
		{
			this.titleLab.text = _data.spe_desc;
		}
		if (this.itemPoint != null)
		{
			// Example: with 4 pooled icons and 2 rewards, all 4 are hidden, then slots 0 and 1 are
			// shown and refilled.
			for (int i = 0; i < this.itemcoll.Count; i++)
			{
				this.itemcoll[i].gameObject.SetActive(false);
			}
			List<item_list> spe_reward = _data.spe_reward;
			for (int j = 0; j < spe_reward.Count; j++)
			{
				EquipmentInfo equipmentInfo = new EquipmentInfo((int)spe_reward[j].item_id, (int)spe_reward[j].item_num, EquipmentBelongTo.PREVIEW, (int)spe_reward[j].item_lev);
				if (this.itemcoll.Count > j)
				{
					this.itemcoll[j].gameObject.SetActive(true);
					this.itemcoll[j].FillInfo(equipmentInfo);
				}
				else
				{
					ItemUI itemUI = ItemUI.CreatNew(this.itemPoint.transform, Vector3.zero, Vector3.one, true);
					itemUI.gameObject.SetActive(true);
					itemUI.FillInfo(equipmentInfo);
					this.itemcoll.Add(itemUI);
				}
			}
		}
		if (this.getBtn != null)
		{
			this.getBtn.gameObject.SetActive(_data.can_spe == 0u);
			// The click handler is assigned, not added, so repeated SetData calls keep one handler
			// capturing the newest record.
			UIEventListener.Get(this.getBtn.gameObject).onClick = delegate(GameObject a)
			{
				GameCenter.continuousTopUpMng.C2S_AskRechargeReward(_data.spe_id);
			};
		}
		if (this.finished != null)
		{
			this.finished.gameObject.SetActive(_data.can_spe == 2u);
		}
		if (this.rechargeBtn != null)
		{
			// Shown only for can_spe 1; values other than 0, 1 and 2 leave all three controls
			// hidden.
			this.rechargeBtn.gameObject.SetActive(_data.can_spe == 1u);
			UIEventListener.Get(this.rechargeBtn.gameObject).onClick = delegate(GameObject a)
			{
				GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP, GameCenter.uIMng.CurOpenType);
			};
		}
	}

	public ContinuousTopRightRechargeItem CreatNew(Transform _parent)
	{
		ContinuousTopRightRechargeItem continuousTopRightRechargeItem = UnityEngine.Object.Instantiate<ContinuousTopRightRechargeItem>(this);
		continuousTopRightRechargeItem.transform.parent = _parent;
		continuousTopRightRechargeItem.transform.localPosition = UnityEngine.Vector3.zero;
		continuousTopRightRechargeItem.transform.localScale = UnityEngine.Vector3.one;
		return continuousTopRightRechargeItem;
	}
}
