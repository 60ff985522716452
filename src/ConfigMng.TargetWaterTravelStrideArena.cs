/*
 * Loads a series of configuration tables from persistent-data files and answers lookups into them,
 * as one part of ConfigMng. Each Init method raises the shared pendings counter, clears its table
 * and asks AssetMng to load a table asset. Its callback lowers pendings whether or not the load
 * worked and, on success, copies every row into the table under a key taken from the row. The
 * getters read those tables, some by direct key and some by scanning rows, so they return data
 * only after the matching Init callback has run. A few lookups also read the main player's level
 * or dungeon, and the character helpers depend on InitFontArray having loaded the shared character
 * set.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class ConfigMng
{
	/// <summary>
	/// Stores every trials row under its trialId after calling InitData on it, so rows reach the
	/// getters already prepared.
	/// </summary>
	public void InitTrialsDiffRefTable()
	{
		// Counted before the load starts and uncounted inside the callback, so pendings stays
		// above zero while this table is still outstanding.
		pendings++;
		
		// Cleared before loading, so until the callback succeeds the table is empty and the
		// getters below log and return null or zero; a failed load leaves it empty.
		trialsDiffRefTable.Clear();
		AssetMng.instance.LoadAsset<TrialsDiffRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "trialsDiff" + extension, 
		delegate(TrialsDiffRefTable obj, EResult result)
		{
			pendings--;
			
			// Rows are copied only on EResult_OK; any other result has still lowered pendings
			// above, so a failure ends the wait without data.
			if(EResult.EResult_OK == result)
			{
				for(int index = 0; index < obj.infoList.Count; index++)
				{
					obj.infoList[index].InitData();
					// Indexer assignment rather than Add, so a later row with the same trialId
					// replaces an earlier one instead of throwing.
					trialsDiffRefTable[obj.infoList[index].trialId] = obj.infoList[index];
				}
			}
		}
		);
	}
	// 根据ID获取配置数据
	public TrialsDiffRef GetTrialsConfigRef(int _trialsID)
	{
		// A missing trial is logged and returns null, so callers must check; the as cast also
		// gives null if the stored entry is not a TrialsDiffRef.
		if(false == trialsDiffRefTable.ContainsKey(_trialsID))
		{
			Debug.LogError("trialsDiffRefTable 中找不到索引为" + _trialsID + "的配置!");
			return null;
		}
		return trialsDiffRefTable[_trialsID] as TrialsDiffRef;
	}
	
	/// <summary>
	/// Resolves the trial first, then hands the difficulty id to that trial's GetTrialsDiffStepRef;
	/// returns null when the trial is missing.
	/// </summary>
	public TrialsDiffStepRef GetTrialsDiffRef(int _trialsID, int _diffID)
	{
		if(false == trialsDiffRefTable.ContainsKey(_trialsID))
		{
			Debug.LogError("trialsDiffRefTable 中找不到索引为" + _trialsID + "的配置!");
			return null;
		}
		TrialsDiffRef tdr = trialsDiffRefTable[_trialsID] as TrialsDiffRef;
		if(null != tdr)
			return tdr.GetTrialsDiffStepRef(_diffID);
		return null;
	}
	/// <summary>
	/// Gives the number of entries in the trial's stepList, or 0 with a logged error when the trial
	/// id is unknown.
	/// </summary>
	public int GetTrialsDiffCount(int _id)
	{
		if(false == trialsDiffRefTable.ContainsKey(_id))
		{
			Debug.LogError("trialsDiffRefTable 中找不到索引为" + _id + "的配置!");
			return 0;
		}
		TrialsDiffRef tdr = trialsDiffRefTable[_id] as TrialsDiffRef;
		if(null != tdr)
			return tdr.stepList.Count;
		return 0;
	}
	
	/// <summary>
	/// Same load pattern as the trials table, keyed by each row's id with later duplicates winning;
	/// no InitData call is made on these rows.
	/// </summary>
	public void InitTargetMainRefTable()
	{
		pendings++;
		
		targetMainRefTable.Clear();
		AssetMng.instance.LoadAsset<TargetMainRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "targetreward" + extension, 
		   delegate(TargetMainRefTable obj, EResult result) 
		   {
				pendings--;
				
          		if(EResult.EResult_OK == result) 
				{
					for (int i = 0; i < obj.infoList.Count; i ++) 
					{
						targetMainRefTable[obj.infoList[i].id] = obj.infoList[i];
              		}
          		}
      		}
   		);
	}
	public TargetMainRef GetTargetMainRef(int _id)
	{
		if(false == targetMainRefTable.ContainsKey(_id))
		{
			Debug.LogError("targetMainRefTable 中找不到索引为" + _id + "的配置!");
			return null;
		}
		return targetMainRefTable[_id] as TargetMainRef;
	}
	/// <summary>
	/// Hands out the whole id-keyed table for callers that iterate it; it is empty until
	/// InitTargetMainRefTable's callback has run.
	/// </summary>
	public FDictionary GetTargetMainRefTable()
	{
	    return targetMainRefTable;
	}
	
	/// <summary>
	/// Row count after the load; 0 before the callback or after a failed load.
	/// </summary>
	public int GetTargetMainRefTableLength()
	{
		return targetMainRefTable.Count;
	}
	
	public void InitTargetConfigRefTable()
	{
		pendings++;
		
		targetConfigRefTable.Clear();
		AssetMng.instance.LoadAsset<TargetConfigRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "targetconfig" + extension, 
		   delegate(TargetConfigRefTable obj, EResult result) 
		   {
				pendings--;
				
          		if(EResult.EResult_OK == result) 
				{
					for (int i = 0; i < obj.infoList.Count; i ++) 
					{
						targetConfigRefTable[obj.infoList[i].id] = obj.infoList[i];
              		}
          		}
      		}
   		);
	}
	public TargetConfigRef GetTargetConfigRef(int _id)
	{
		if(false == targetConfigRefTable.ContainsKey(_id))
		{
			Debug.LogError("targetConfigRefTable 中找不到索引为" + _id + "的配置!");
			return null;
		}
		return targetConfigRefTable[_id] as TargetConfigRef;
	}
	
	/// <summary>
	/// Scans every target row and collects those whose day equals _days; the list is new on each
	/// call, empty when nothing matches, and ordered as the table enumerates its values.
	/// </summary>
	public List<TargetConfigRef> GetThisDayTargets(int _days)
	{
		List<TargetConfigRef> result = new List<TargetConfigRef>();
		
		foreach(TargetConfigRef value in targetConfigRefTable.Values)
		{
			if(value.day == _days)
				result.Add(value);
		}
		
		return result;
	}
	
	/// <summary>
	/// Same pattern, loading text replacement rows keyed by id.
	/// </summary>
	public void InitTextReplaceConfigRefTable()
	{
		pendings++;
		
		textReplaceConfigRefTable.Clear();
		AssetMng.instance.LoadAsset<TextReplaceConfigRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "textReplace" + extension, 
		   delegate(TextReplaceConfigRefTable obj, EResult result) 
		   {
				pendings--;
				
          		if(EResult.EResult_OK == result) 
				{
					for (int i = 0; i < obj.infoList.Count; i ++) 
					{
						textReplaceConfigRefTable[obj.infoList[i].id] = obj.infoList[i];
              		}
          		}
      		}
   		);
	}
	public TextReplaceConfigRef GetTextReplaceConfigRef(int _id)
	{
		if(false == textReplaceConfigRefTable.ContainsKey(_id))
		{
			Debug.LogError("textReplaceConfigRefTable 中找不到索引为" + _id + "的配置!");
			return null;
		}
		return textReplaceConfigRefTable[_id] as TextReplaceConfigRef;
	}
	
	public void InitTreasuresActiveRefTable()
	{
		pendings++;
		
		treasuresActiveRefTable.Clear();
		AssetMng.instance.LoadAsset<TreasuresActiveRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "TreasuresActive" + extension, 
		   delegate(TreasuresActiveRefTable obj, EResult result) 
		   {
				pendings--;
				
          		if(EResult.EResult_OK == result) 
				{
					for (int i = 0; i < obj.infoList.Count; i ++) 
					{
						treasuresActiveRefTable[obj.infoList[i].id] = obj.infoList[i];
              		}
          		}
      		}
   		);
	}
	public TreasuresActiveRef GetTreasuresActiveRef(int _id)
	{
		if(false == treasuresActiveRefTable.ContainsKey(_id))
		{
			Debug.LogError("treasuresActiveRefTable 中找不到索引为" + _id + "的配置!");
			return null;
		}
		return treasuresActiveRefTable[_id] as TreasuresActiveRef;
	}
	
	public void InitTruckRefTable()
	{
		pendings++;
		
		truckRefTable.Clear();
		AssetMng.instance.LoadAsset<TruckRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "truck" + extension, 
		   delegate(TruckRefTable obj, EResult result) 
		   {
				pendings--;
				
          		if(EResult.EResult_OK == result) 
				{
					for (int i = 0; i < obj.infoList.Count; i ++) 
					{
						truckRefTable[obj.infoList[i].id] = obj.infoList[i];
              		}
          		}
      		}
   		);
	}
	/// <summary>
	/// Returns the whole truck table keyed by row id, empty until the truck load has succeeded.
	/// </summary>
	public FDictionary GetTruckRefTable()
	{
	    return truckRefTable;
	}
	
	/// <summary>
	/// Unlike most getters here, a miss is reported through GameSys.LogError; it still returns
	/// null.
	/// </summary>
	public TruckRef GetTruckRef(int _id)
	{
		if(false == truckRefTable.ContainsKey(_id))
		{
			GameSys.LogError ("drawRefTable 中找不到索引为" + _id + "的配置!");
			return null;
		}
		return truckRefTable[_id] as TruckRef;
	}
	
	//UI需要加载的数据
	public void InitUILevelConfigRefTable()
	{
		// Fills two tables from one file. Each row goes into uiLevelConfigRefTable under its
		// levelOneUI, and every sub type in its levelTwoUIGroup is mapped back to that levelOneUI
		// in subTypeBelongTable.
		pendings++;
		
		uiLevelConfigRefTable.Clear();
		AssetMng.instance.LoadAsset<UILevelConfigRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "UILevelConfig" + extension, 
		   delegate(UILevelConfigRefTable obj, EResult result) 
		   {
				pendings--;
				
          		if(EResult.EResult_OK == result) 
				{
					for (int i = 0; i < obj.infoList.Count; i ++) 
					{
						UILevelConfigRef itemRef = obj.infoList[i];
						uiLevelConfigRefTable[itemRef.levelOneUI] = itemRef;
						// Example: a row with levelOneUI A and group [x, y] writes
						// subTypeBelongTable[x] = A and [y] = A; a sub type listed under two rows
						// ends up belonging to the later row.
						if(itemRef.levelTwoUIGroup.Count > 0)
						{
							for(int j = 0; j < itemRef.levelTwoUIGroup.Count; j++)
							{
								subTypeBelongTable[itemRef.levelTwoUIGroup[j]] = itemRef.levelOneUI;
							}
						}
              		}
          		}
      		}
   		);
	}
	
	/// <summary>
	/// Keyed by GUIType, so only first-level UI types from the file are found; anything else logs
	/// and returns null.
	/// </summary>
	public UILevelConfigRef GetUILevelConfigRef(GUIType _type)
	{
		if(false == uiLevelConfigRefTable.ContainsKey(_type))
		{
			Debug.LogError("uiLevelConfigRefTable 中找不到场景索引为" + _type + "的配置!");
			return null;
		}
		return uiLevelConfigRefTable[_type] as UILevelConfigRef;
	}
	
	//获取子模块所属于的模块类型
	public GUIType GetSubGUITypeBelong(SubGUIType _subType)
	{
		// Sub types absent from every row's levelTwoUIGroup fall back to GUIType.NONE without
		// logging, so callers should treat NONE as having no owner.
		if(subTypeBelongTable.ContainsKey(_subType))
		{
		    return (GUIType)(int)subTypeBelongTable[_subType];
		}
		return GUIType.NONE;
	}
	
	/// <summary>
	/// Rows are keyed by their des string, so lookups use that text rather than a number.
	/// </summary>
	public void InitUILabelTranslationRefTable()
	{
		pendings++;
		
		uiLabelTranslationRefTable.Clear();
		AssetMng.instance.LoadAsset<UILabelTranslationRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "UIText" + extension, 
		   delegate(UILabelTranslationRefTable obj, EResult result) 
		   {
				pendings--;
				
          		if(EResult.EResult_OK == result) 
				{
					for (int i = 0; i < obj.infoList.Count; i ++) 
					{
						uiLabelTranslationRefTable[obj.infoList[i].des] = obj.infoList[i];
              		}
          		}
      		}
   		);
	}
	/// <summary>
	/// A miss returns null without logging, so a missing translation produces no error output.
	/// </summary>
	public UILabelTranslationProp GetUILabelTranslationRef(string _des)
	{
		if(false == uiLabelTranslationRefTable.ContainsKey(_des))
		{
			return null;
		}
		return uiLabelTranslationRefTable[_des] as UILabelTranslationProp;
	}
	
	//时限群命令表
	public void InitUseLimitRefTable()
	{
		pendings++;
		
		useLimitRefTable.Clear();
		AssetMng.instance.LoadAsset<UseLimitRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "useLimitGroup" + extension, 
		delegate(UseLimitRefTable obj, EResult result)
		{
			pendings--;
			
			if(EResult.EResult_OK == result)
			{
				for(int index = 0; index < obj.infoList.Count; index++)
				{
					useLimitRefTable[obj.infoList[index].id] = obj.infoList[index];
				}
			}
		}
		);
	}
	public UseLimitRef GetUseLimitRef(int _id)
	{
		if(false == useLimitRefTable.ContainsKey(_id))
		{
			Debug.LogError("useLimitRefTable 中找不到索引为" + _id + "的配置!");
			return null;
		}
		return useLimitRefTable[_id] as UseLimitRef;
	}
	
	public void InitWarFightGuideRefTable()
	{
		pendings++;
		
		warFightGuideRefTable.Clear();
		AssetMng.instance.LoadAsset<WarFightHelpRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "warHelp" + extension, 
		delegate(WarFightHelpRefTable obj, EResult result)
		{
			pendings--;
			
			if(EResult.EResult_OK == result)
			{
				for(int index = 0; index < obj.infoList.Count; index++)
				{
					warFightGuideRefTable[obj.infoList[index].id] = obj.infoList[index];
				}
			}
		}
		);
	}
	/// <summary>
	/// Returns null on a miss without logging anything.
	/// </summary>
	public WarFightHelpRef GetWarFightRef(int _id)
	{
		if(warFightGuideRefTable.ContainsKey(_id))
		{
			WarFightHelpRef data = warFightGuideRefTable[_id] as WarFightHelpRef;
			return data;
		}
		else
		{
			return null;
		}
	}
	
	public FDictionary GetWarFightRefTabel()
	{
		return warFightGuideRefTable;
	}
	
	public void InitWorldBossDungeonRefTable()
	{
		pendings++;
		
		worldBossDungeonRefTable.Clear();
		AssetMng.instance.LoadAsset<WorldBossDungeonRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "worldBossConfig" + extension, 
		delegate(WorldBossDungeonRefTable obj, EResult result)
		{
			pendings--;
			
			if(EResult.EResult_OK == result)
			{
				for(int index = 0; index < obj.infoList.Count; index++)
				{
					// World boss rows are keyed by bossId rather than id, so
					// GetWorldBossDungeonRef expects a boss id.
					worldBossDungeonRefTable[obj.infoList[index].bossId] = obj.infoList[index];
				}
			}
		}
		);
	}
	public WorldBossDungeonRef GetWorldBossDungeonRef(int _id)
	{
		if(worldBossDungeonRefTable.ContainsKey(_id))
		{
			WorldBossDungeonRef data = worldBossDungeonRefTable[_id] as WorldBossDungeonRef;
			return data;
		}
		else
		{
			return null;
		}
	}
	
	public FDictionary GetWorldBossDungeonRefTable()
	{
		return worldBossDungeonRefTable;
	}
	
	public void InitWorldLevelRefTable()
	{
		pendings++;
		
		worldLevelRefTable.Clear();
		AssetMng.instance.LoadAsset<WorldLevelRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "gatelevel" + extension, 
		delegate(WorldLevelRefTable obj, EResult result)
		{
			pendings--;
			
			if(EResult.EResult_OK == result)
			{
				for(int index = 0; index < obj.infoList.Count; index++)
				{
					worldLevelRefTable[obj.infoList[index].id] = obj.infoList[index];
				}
			}
		}
		);
	}
	
	/// <summary>
	/// Finds the world level row that covers barrier _id by walking the rows in enumeration order.
	/// The first row whose barrier equals _id is returned; the first row whose barrier exceeds _id
	/// yields the row with the preceding id, if that id exists. The result depends on the rows
	/// enumerating in rising barrier order with consecutive ids.
	/// </summary>
	public WorldLevelRef GetWorldLevelRefByBarrier(int _id)
	{
	    WorldLevelRef obj = null;
		foreach(WorldLevelRef value in worldLevelRefTable.Values)
		{
		    if(_id == value.barrier)
            {
                if(worldLevelRefTable.ContainsKey(value.id))
                {
                    obj = value;
                    break;
                }
            }
            else if(_id < value.barrier)
            {
				if(worldLevelRefTable.ContainsKey(value.id - 1))
				{
		            obj = worldLevelRefTable[value.id - 1] as WorldLevelRef;
					break;
                }
			}
		}
	    // An _id beyond every barrier leaves obj null; the error is logged and null is returned.
	    if(obj == null)
        {
			Debug.LogError("世界等级表里面没有关卡为" + _id + "的数据");
        }
        return obj;
	}
	
	public void InitWorldLevelMutipleRefTable()
	{
		pendings++;
		
		worldLevelMutipleRefTable.Clear();
		// Loads from the worldlevel file, while the world level table above loads from gatelevel.
		AssetMng.instance.LoadAsset<WorldLevelMutipleRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "worldlevel" + extension, 
		delegate(WorldLevelMutipleRefTable obj, EResult result)
		{
			pendings--;
			
			if(EResult.EResult_OK == result)
			{
				for(int index = 0; index < obj.infoList.Count; index++)
				{
					worldLevelMutipleRefTable[obj.infoList[index].id] = obj.infoList[index];
				}
			}
		}
		);
	}
	
	/// <summary>
	/// Uses the same first-match walk as GetWorldLevelRefByBarrier, comparing _id with each row's
	/// lev and returning the mutiple of the exact row or of the row with the preceding id.
	/// </summary>
	public int GetWorldLevelMutipleByLev(int _id)
	{
		// This difference from the main player's level appears only in the error message below;
		// reading it means the main player info must exist whenever this method is called.
		int level = _id - GameCenter.mainPlayerMng.MainPlayerInfo.Level;
		
		foreach(WorldLevelMutipleRef value in worldLevelMutipleRefTable.Values)
		{
			if(_id == value.lev)
			{
				if(worldLevelMutipleRefTable.ContainsKey(value.id))
				{
					WorldLevelMutipleRef data = worldLevelMutipleRefTable[value.id] as WorldLevelMutipleRef;
					return data.mutiple;
				}
			}
			else if(_id < value.lev)
			{
				if(worldLevelMutipleRefTable.ContainsKey(value.id - 1))
				{
					WorldLevelMutipleRef data = worldLevelMutipleRefTable[value.id - 1] as WorldLevelMutipleRef;
					return data.mutiple;
				}
			}
		}
		// When no row ends the walk, the row keyed by the table's Count is used. With ids running
		// 1 to Count, that is the last row, so levels past the final lev get its mutiple; with
		// four rows it is key 4.
		if(worldLevelMutipleRefTable.ContainsKey(worldLevelMutipleRefTable.Count))
		{
			WorldLevelMutipleRef data = worldLevelMutipleRefTable[worldLevelMutipleRefTable.Count] as WorldLevelMutipleRef;
			return data.mutiple;
		}
		// Reached only when even that key is missing; 0 is returned as the multiple.
		Debug.LogError("世界等级倍数表里面没有倍数为" + level + "的数据");
		return 0;
	}
	
	public void InitWaterTravelActivityRefTable()
	{
		pendings++;
		
		waterTravelActivityRefTable.Clear();
		AssetMng.instance.LoadAsset<WaterTravelActivityRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "unchartedWaters" + extension, 
		delegate(WaterTravelActivityRefTable obj, EResult result)
		{
			pendings--;
			
			if(EResult.EResult_OK == result)
			{
				for(int index = 0; index < obj.infoList.Count; index++)
				{
					waterTravelActivityRefTable[obj.infoList[index].id] = obj.infoList[index];
				}
			}
		}
		);
	}
	public WaterTravelActivityRef GetWaterTravelActivity(int _id)
	{
		if(waterTravelActivityRefTable.ContainsKey(_id))
		{
			WaterTravelActivityRef data = waterTravelActivityRefTable[_id] as WaterTravelActivityRef;
			return data;
		}
		else
		{
			return null;
		}
	}
	
	public FDictionary GetWaterTravelRefTable()
	{
		return waterTravelActivityRefTable;
	}
	
	public void InitWaterTravelConstantRefTable()
	{
		pendings++;
		
		waterTravelConstantRefTable.Clear();
		AssetMng.instance.LoadAsset<WaterTravelConstantRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "severalfold" + extension, 
		delegate(WaterTravelConstantRefTable obj, EResult result)
		{
			pendings--;
			
			if(EResult.EResult_OK == result)
			{
				for(int index = 0; index < obj.infoList.Count; index++)
				{
					waterTravelConstantRefTable[obj.infoList[index].id] = obj.infoList[index];
				}
			}
		}
		);
	}
	
	/// <summary>
	/// Uses the main player's DungeonID as the barrier and applies the same walk as the world level
	/// lookup over waterTravelConstantRefTable, returning the found row's mutiple.
	/// </summary>
	public int GetWaterTravelRewardMutiple()
	{
		int barrier = GameCenter.mainPlayerMng.MainPlayerInfo.DungeonID;
	    WaterTravelConstantRef obj = null;
		foreach(WaterTravelConstantRef value in waterTravelConstantRefTable.Values)
		{
		    if(barrier == value.barrier)
            {
                obj = value;
                break;
            }
            else if(barrier < value.barrier)
            {
				if(waterTravelConstantRefTable.ContainsKey(value.id - 1))
				{
		            obj = waterTravelConstantRefTable[value.id - 1] as WaterTravelConstantRef;
					break;
                }
			}
		}
		// If no row ended the walk, the row keyed by Count is used instead, as in
		// GetWorldLevelMutipleByLev; when that key is missing too, the result is 0 and nothing is
		// logged.
		if(obj == null)
		{
			if(waterTravelConstantRefTable.ContainsKey(waterTravelConstantRefTable.Count))
			{
				obj = waterTravelConstantRefTable[waterTravelConstantRefTable.Count] as WaterTravelConstantRef;
			}
		}
		return obj != null ? obj.mutiple : 0;
	}
	
	public void InitWaterTravelRewardRefTable()
	{
		pendings++;
		
		waterTravelRewardRefTable.Clear();
		AssetMng.instance.LoadAsset<WaterTravelRewardRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "teampoints" + extension, 
		delegate(WaterTravelRewardRefTable obj, EResult result)
		{
			pendings--;
			
			if(EResult.EResult_OK == result)
			{
				for(int index = 0; index < obj.infoList.Count; index++)
				{
					// Reward rows are keyed by rank, so GetWaterTravelRewardRefByRank takes a
					// rank; if two rows share a rank, the later one is kept.
					waterTravelRewardRefTable[obj.infoList[index].rank] = obj.infoList[index];
				}
			}
		}
		);
	}
	public WaterTravelRewardRef GetWaterTravelRewardRefByRank(int _id)
	{
		if(waterTravelRewardRefTable.ContainsKey(_id))
		{
			WaterTravelRewardRef data = waterTravelRewardRefTable[_id] as WaterTravelRewardRef;
			return data;
		}
		else
		{
			Debug.LogError("航海奖励表找不到排名=" + _id + "的数据");
			return null;
		}
	}
	
	//音效
	public void InitSoundRefTable()
	{
		pendings++;
		
		soundRefTable.Clear();
		AssetMng.instance.LoadAsset<SounDeffectRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "Soundeffect" + extension, 
		   delegate(SounDeffectRefTable obj, EResult result) 
		   {
				pendings--;
				
          		if(EResult.EResult_OK == result) 
				{
					for (int i = 0; i < obj.infoList.Count; i ++) 
					{
						soundRefTable[obj.infoList[i].id] = obj.infoList[i];
              		}
          		}
      		}
   		);
	}
	/// <summary>
	/// Returns only the name of the sound row, or null with a logged error when the id is unknown.
	/// </summary>
	public string GetSoundEffectRef(int _id)
	{
		if(false == soundRefTable.ContainsKey(_id))
		{
			Debug.LogError("soundRefTable 中找不到索引为" + _id + "的配置!");
			return null;
		}
		SounDeffectRef data=soundRefTable[_id] as SounDeffectRef;
		return data.name;
	}
	
	//共用字符集,用于动态命名
	public void InitFontArray()
	{
		// Reads the shared character set as a text asset; on success its whole text becomes
		// fontArray, which the ContainsChar methods search. On failure fontArray keeps its
		// previous value and an error is logged.
		TextAsset obj=exResources.GetResource(ResourceType.FONT, "MSYH_LTT/Font_txt") as TextAsset;
		if(obj != null) 
		{   
			
 			fontArray=obj.text;
 			
 			obj=null;
		}
		else
		{
			Debug.LogError("字符集加载出错!可能导致命名异常!");
		}
	}
	/// <summary>
	/// Replaces every character not found in fontArray with ■ and returns the new string. Each
	/// Replace swaps one character for one character, so the length, and with it the loop bound,
	/// stays the same, and all copies of a missing character go at once. Example: with fontArray
	/// "abc", "axax" becomes "a■a■" at index 1; index 3 then holds ■, and replacing it with itself
	/// changes nothing.
	/// </summary>
	public string ContainsChar(string _str)
	{
		for(int i=0, count=_str.Length; i < count; i ++)
		{
			if(false==fontArray.Contains(_str[i].ToString())) 
				_str = _str.Replace(_str[i].ToString(),"■");
		}
		return _str;
	}
	/// <summary>
	/// Checks from the last character to the first and returns false at the first one missing from
	/// fontArray; an empty string returns true.
	/// </summary>
	public bool ContainsAllChar(string _str)
	{
		int count=_str.Length;
		while(count>0)
		{
			count--;
			if(false==fontArray.Contains(_str[count].ToString())) return false;
		}
		return true;
	}
	
	/// <summary>
	/// Single-character form of the same fontArray substring check.
	/// </summary>
	public bool ContainsChar(char _str)
	{
		return fontArray.Contains(_str.ToString());
	}
	//魂石表
	public void InitHeroRuneRefRefTable()
	{
		pendings++;
		
		heroRuneRefTable.Clear();
		AssetMng.instance.LoadAsset<HeroRuneRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "rune" + extension, 
		   delegate(HeroRuneRefTable obj, EResult result) 
		   {
				pendings--;
				
          		if(EResult.EResult_OK == result) 
				{
					for (int i = 0; i < obj.infoList.Count; i ++) 
					{
						heroRuneRefTable[obj.infoList[i].id] = obj.infoList[i];
              		}
          		}
      		}
   		);
	}
	/// <summary>
	/// Returns the first rune row whose limit equals _prof, in the order the table enumerates, or
	/// null without logging when none matches. The table is keyed by id, so this is a scan rather
	/// than a key lookup.
	/// </summary>
	public HeroRuneRef GetHeroRuneRef(int _prof)
	{
		HeroRuneRef obj = null;
		foreach (HeroRuneRef data in heroRuneRefTable.Values)
		{
			if (data.limit == _prof)
			{
				obj = data;
				break;
			}
		}

		return obj;
	}
	//开启条件表
	public void InitHeroRuneOpenRefRefTable()
	{
		pendings++;
		
		heroRuneOpenRefTable.Clear();
		AssetMng.instance.LoadAsset<HeroRuneOpenRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "open" + extension, 
		   delegate(HeroRuneOpenRefTable obj, EResult result) 
		   {
				pendings--;
				
          		if(EResult.EResult_OK == result) 
				{
					for (int i = 0; i < obj.infoList.Count; i ++) 
					{
					heroRuneOpenRefTable[obj.infoList[i].id] = obj.infoList[i];
              		}
          		}
      		}
   		);
	}
	/// <summary>
	/// Same first-match scan, comparing each row's quality; returns null when none matches.
	/// </summary>
	public HeroRuneOpenRef GetHeroRuneOpenRef(int _quality)
	{
		HeroRuneOpenRef obj = null;
		foreach (HeroRuneOpenRef data in heroRuneOpenRefTable.Values)
		{
			if (data.quality == _quality)
			{
				obj = data;
				break;
			}
		}
		
		return obj;
	}
	//魂石升级一级表
	public void InitHeroRuneUpGradeOneRefTable()
	{
		pendings++;
		
		heroRuneUpGradeOneRef.Clear();
		AssetMng.instance.LoadAsset<HeroRuneUpGradeOneRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "upgrade1" + extension, 
		   delegate(HeroRuneUpGradeOneRefTable obj, EResult result) 
		   {
				pendings--;
				
          		if(EResult.EResult_OK == result) 
				{
					for (int i = 0; i < obj.infoList.Count; i ++) 
					{
						heroRuneUpGradeOneRef[obj.infoList[i].id] = obj.infoList[i];
              		}
          		}
      		}
   		);
	}
	/// <summary>
	/// Direct id lookup that returns null without logging.
	/// </summary>
	public HeroRuneUpGradeOneRef GetHeroRuneUpGradeOneRef(int _id)
	{
		if(heroRuneUpGradeOneRef.ContainsKey(_id))
		{
			return heroRuneUpGradeOneRef[_id] as HeroRuneUpGradeOneRef;
		}
		else
		{
			return null;
		}
	}
	//魂石升级二级表
	public void InitHeroRuneUpGradeTwoRefTable()
	{
		pendings++;
		
		heroRuneUpGradeTwoRef.Clear();
		AssetMng.instance.LoadAsset<HeroRuneUpGradeTwoRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "upgrade2" + extension, 
		   delegate(HeroRuneUpGradeTwoRefTable obj, EResult result) 
		   {
				pendings--;
				
          		if(EResult.EResult_OK == result) 
				{
					for (int i = 0; i < obj.infoList.Count; i ++) 
					{
						heroRuneUpGradeTwoRef[obj.infoList[i].id] = obj.infoList[i];
              		}
          		}
      		}
   		);
	}
	/// <summary>
	/// Same direct lookup as the first upgrade table, over the second upgrade table.
	/// </summary>
	public HeroRuneUpGradeTwoRef GetHeroRuneUpGradeTwoRef(int _id)
	{
		if(heroRuneUpGradeTwoRef.ContainsKey(_id))
		{
			return heroRuneUpGradeTwoRef[_id] as HeroRuneUpGradeTwoRef;
		}
		else
		{
			return null;
		}
	}
	//NPC段位表
	public void InitStrideArenadanlevelRefTable()
	{
		pendings++;
		
		strideArenadanlevelRefTable.Clear();
		AssetMng.instance.LoadAsset<StrideArenadanlevelRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "danlevel" + extension, 
		   delegate(StrideArenadanlevelRefTable obj, EResult result) 
		   {
				pendings--;
				
          		if(EResult.EResult_OK == result) 
				{
					for (int i = 0; i < obj.infoList.Count; i ++) 
					{
						strideArenadanlevelRefTable[obj.infoList[i].id] = obj.infoList[i];
              		}
          		}
      		}
   		);
	}
	/// <summary>
	/// Looks up by the row id key from the danlevel file, so _rank must equal a row's id; a miss
	/// returns null without logging.
	/// </summary>
	public StrideArenadanlevelRef GetStrideArenadanlevelRef(int _rank)
	{
		if(strideArenadanlevelRefTable.ContainsKey(_rank))
		{
			return strideArenadanlevelRefTable[_rank] as StrideArenadanlevelRef;
		}
		else
		{
			return null;
		}
	}
	//每日奖励表
	public void InitStrideArenaeverydayRefTable()
	{
		pendings++;

		strideArenaeverydayRefTable.Clear();
		AssetMng.instance.LoadAsset<StrideArenaeverydayRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "everyday" + extension, 
		   delegate(StrideArenaeverydayRefTable obj, EResult result) 
		   {
				pendings--;
				
          		if(EResult.EResult_OK == result) 
				{
					for (int i = 0; i < obj.infoList.Count; i ++) 
					{
						strideArenaeverydayRefTable[obj.infoList[i].id] = obj.infoList[i];
              		}
          		}
      		}
   		);
	}
	/// <summary>
	/// Collects every daily reward row whose dan equals _dan into a new list, which is empty when
	/// none match.
	/// </summary>
	public List<StrideArenaeverydayRef> GetStrideArenaeverydayList(int _dan)
	{
		List<StrideArenaeverydayRef> result = new List<StrideArenaeverydayRef>();

		foreach(StrideArenaeverydayRef data in strideArenaeverydayRefTable.Values)
		{
			if(data.dan == _dan)
				result.Add(data);
		}
		
		return result;
	}
	//结算奖励表
	public void InitStrideArenadanRefTable()
	{
		pendings++;

		strideArenadanRefTable.Clear();
		AssetMng.instance.LoadAsset<StrideArenadanRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "dan" + extension, 
		   delegate(StrideArenadanRefTable obj, EResult result) 
		   {
				pendings--;
				
          		if(EResult.EResult_OK == result) 
				{
					for (int i = 0; i < obj.infoList.Count; i ++) 
					{
						strideArenadanRefTable[obj.infoList[i].id] = obj.infoList[i];
              		}
          		}
      		}
   		);
	}
	/// <summary>
	/// Returns the whole id-keyed settlement table for callers to iterate; it is empty until its
	/// load has succeeded.
	/// </summary>
	public FDictionary GetStrideArenaSeasonRewardTable()
	{
		return strideArenadanRefTable;
	}
	//膜拜表
	public void InitStrideArenaWorShipRefTable()
	{
		pendings++;

		strideArenaWorShipRefTable.Clear();
		AssetMng.instance.LoadAsset<StrideArenaWorShipRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "worship" + extension, 
		   delegate(StrideArenaWorShipRefTable obj, EResult result) 
		   {
				pendings--;
				
          		if(EResult.EResult_OK == result) 
				{
					for (int i = 0; i < obj.infoList.Count; i ++) 
					{
						strideArenaWorShipRefTable[obj.infoList[i].id] = obj.infoList[i];
              		}
          		}
      		}
   		);
	}
	
	/// <summary>
	/// Keyed by row id like the other arena tables, so _rank must match an id; a miss returns null.
	/// </summary>
	public StrideArenaWorShipRef GetStrideArenaWorShipRef(int _rank)
	{
		if (strideArenaWorShipRefTable.ContainsKey(_rank))
		{
			return strideArenaWorShipRefTable[_rank] as StrideArenaWorShipRef;
		}
		else
		{
			return null;
		}
	}
}
