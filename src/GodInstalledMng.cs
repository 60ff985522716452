/*
 * Client-side manager for the god-costume feature. It registers three server message handlers,
 * caches the latest costume info and illustration packets, and raises Action events so the UI can
 * refresh. Requests go out through the C2S_ methods, which fill action packets and send them via
 * NetMsgMng. Each server packet and each backpack update recomputes red-point tips (replace,
 * unlock, stage, and four illustration grades) from inventory and config tables. Selection state
 * (current item, position, main and common cost lists) is shared between the selection setter and
 * GetRemoveSelectedGodInstalled, and setting a selection empties both cost lists.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using st.net.NetBase;

public class GodInstalledMng
{
	/// <summary>
	/// Raised by the GetCurSelectInfo setter after the cost lists are cleared.
	/// </summary>
	public Action OnGodInstalledCurSelectInfoEvent;
	protected EquipmentInfo curSelectInfo;
	protected int curSelectPos;
	/// <summary>
	/// Keyed by int; each value holds equipment InstanceIDs chosen as cost.
	/// GetRemoveSelectedGodInstalled leaves these out of its result.
	/// </summary>
	protected Dictionary<int, List<int>> mainCostList = new Dictionary<int, List<int>>();
	protected Dictionary<int, List<int>> commonCostList = new Dictionary<int, List<int>>();

	protected pt_god_costume_info_f070 curGodInstalldeInfo;

	protected pt_god_costume_illustration_info_f071 curGodInstalldeillustrated;
	public Action OnGodInstalledInfoEvent;

	public Action OnGodInstalledIllustrationInfoEvent;

	private List<GodInstalledillustrationSuitRef> godInstalledSuitList = new List<GodInstalledillustrationSuitRef>();

	/// <summary>
	/// Scratch map from slot to bag item, rebuilt on every UpdateRedPoint call. When two bag items
	/// share a slot, the later item in the list wins.
	/// </summary>
	private Dictionary<EquipSlot, EquipmentInfo> bagDic = new Dictionary<EquipSlot, EquipmentInfo>();

	public EquipmentInfo GetCurSelectInfo
	{
		get
		{
			// Re-fetches the item by InstanceID so callers see current inventory data such as
			// level. If the item is no longer in inventory, the old object is returned unchanged.
			if(curSelectInfo != null && GameCenter.inventoryMng.GetEquipInfoByID(curSelectInfo.InstanceID) != null)
			{
				curSelectInfo = GameCenter.inventoryMng.GetEquipInfoByID(curSelectInfo.InstanceID);
			}
			return curSelectInfo;
		}
		set
		{
			curSelectInfo = value;
			// Clears the existing dictionaries in place, so any caller holding a reference to them
			// also sees them empty.
			GetCommonCostList.Clear();
			GetMainCostList.Clear();

			if(OnGodInstalledCurSelectInfoEvent != null)
			{
				OnGodInstalledCurSelectInfoEvent();
			}
		}
	}

	public Dictionary<int, List<int>> GetMainCostList 
	{
		get{ return mainCostList; }
		set{ mainCostList = value; }
	}

	public Dictionary<int, List<int>> GetCommonCostList
	{
		get{ return commonCostList; }
		set{ commonCostList = value; }
	}

	/// <summary>
	/// Returns the god equipment list without the selected item and without any item whose
	/// InstanceID appears in the main or common cost lists. curSelectInfo is read inside the first
	/// loop.
	/// </summary>
	public List<EquipmentInfo> GetRemoveSelectedGodInstalled()
	{
		List<EquipmentInfo>allList = GameCenter.inventoryMng.GetGodEquipList();
		for(int i = 0;i < allList.Count; i++)
		{
			if(allList[i].InstanceID == curSelectInfo.InstanceID)
			{
				allList.Remove(allList[i]);
				break;
			}
		}

		var itor = GetMainCostList.GetEnumerator();
		while(itor.MoveNext())
		{
			for(int i = 0;i < allList.Count; i ++)
			{
				for(int j = 0;j < itor.Current.Value.Count; j ++)
				{
					if(allList[i].InstanceID == itor.Current.Value[j])
					{
						allList.Remove(allList[i]);
						// Remove shifts the next element into index i. Stepping back keeps it from
						// being skipped: in [A,B,C], removing B at i=1 moves C to 1, and i--
						// followed by i++ checks index 1 again.
						i--;
						break;
					}
				}

			}
		}

		var itor1 = GetCommonCostList.GetEnumerator();
		while(itor1.MoveNext())
		{
			for(int i = 0;i < allList.Count; i ++)
			{
				for(int j = 0;j < itor1.Current.Value.Count; j ++)
				{
					if(allList[i].InstanceID == itor1.Current.Value[j])
					{
						allList.Remove(allList[i]);
						i--;
						break;
					}
				}
				
			}
		}
		
		return allList;
	}

	public int GetCurSelectPos
	{
		get{ return curSelectPos; }
		set{ curSelectPos = value; }
	}
	public pt_god_costume_info_f070 GetCurGodInstalldeInfo
	{
		get {return curGodInstalldeInfo;}
		set {curGodInstalldeInfo = value;}
	}
	
	public pt_god_costume_illustration_info_f071 GetCurGodInstalldeillustrated
	{
		get {return curGodInstalldeillustrated;}
		set {curGodInstalldeillustrated = value;}
	}
	public List<GodInstalledillustrationSuitRef> GodInstalledSuitList 
	{
		// Each read reloads the list from ConfigMng and stores it in the field.
		get{ return godInstalledSuitList = ConfigMng.Instance.GetInstalledillustrationSuitList();}
	}
	/// <summary>
	/// When no manager exists, a fresh instance is initialised and returned. Otherwise the existing
	/// one is unregistered before Init runs again, so its handlers and backpack delegates are not
	/// attached twice.
	/// </summary>
	public static GodInstalledMng CreateNew()
	{
		if(GameCenter.godInstalledMng == null)
		{
			GodInstalledMng mng = new GodInstalledMng();
			mng.Init();
			return mng;
		}
		GameCenter.godInstalledMng.UnRegist();
		GameCenter.godInstalledMng.Init();
		return GameCenter.godInstalledMng;
	}
	
	protected void Init()
	{
		MsgHander.Regist(61552, S2C_GotGodInstalledInfo);
		MsgHander.Regist(61553, S2C_GotGodInstalledIllustrationInfo);
		MsgHander.Regist(61554, S2C_GotGodInstalledLocky);

		// Both red-point checks rerun on every backpack update.
		GameCenter.inventoryMng.OnBackpackUpdate += UpdateillustrationRed;
		GameCenter.inventoryMng.OnBackpackUpdate += UpdateRedPoint;

		// Drops cached packets so no stale state is used before the server sends new ones.
		curGodInstalldeInfo = null;
		curGodInstalldeillustrated = null;
		godInstalledSuitList.Clear();

	}
	
	protected void UnRegist()
	{
		MsgHander.UnRegist(61552, S2C_GotGodInstalledInfo);
		MsgHander.UnRegist(61553, S2C_GotGodInstalledIllustrationInfo);
		MsgHander.UnRegist(61554, S2C_GotGodInstalledLocky);

		GameCenter.inventoryMng.OnBackpackUpdate -= UpdateillustrationRed;
		GameCenter.inventoryMng.OnBackpackUpdate -= UpdateRedPoint;
		curGodInstalldeInfo = null;
		curGodInstalldeillustrated = null;
		godInstalledSuitList.Clear();
	}

	protected void S2C_GotGodInstalledInfo(Pt _info)
	{
		pt_god_costume_info_f070 info = _info as pt_god_costume_info_f070;
		if(info != null)
		{
			curGodInstalldeInfo = info;
			// Red points are refreshed before the event fires, so listeners see the updated tips.
			UpdateRedPoint();

			if(OnGodInstalledInfoEvent != null)
			{
				OnGodInstalledInfoEvent();
			}
		}
	}

	protected void S2C_GotGodInstalledIllustrationInfo(Pt _info)
	{
		pt_god_costume_illustration_info_f071 info = _info as pt_god_costume_illustration_info_f071;
		if(info != null)
		{
			curGodInstalldeillustrated = info;
			UpdateillustrationRed();
			if(OnGodInstalledIllustrationInfoEvent != null)
			{
				OnGodInstalledIllustrationInfoEvent();
			}
		}
	}

	protected void S2C_GotGodInstalledLocky(Pt _info)
	{
		// Builds a preview EquipmentInfo for each drawn item. Only when at least one item exists
		// does it set the gift type and multiplier and show the reward, and only if the current
		// stage is a PlayGameStage.
		pt_god_costume_draw_f072 info = _info as pt_god_costume_draw_f072;
		if(info != null)
		{
			List<EquipmentInfo> list = new List<EquipmentInfo>();
			for(int i = 0;i < info.item_list.Count;i++)
			{
				EquipmentInfo equipInfo = new EquipmentInfo((int)info.item_list[i].item_id,(int)info.item_list[i].item_num,EquipmentBelongTo.PREVIEW,0);
				list.Add(equipInfo);
			}
			if(list.Count > 0)
			{
				GameCenter.inventoryMng.gifttype = GiftType.EffectGodinstalled;
				GameCenter.inventoryMng.rewardNum = (int)info.multi_num;
				PlayGameStage stage = GameCenter.curGameStage as PlayGameStage;
				if(stage != null)
				{
					stage.RandomBoxReward(list);
				}
			}
		}
	}

	/// <summary>
	/// 获取神器信息
	/// </summary>

	public void C2S_AskGodInstalledInfo()
	{
		pt_action_d002 askdata = new pt_action_d002 ();
		askdata.action = 11133;
		NetMsgMng.SendMsg (askdata);
	}

	public void C2S_AskGodInstalledPosActive()
	{
		pt_action_d002 askdata = new pt_action_d002 ();
		askdata.action = 11132;
		NetMsgMng.SendMsg (askdata);
	}

	public void C2S_AskGodInstalledAdd(int _id,int _pos)
	{
		pt_action_two_int_d012 askdata = new pt_action_two_int_d012 ();
		askdata.action = 11130;
		askdata.data_One = (ulong)_id;
		askdata.data_Two = (ulong)_pos;
		NetMsgMng.SendMsg (askdata);
	}

	/// <summary>
	/// The main item id goes in data, and each cost id is copied into its own id_list entry as a
	/// uint.
	/// </summary>
	public void C2S_AskGodInstalledUpLv(int _mainId,List<int>_costList)
	{
		pt_action_list_and_data_f026 askdata = new pt_action_list_and_data_f026 ();
		askdata.action = 11131;
		askdata.data = _mainId;
		
		List<id_list> tempList = new List<id_list>();
		
		int count = _costList.Count;
		for(int i = 0;i < count;i ++)
		{
			id_list tempData = new id_list();
			tempData.id = (uint)_costList[i];
			tempList.Add(tempData);
		}
		askdata.id_list = tempList;
		NetMsgMng.SendMsg (askdata);
	}

	/// <summary>
	/// 神器进阶请求
	/// </summary>
	public void C2S_AskGodInstalledUpGrade()
	{
		pt_action_d002 askdata = new pt_action_d002 ();
		askdata.action = 11134;
		NetMsgMng.SendMsg (askdata);
	}

	/// <summary>
	/// 神器特效激活请求
	/// </summary>
	public void C2S_AskGodInstalledTagActive(int _id)
	{
		pt_action_int_d003 askdata = new pt_action_int_d003 ();
		askdata.action = 11135;
		askdata.data = (ulong)_id;
		NetMsgMng.SendMsg (askdata);
	}


	/// <summary>
	/// 神器抽奖请求
	/// </summary>
	public void C2S_AskGodInstalledLucky(int _type,List<int>_list)
	{
		pt_action_list_and_data_f026 askdata = new pt_action_list_and_data_f026 ();
		askdata.action = 11136;
	   
		List<id_list> tempList = new List<id_list>();
		
		int count = _list.Count;
		for(int i = 0;i < count;i ++)
		{
			id_list tempData = new id_list();
			tempData.id = (uint)_list[i];
			tempList.Add(tempData);
		}
		// _type travels in the same data field that C2S_AskGodInstalledUpLv uses for the main id.
		askdata.data = _type;
		askdata.id_list = tempList;
		NetMsgMng.SendMsg (askdata);
		Debug.Log("抽奖协议已发！！！！");
	}

	/// <summary>
	/// Counts equipped god items, by iterating GodEquipDictionary, whose config ascription equals
	/// _type.
	/// </summary>
	public int  GetCurTypeCount(int _type)
	{
		int count = 0;
		foreach(EquipmentInfo info in GameCenter.inventoryMng.GodEquipDictionary.Values)
		{
			GodInstalledArmConfigRef config = ConfigMng.Instance.GetGodInstalledArmConfigRef(info.EID);
			if(config.ascription == _type)
			{
				count ++;
			}
		}
		return count;
	}

	/// <summary>
	/// 神器红点处理
	/// </summary>
	public void UpdateRedPoint()
	{
		bool isRed = false;
		bool isUnLock = false;
		// The bag list is indexed by slot here so the empty-slot check below can look up a bag
		// item per slot.
		List<EquipmentInfo> bagList = (List<EquipmentInfo>)GameCenter.inventoryMng.GetGodEquipList();
		bagDic.Clear();
		for(int i =0;i < bagList.Count;i ++)
		{
			if(bagDic.ContainsKey(bagList[i].Slot))
			{
				bagDic[bagList[i].Slot] = bagList[i];
			}
			else
			{
				bagDic.Add(bagList[i].Slot,bagList[i]);
			}
		}
		if(curGodInstalldeInfo != null)
		{
			Dictionary<EquipSlot,EquipmentInfo> godList = GameCenter.inventoryMng.GodEquipDictionary;
			// If more positions are open than items equipped, the tip is on when some open slot,
			// counted from godgloves, is empty and the bag holds an item for it. For example,
			// position_num 3 checks godgloves, godgloves+1 and godgloves+2.
			if((int)curGodInstalldeInfo.position_num > godList.Count)
			{
				for(int i = 0;i < curGodInstalldeInfo.position_num; i++)
				{
					if(!godList.ContainsKey(EquipSlot.godgloves + i) && bagDic.ContainsKey(EquipSlot.godgloves + i))
					{
						isRed = true;
						break;
					}
				}
			}
			else
			{
				// Otherwise the tip is on when a bag item has the same EID as an equipped item and
				// a higher LV. The break leaves only the inner enumeration, which does not change
				// the result.
				for(int i = 0; i < bagList.Count; i++)
				{
					var itor = godList.GetEnumerator();
					while (itor.MoveNext())
					{
						if(bagList[i].EID == itor.Current.Value.EID && bagList[i].LV > itor.Current.Value.LV)
						{
							isRed = true;
							break;
						}
					}
				}
			}
		}
		// Unlock is on when a position config has lockType.need no greater than the current
		// scene's dungeon id, and its id minus 20001 equals position_num. For example,
		// position_num 2 matches config id 20003. If the scene has no dungeon config, the flag
		// stays false.
		foreach(GodInstalledPositionRef refs in ConfigMng.Instance.GetGodInstalledPositionRefTable().Values)
		{	
			if(curGodInstalldeInfo != null)
			{
				DungeonRef dr = ConfigMng.Instance.GetDungeonSceneTypeRef(GameCenter.mainPlayerMng.MainPlayerInfo.SceneID);
				if(dr != null)
				{
					isUnLock = refs.lockType.need <= dr.id && refs.id - 20001 == (int)curGodInstalldeInfo.position_num;
					if(isUnLock)
					{
						break;
					}
				}
			}
		}
		//替换红点
		if (isRed) {
			GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.GodInstalledReplace);
		} else {
			GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.GodInstalledReplace);
		}
		//解锁红点
		if(isUnLock)
		{
			GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.GodInstalledUnLock);
		}
		else
		{
			GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.GodInstalledUnLock);
		}
		// The stage tip is recomputed on every replace and unlock refresh.
		UpdateGodInstalledStageRed();
	}

	private void UpdateGodInstalledStageRed()
	{
		// The tip is deleted first, so it stays off whenever any check below fails or returns
		// early.
		GameCenter.mainPlayerMng.DeleteRedPoint (FunctionTipTag.GodInstalledStageRed);
		if (curGodInstalldeInfo != null) 
		{
			GodInstalledStageRewardRef godRef = ConfigMng.Instance.GetGodInstalledStageRewardRef((int)curGodInstalldeInfo.stage_lev);
			if (godRef == null) 
			{
				return;
			}
			bool isEnough = true;
			bool isOpen = true;
			// Requires all 12 equipped slots filled, with every item's LV above stage_lev. For
			// example, stage_lev 3 needs every item at LV 4 or more.
			if(GameCenter.inventoryMng.GodEquipDictionary.Count == 12)
			{
				foreach(EquipmentInfo info in GameCenter.inventoryMng.GodEquipDictionary.Values)
				{
					if(info.LV <= curGodInstalldeInfo.stage_lev)
					{
						isEnough = false;
						break;
					}
				}
			}
			else
			{
				isEnough = false;
			}
			// Every consume entry of the stage reward config must be covered by the inventory
			// count.
			for (int i = 0; i < godRef.consume.Count; i++) {
				if (GameCenter.inventoryMng.GetNumberByID (godRef.consume [i].eid) < (ulong)godRef.consume [i].count) {
					isOpen = false;
				}
			}
			if (isEnough && isOpen) {
				GameCenter.mainPlayerMng.AddRedPoint (FunctionTipTag.GodInstalledStageRed);
			}
		}
	}

	private void UpdateillustrationRed()
	{	
		// A copy is made so the removals below leave the config list untouched.
		List<GodInstalledSingleillustrationRef> allillustration = new List<GodInstalledSingleillustrationRef> (ConfigMng.Instance.GetSingleInstalledillustrationList ());
		if (curGodInstalldeillustrated != null) 
		{
			for (int i = 0; i < allillustration.Count; i++) 
			{
				// Drops illustrations the server already reports. The i-- re-checks the element
				// shifted into index i after a removal.
				for (int j = 0; j < curGodInstalldeillustrated.illustration_list.Count; j++) {
					if (allillustration [i].id == (int)curGodInstalldeillustrated.illustration_list [j].id) {
						allillustration.Remove (allillustration [i]);
						i--;
						break;
					}
				}
			}
		}
		List<GodInstalledSingleillustrationRef> red = new List<GodInstalledSingleillustrationRef> ();
		List<GodInstalledSingleillustrationRef> orange = new List<GodInstalledSingleillustrationRef> ();
		List<GodInstalledSingleillustrationRef> purple = new List<GodInstalledSingleillustrationRef> ();
		List<GodInstalledSingleillustrationRef> blue = new List<GodInstalledSingleillustrationRef> ();
		for(int i = 0;i < allillustration.Count; i++)
		{
			GodInstalledillustrationRef config = ConfigMng.Instance.GetGodInstalledConfigRef (allillustration[i].illustration);
			// Grades outside the four listed cases are ignored.
			switch ((IllustrationGrade)config.illustration) {
				case IllustrationGrade.IllustrationRed:
					red.Add(allillustration[i]);
					break;
				case IllustrationGrade.IllustrationOrange:
					orange.Add(allillustration[i]);
					break;
				case IllustrationGrade.IllustrationPurple:
					purple.Add(allillustration[i]);
					break;
				case IllustrationGrade.IllustrationBlue:
					blue.Add(allillustration[i]);
					break;
			}
		}

		// All four grade tips are cleared first, so a tip stays on only if a match is found again.
		GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.GodInstalledillustratedRed);
		GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.GodInstalledillustratedOrange);
		GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.GodInstalledillustratedPurple);
		GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.GodInstalledillustratedBlue);
		List<EquipmentInfo> bagList = (List<EquipmentInfo>)GameCenter.inventoryMng.GetGodEquipList();
		for(int i =0;i < red.Count ; i ++)
		{
			for(int j = 0;j < bagList.Count ; j ++)
			{
				// A bag item matches when its EID equals the consume eid and its LV equals
				// consume.count. The break exits only the bag loop, so AddRedPoint can be called
				// again for later entries of the same grade.
				if(bagList[j].EID == red[i].consume.eid && bagList[j].LV == red[i].consume.count)
				{
					GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.GodInstalledillustratedRed);
					break;
				}
			}
		}
		for(int i =0;i < orange.Count ; i ++)
		{
			for(int j = 0;j < bagList.Count ; j ++)
			{
				if(bagList[j].EID == orange[i].consume.eid && bagList[j].LV == orange[i].consume.count)
				{
					GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.GodInstalledillustratedOrange);
					break;
				}
			}
		}
		for(int i =0;i < purple.Count ; i ++)
		{
			for(int j = 0;j < bagList.Count ; j ++)
			{
				if(bagList[j].EID == purple[i].consume.eid && bagList[j].LV == purple[i].consume.count)
				{
					GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.GodInstalledillustratedPurple);
					break;
				}
			}
		}
		for(int i =0;i < blue.Count ; i ++)
		{
			for(int j = 0;j < bagList.Count ; j ++)
			{
				if(bagList[j].EID == blue[i].consume.eid && bagList[j].LV == blue[i].consume.count)
				{
					GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.GodInstalledillustratedBlue);
					break;
				}
			}
		}
	}
}
