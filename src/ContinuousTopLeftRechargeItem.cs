/*
 * Shows the any-day reward block of a continuous_recharge_des record: the any_desc title, pooled
 * ItemUI icons for any_reward, and one of three controls picked by can_any. A claim sends any_id
 * to the continuous top-up manager, while the recharge button switches to the CHARGEVIP screen
 * with the current open type. The window calls SetData on each refresh, so the shown state is
 * rebuilt from the record every time.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;
using UnityEngine;

public class ContinuousTopLeftRechargeItem : MonoBehaviour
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
			this.titleLab.text = _data.any_desc;
		}
		if (this.itemPoint != null)
		{
			// Every pooled icon is hidden first; slots up to the new reward count are shown again
			// and refilled, and missing ones are created under the grid.
			for (int i = 0; i < this.itemcoll.Count; i++)
			{
				this.itemcoll[i].gameObject.SetActive(false);
			}
			List<item_list> any_reward = _data.any_reward;
			for (int j = 0; j < any_reward.Count; j++)
			{
				EquipmentInfo equipmentInfo = new EquipmentInfo((int)any_reward[j].item_id, (int)any_reward[j].item_num, EquipmentBelongTo.PREVIEW, (int)any_reward[j].item_lev);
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
			// can_any 0 shows the claim button, 1 the recharge button, 2 the finished mark.
			this.getBtn.gameObject.SetActive(_data.can_any == 0u);
			UIEventListener.Get(this.getBtn.gameObject).onClick = delegate(GameObject a)
			{
				GameCenter.continuousTopUpMng.C2S_AskRechargeReward(_data.any_id);
			};
		}
		if (this.finished != null)
		{
			this.finished.gameObject.SetActive(_data.can_any == 2u);
		}
		if (this.rechargeBtn != null)
		{
			this.rechargeBtn.gameObject.SetActive(_data.can_any == 1u);
			UIEventListener.Get(this.rechargeBtn.gameObject).onClick = delegate(GameObject a)
			{
				GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP, GameCenter.uIMng.CurOpenType);
			};
		}
	}

	public ContinuousTopLeftRechargeItem CreatNew(Transform _parent)
	{
		ContinuousTopLeftRechargeItem continuousTopLeftRechargeItem = UnityEngine.Object.Instantiate<ContinuousTopLeftRechargeItem>(this);
		continuousTopLeftRechargeItem.transform.parent = _parent;
		continuousTopLeftRechargeItem.transform.localPosition = UnityEngine.Vector3.zero;
		continuousTopLeftRechargeItem.transform.localScale = UnityEngine.Vector3.one;
		return continuousTopLeftRechargeItem;
	}
}
