/*
 * Window for handing out guild wages. On open it builds a reward preview from a configured drop
 * list, keeping only entries for the main player's profession or for any profession, and shows
 * them in a grid. The send button posts the amount in the donate label and closes the window, but
 * only while wages have not been sent yet. The close and cancel buttons just hide the window.
 */
using UnityEngine;
using System.Collections.Generic;

public class GuildWagesWnd : GUIBase
{
	public UIGrid grid;
	public GameObject clostBtn;
	public GameObject canSendBtn;
	public GameObject cancleBtn;
	public UILabel donateVal;
	
	Dictionary<int , ItemUI> itemsItemUI = new Dictionary<int, ItemUI>();
	List<EquipmentInfo> rewardList = new List<EquipmentInfo> ();
	void Awake()
	{
		mutualExclusion = true;
		layer = GUIZLayer.NORMALWINDOW;
		if(clostBtn != null)
		{
			UIEventListener.Get(clostBtn.gameObject).onClick = ClickClose;
		}
		if(canSendBtn != null)
		{
			UIEventListener.Get(canSendBtn.gameObject).onClick = ClickSend;
		}
		if(cancleBtn != null)
		{
			UIEventListener.Get(cancleBtn.gameObject).onClick = ClickClose;
		}
	}
	protected override void OnOpen ()
	{
		base.OnOpen ();
		Refresh ();
	}	

	protected override void OnClose()
	{
		base.OnClose();
	}	
	protected override void HandEvent(bool _bind)
	{
		base.HandEvent(_bind);
		if( _bind )
		{
		}
		else
		{  
		}
	}

	#region fun 
	void ClickClose(GameObject _obj)
	{
		GameCenter.uIMng.HideGUI (GUIType.GUILDWAGES);
	}
	void ClickSend(GameObject _obj)
	{
		// When the label is missing or HasSendWages is already true, nothing happens and the
		// window stays open.
		if(donateVal != null && !GameCenter.guildMng.HasSendWages)
		{
			GameCenter.guildMng.C2S_RequestSendHowmuchWages(int.Parse(donateVal.text));
			GameCenter.uIMng.HideGUI (GUIType.GUILDWAGES);
		}
	}
	void ClickCancle(GameObject _obj)
	{
		GameCenter.uIMng.HideGUI (GUIType.GUILDWAGES);
	}
	#endregion

	void Refresh()
	{
		rewardList.Clear ();
		ParaConfigRef value = ConfigMng.Instance.GetParaRef(903);
		if(value != null)
		{
			// The parameter's val is used as the drop id. A missing drop list is logged and leaves
			// the preview empty.
			List<DropContentRef> dropItemList = ConfigMng.Instance.GetDropItemListByDropId((int)value.val);
			List<DropContentRef> dropItems = null;
			if(dropItemList != null)
			{
				// An entry is kept when its first required profession matches the player's or is
				// 0, and entries with an empty list are skipped. Example: with player profession
				// 2, the lists [2] and [0] pass, while [3] and [] do not.
				dropItems = dropItemList.FindAll(delegate (DropContentRef temp) {
					return temp.profNeededList.Count > 0 && (temp.profNeededList[0] == GameCenter.mainPlayerMng.MainPlayerInfo.Prof || temp.profNeededList[0] == 0);
				});
			}
			else{
				Debug.LogError("掉落表中找不到：" + (int)value.val + " 的掉落id配置。");
			}

			if(dropItems != null)
			{
				for (int i = 0; i < dropItems.Count; i++)
				{
					int id = dropItems[i].rewardItemId;
					int num = dropItems[i].rewardNum;
					
					rewardList.Add(new EquipmentInfo(id, num, EquipmentBelongTo.PREVIEW, 0));
				}
			}
		}

		for (int i = 0; i < rewardList.Count; i++)
		{
			EquipmentInfo temp = rewardList[i];
			// Slots are keyed by list index. An index that already has a slot keeps it and is not
			// refilled on later opens.
			if(!itemsItemUI.ContainsKey (i))
			{
				ItemUI item = ItemUI.CreatNew(grid.transform, Vector3.zero, Vector3.one, true);
				
				item.FillInfo (temp);
				itemsItemUI.Add (i, item);
			}
			if (grid != null)
			{
				grid.Reposition();
			}
		}
	}

}
