/*
 * Shows one points-reward row. Either SetData overload copies a description, a reward item list
 * and a status from a server message into the label, a reused pool of ItemUI icons and three
 * status views, then binds the claim button to a request carrying the row's id. Status 0 shows the
 * button, 1 the unfinished marker and 2 the finished marker. The two overloads differ only in the
 * message type and in which manager request the button sends. CreatNew clones this component's
 * object as a template under a parent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MagicDiamondDiscIntegralItem : MonoBehaviour 
{
	public UILabel nameLab;
	public UIGrid rewardPoint;
	public UIScrollView scroll;
	public UIButton getRewardBtn;
	
	public GameObject unFinished;
	public GameObject finished;

	/// <summary>
	/// Stored so that the claim lambda reads data.id when the button is clicked; the second SetData
	/// overload does not set it.
	/// </summary>
	protected st.net.NetBase.point_reward_list_des data;
	/// <summary>
	/// Icon pool that only grows: SetData hides every entry, then reuses or creates one per reward,
	/// so 5 existing icons and 3 rewards leave 2 icons hidden.
	/// </summary>
	protected List<ItemUI> itemColl = new List<ItemUI>();
	
	void Awake()
	{
		
	}
	
	public void SetData(st.net.NetBase.point_reward_list_des _data)
	{
		data = _data;
		if (nameLab != null)
		{
			nameLab.text = data.des;
		}
		if (rewardPoint != null)
		{
			for (int i = 0; i < itemColl.Count; i++)
			{
				itemColl[i].gameObject.SetActive(false);
			}

			for (int i = 0; i < data.reward.Count; i++)
			{
				if (itemColl.Count <= i)
				{
					ItemUI _item = ItemUI.CreatNew(rewardPoint.transform, Vector3.zero, Vector3.one, true);
					itemColl.Add(_item);
				}

				itemColl[i].gameObject.SetActive(true);
				itemColl[i].FillInfo(new EquipmentInfo((int)data.reward[i].item_id, (int)data.reward[i].item_num, EquipmentBelongTo.PREVIEW, (int)data.reward[i].item_lev));
			}

			rewardPoint.Reposition();
		}
		if (scroll != null)
		{
			scroll.SetDragAmount(0.01f, 0, false);
		}

		if (getRewardBtn != null)
		{
			getRewardBtn.gameObject.SetActive(data.status == 0);
		}
		if (unFinished != null)
		{
			unFinished.SetActive(data.status == 1);
		}
		if (finished != null)
		{
			finished.SetActive(data.status == 2);
		}

		if (getRewardBtn != null)
		{
			// Assigning onClick replaces any earlier handler, so repeated SetData calls on a
			// reused row keep only the latest request.
			UIEventListener.Get(getRewardBtn.gameObject).onClick = (a) =>
			{
				GameCenter.goblinTreasureMng.C2S_AskLotteryIntegralRewardGet(data.id);
			};
		}
	}
	
	public void SetData(st.net.NetBase.act_turntable_point_reward_list _data)
	{
		if (nameLab != null)
		{
			nameLab.text = _data.desc;
		}
		if (rewardPoint != null)
		{
			for (int i = 0; i < itemColl.Count; i++)
			{
				itemColl[i].gameObject.SetActive(false);
			}

			for (int i = 0; i < _data.reward.Count; i++)
			{
				if (itemColl.Count <= i)
				{
					ItemUI _item = ItemUI.CreatNew(rewardPoint.transform, Vector3.zero, Vector3.one, true);
					itemColl.Add(_item);
				}

				itemColl[i].gameObject.SetActive(true);
				itemColl[i].FillInfo(new EquipmentInfo((int)_data.reward[i].item_id, (int)_data.reward[i].item_num, EquipmentBelongTo.PREVIEW, (int)_data.reward[i].item_lev));
			}

			rewardPoint.Reposition();
		}

		if (scroll != null)
		{
			scroll.SetDragAmount(0.01f, 0, false);
		}
		
		if (getRewardBtn != null)
		{
			getRewardBtn.gameObject.SetActive(_data.status == 0);
		}
		if (unFinished != null)
		{
			unFinished.SetActive(_data.status == 1);
		}
		if (finished != null)
		{
			finished.SetActive(_data.status == 2);
		}
		
		if (getRewardBtn != null)
		{
			UIEventListener.Get(getRewardBtn.gameObject).onClick = (a) =>
			{
				GameCenter.goblinTreasureMng.C2S_GetSlyderAdventuresReward(_data.id);
			};
		}
	}
	
	public MagicDiamondDiscIntegralItem CreatNew(Transform _parent)
	{
		// 还是直接窜出来的好
		MagicDiamondDiscIntegralItem _robBtn = Instantiate(this) as MagicDiamondDiscIntegralItem;
		_robBtn.transform.parent = _parent;
		_robBtn.transform.localPosition = Vector3.zero;
		_robBtn.transform.localScale = Vector3.one;
		_robBtn.gameObject.SetActive(true);
		return _robBtn;
	}
}
