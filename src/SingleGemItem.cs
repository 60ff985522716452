/*
 * Fills one exchange row and wires its buy button. The reward item sets the item slot and name,
 * the cost item sets the price label and icon, and the button is enabled only when the inventory
 * holds enough of the cost item. A click passes the row's data to the caller's callback. CreateNew
 * clones this object as a template under a new parent.
 */
using System;
using UnityEngine;

public class SingleGemItem : MonoBehaviour
{
	public ItemUI ui ;
	public UILabel nameLab;
	public UILabel prizeLabel;
	public UISprite costIcon;
	public UIButton BuyBtn;
	public UISpriteEx buyIcon;

	public void FillInfo(ItemExchangeItemRef _data, Action<ItemExchangeItemRef> _callback)
	{
		EquipmentInfo rewardItem = new EquipmentInfo(
			_data.itemId.eid,
			_data.itemId.count,
			EquipmentBelongTo.PREVIEW,
			0);

		EquipmentInfo costItem = new EquipmentInfo(
			_data.costId.eid,
			_data.costId.count,
			EquipmentBelongTo.PREVIEW,
			0);


		if (ui != null && nameLab != null)
		{
			ui.FillInfo(rewardItem);
			nameLab.text = rewardItem.ItemName;
		}

		if (prizeLabel != null && costIcon != null)
		{
			prizeLabel.text = _data.costId.count.ToString();
			costIcon.spriteName = costItem.IconName;
		}

		if (BuyBtn != null)
		{
			// The held count of the cost item is compared as ulong against the required count, so
			// the row is affordable only when held is at least required.
			bool flag = GameCenter.inventoryMng.GetNumberByID(_data.costId.eid) >= (ulong)_data.costId.count;
			BuyBtn.isEnabled = flag;
			buyIcon.IsGray = (UISpriteEx.ColorGray)(flag ? 0 : 1);
			// Assigning with "=" replaces any earlier handler, so refilling a reused row does not
			// stack callbacks.
			UIEventListener.Get(BuyBtn.gameObject).onClick =(x)=>{
				if (_callback != null)
				{
					_callback(_data);
				}
			};

		}
	}

	public SingleGemItem CreateNew(Transform _parent)
	{
		// The clone keeps this object's serialized references; its local position and scale are
		// reset so it sits at the parent's origin.
		SingleGemItem item = Instantiate(this) ;
		item.transform.parent = _parent;
		item.transform.localPosition = Vector3.zero;
		item.transform.localScale = Vector3.one;
		item.gameObject.SetActive(true);

		return item;
	}

}
