/*
 * Fills one row of the magic diamond turntable points ranking from a point_ranklist_des, and
 * clones itself as a template for more rows. Every label and the reward grid is optional. Reward
 * icons are pooled in itemColl and reused across refills.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 魔钻转盘积分排行的一行：名次、名字、服务器、积分及名次奖励
/// </summary>
public class MagicDiamondDiscIntegralRankItem : MonoBehaviour
{
	public UILabel rankLab;
	public UILabel nameLab;
	public UILabel serverLab;
	public UILabel pointLab;
	public UIGrid rewardPoint;

	protected List<ItemUI> itemColl = new List<ItemUI>();

	public void FillRankInfo(st.net.NetBase.point_ranklist_des _info)
	{
		if (rankLab != null)
		{
			rankLab.text = _info.rank.ToString();
		}
		if (nameLab != null)
		{
			nameLab.text = _info.name;
		}
		if (serverLab != null)
		{
			serverLab.text = _info.server_name;
		}
		if (pointLab != null)
		{
			pointLab.text = _info.point.ToString();
		}
		if (rewardPoint != null)
		{
			// All pooled icons are hidden first, so a row with fewer rewards than last time shows
			// no stale icons.
			for (int i = 0; i < itemColl.Count; i++)
			{
				itemColl[i].gameObject.SetActive(false);
			}
			for (int i = 0; i < _info.reward.Count; i++)
			{
				// New icons are made only when the pool is short; e.g. with 3 pooled and 5
				// rewards, indices 3 and 4 are created.
				if (itemColl.Count <= i)
				{
					itemColl.Add(ItemUI.CreatNew(rewardPoint.transform, Vector3.zero, Vector3.one, true));
				}
				itemColl[i].gameObject.SetActive(true);
				itemColl[i].FillInfo(new EquipmentInfo((int)_info.reward[i].item_id, (int)_info.reward[i].item_num, EquipmentBelongTo.PREVIEW, (int)_info.reward[i].item_lev));
			}
			rewardPoint.Reposition();
		}
	}

	public MagicDiamondDiscIntegralRankItem CreatNew(Transform _parent)
	{
		MagicDiamondDiscIntegralRankItem _item = Instantiate(this) as MagicDiamondDiscIntegralRankItem;
		_item.transform.parent = _parent;
		_item.transform.localPosition = Vector3.zero;
		_item.transform.localScale = Vector3.one;
		_item.gameObject.SetActive(true);
		return _item;
	}
}
