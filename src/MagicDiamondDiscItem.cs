/*
 * Drives one slot on the lottery wheel. The SetData and SetTalentData overloads fill its ItemUI
 * from a message or an item id and reset the highlight, and SetItemWasChoose toggles the highlight
 * sprite while the spinner passes. ItemPos keeps the server id or the given index, so the spinner
 * can find the slot to stop on.
 */
using UnityEngine;

public class MagicDiamondDiscItem : MonoBehaviour
{
	public ItemUI ui;
	public UISprite selectedSprite;
	public UISpriteEx finishedObj;
	public GameObject selectedEffect;
	int itemPos; 								// item 的位置 
	public int ItemPos
	{
		get { return itemPos; }
	}
	public UILabel itemNameLab;
				
	EquipmentInfo equip = null;

	public void SetData(st.net.NetBase.carousel_item_list _data)
	{
		itemPos = (int)_data.id;
		
		if (selectedSprite != null && selectedEffect != null)
		{
			selectedSprite.gameObject.SetActive(false);
			selectedEffect.SetActive(false);
		}

		if (_data.type != 0 && ui != null)
		{
			equip = new EquipmentInfo((int)_data.type, EquipmentBelongTo.PREVIEW, 0);
			ui.FillInfo(equip);
		}
	}

	public void SetData (st.net.NetBase.act_turntable_reward_list _data)
	{
		itemPos = (int)_data.id;
		
		if (finishedObj != null )
		{
			// Status 1 grays the frame and is also passed to EquipmentInfo as its flag.
			finishedObj.IsGray = (_data.status == 1) ? UISpriteEx.ColorGray.Gray : UISpriteEx.ColorGray.normal;
		}
		if (selectedSprite != null && selectedEffect != null)
		{
			selectedSprite.gameObject.SetActive(false);
			selectedEffect.SetActive(_data.effect == 1);
		}
		
		// Only the first entry of item is shown.
		equip = new EquipmentInfo((int)_data.item[0].item_id, (int)_data.item[0].item_num, _data.status == 1, EquipmentBelongTo.PREVIEW, (int)_data.item[0].item_lev);
		ui.FillInfo(equip);
	}


	public void SetTalentData (int id,int index,string name)
	{
		itemPos = index;

		if (selectedSprite != null && selectedEffect != null)
		{
			selectedSprite.gameObject.SetActive(false);
			selectedEffect.SetActive(false);
		}
		
		// With id 0 the previous equip is kept, so the name label below still uses its color.
		if (id != 0 && ui != null)
		{
			equip = new EquipmentInfo(id, EquipmentBelongTo.PREVIEW, 0);
			ui.FillInfo(equip);
		}

		if (itemNameLab != null && equip != null)
		{
			itemNameLab.text = equip.ItemStrColor + name;		
		}
	}


	//伯乐幸运轮盘
	public void SetTalentData (int _id)
	{		
		if (selectedSprite != null && selectedEffect != null)
		{
			selectedSprite.gameObject.SetActive(false);			
			selectedEffect.SetActive(false);
		}
		
		equip = new EquipmentInfo(_id, EquipmentBelongTo.PREVIEW, 0);
		ui.FillInfo(equip);

		if (itemNameLab != null && equip != null)
		{
			itemNameLab.text = equip.ItemStrColor + equip.ItemName;
		}
	}
	
	/// <summary>
	/// Touches only the highlight sprite; callers switch selectedEffect themselves.
	/// </summary>
	public void SetItemWasChoose (bool _chosen)
	{
		selectedSprite.gameObject.SetActive(_chosen);
	}
}
