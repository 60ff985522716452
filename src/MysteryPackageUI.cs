/*
 * Fills one mystery gift card from a server message: background texture, name, discount sprite,
 * prices, checkpoint and reward icons. Status 0 enables the buy collider and shows the normal
 * background; any other status disables the collider and grays the background. A click on buy
 * sends a receive request with the gift id. CreateNew clones this object under a parent and
 * returns its MysteryPackageUI, adding one if the clone lacks it.
 */
using System.Collections.Generic;
using UnityEngine;

public class MysteryPackageUI : MonoBehaviour 
{
	public UITexture texture;
	public UILabel packName;
	public UISprite limitDoubleObj;
	public UILabel originalPrice;
	public UILabel presentPrice;
	public UILabel checkpoint;
	public GameObject buyBtn;
	public UISpriteEx buyBg;
	public UIGrid grid;
	
	List<EquipmentInfo> eqList = new List<EquipmentInfo>();
	Dictionary<int, ItemUI> allItems = new Dictionary<int, ItemUI>();
	
	public void SetData(st.net.NetBase.mystery_gift_info_des _data)
	{
		if (_data != null)
		{
			if (texture != null)
			{
				// The texture is looked up by the backpic name through exResources; the cast gives
				// null if the resource is not a Texture.
				Texture bgTexture = exResources.GetResource(ResourceType.TEXTURE, _data.backpic) as Texture;
				texture.mainTexture = bgTexture;
			}
			if (packName != null)
			{
				packName.text = _data.gift_name;
			}
			if (limitDoubleObj != null)
			{
				limitDoubleObj.spriteName = _data.discount;
			}
			if (originalPrice != null)
			{
				originalPrice.text = _data.originalPrice.ToString();
			}
			if (presentPrice != null)
			{
				presentPrice.text = _data.presentPrice.ToString();
			}
			if (checkpoint != null)
			{
				checkpoint.text = _data.checkpoint.ToString();
			}
			if (_data.status == 0)
			{
				if (buyBtn != null)
				{
					buyBtn.GetComponent<BoxCollider>().enabled = true;
				}
				if (buyBg != null)
				{
					buyBg.IsGray = UISpriteEx.ColorGray.normal;
				}
			}
			else
			{
				if (buyBtn != null)
				{
					buyBtn.GetComponent<BoxCollider>().enabled = false;
				}
				if (buyBg != null)
				{
					buyBg.IsGray = UISpriteEx.ColorGray.Gray;
				}
			}
			if (buyBtn != null)
			{
				// Reassigned on every SetData, so only the latest gift id is sent.
				UIEventListener.Get(buyBtn).onClick = (GameObject x) =>
				{
					GameCenter.goblinTreasureMng.C2S_AskReceiveMysteryPackage(_data.id);
				};
			}
			
			//奖励物品展示
			eqList.Clear();
			for (int i = 0; i < _data.reward_list.Count; i++)
			{
				EquipmentInfo _info = new EquipmentInfo((int)_data.reward_list[i].item_id, (int)_data.reward_list[i].item_num, EquipmentBelongTo.PREVIEW, (int)_data.reward_list[i].item_lev);
				// eqList is rebuilt on each call, with one entry per reward_list element.
				if (_info != null)
				{
					eqList.Add(_info);
				}
			}
			// Slots are kept by index and reused; slots beyond a shorter reward list are
			// hidden.
			foreach (ItemUI _slot in allItems.Values)
			{
				_slot.gameObject.SetActive(false);
			}
			for (int i = 0; i < eqList.Count; i++)
			{
				if (!allItems.ContainsKey(i))
				{
					// New slots come from UIUtil under the grid object and are filled once when
					// created; existing slots are refilled.
					GameObject _go = UIUtil.CreateItemUIGame(grid.gameObject);
					ItemUI _ui = _go.GetComponent<ItemUI>();
					_ui.FillInfo(eqList[i]);
					allItems.Add(i, _ui);
				}
				else
				{
					allItems[i].FillInfo(eqList[i]);
				}
				allItems[i].gameObject.SetActive(true);
			}
			if (grid != null)
			{
				grid.Reposition();
			}
		}
	}
	
	public MysteryPackageUI CreateNew(Transform _parent)
	{
		GameObject go = null;
		// Clones the whole GameObject, so the child widgets and this component's serialized fields
		// come with it.
		go = MonoBehaviour.Instantiate(gameObject) as GameObject;
		go.transform.parent = _parent;
		go.SetActive(true);
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one;
		
		MysteryPackageUI _mpu = go.GetComponent<MysteryPackageUI> ();
		if (_mpu == null)
		{
			_mpu = go.AddComponent<MysteryPackageUI> ();
		}
		return _mpu;
	}
}
