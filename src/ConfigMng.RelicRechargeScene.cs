/*
 * Loads configuration tables from files under the persistent-data "Config/" folder and answers
 * lookups on them, as one part of the ConfigMng partial class. Each Init method clears its table,
 * raises the shared pendings counter, and asks AssetMng to load one asset; the callback lowers
 * pendings and, only on EResult.Success, copies the asset's infoList rows into the table. The Get
 * methods read those tables afterwards, mostly by key with an error log and a null result on a
 * miss, and some by a linear scan over every row. A lookup made before a table's callback has run
 * finds the table empty, because the Init method clears it first.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

///
//! 全部配制表管理类
//

public partial class ConfigMng
{
    public void InitReincarnationRefTable()
    {
        // pendings goes up before the load starts and goes down inside the callback whether or not
        // the load succeeded. A nonzero value therefore means some callback has not run yet.
        pendings++;
        // The table is cleared before the load, so a failed load leaves it empty rather than
        // holding stale rows.
        reincarnationRefTable.Clear();
        AssetMng.instance.LoadAsset<ReincarnationRewardRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "Reincarnation_reward" + extension, delegate(ReincarnationRewardRefTable x, EResult y)
        {
            pendings--;

            if(y == EResult.Success)
            {
                for(int i = 0; i < x.infoList.Count; i++)
                {
                    // Rows are keyed by id with indexer assignment, so a duplicate id keeps the
                    // later row instead of throwing.
                    reincarnationRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// Scans every row for the first whose num and occupation both match. If the scan finds
    /// nothing, it logs an error and returns null. The cost grows with the table size, since no
    /// index on num or occupation exists.
    /// </summary>
    public ReincarnationRewardRef GetReincarnationRewardRef(int _num, int _prof)
    {
        foreach(ReincarnationRewardRef _ref in reincarnationRefTable.Values)
        {
            if(_ref.num == _num && _ref.occupation == _prof)
            {
                return _ref;
            }
        }
        
        // The message names the task table, but this method searches reincarnationRefTable.
        Debug.LogError("reincarnationTaskRefTable 中找不到索引为" + _num + "的配置!");
        return null;
    }

    /// <summary>
    /// Returns the first row for the given occupation whose skill list contains _skillId. For
    /// example, with _prof 2 and _skillId 501, a row for occupation 2 with skill [500, 501]
    /// matches. A miss returns null without logging.
    /// </summary>
    public ReincarnationRewardRef GetReincarnationSkillRef(int _skillId, int _prof)
    {
        foreach(ReincarnationRewardRef _ref in reincarnationRefTable.Values)
        {
            if(_ref.occupation == _prof)
            {
                for(int i = 0; i < _ref.skill.Count; i++)
                {
                    if(_ref.skill[i] == _skillId)
                    {
                        return _ref;
                    }
                }
            }
        }
        
        return null;   
    }
    
    /// <summary>
    /// Same match as GetReincarnationRewardRef, with num compared to _id, but a miss returns null
    /// silently.
    /// </summary>
    public ReincarnationRewardRef GetReincarnationNumRef(int _id, int _prof)
    {
        foreach(ReincarnationRewardRef _ref in reincarnationRefTable.Values)
        {
            if(_ref.occupation == _prof && _ref.num == _id)
            {
                return _ref;
            }
        }
        
        return null;   
    }
    
    /// <summary>
    /// Counts the rows whose occupation equals _prof. For example, three rows with occupation 2 and
    /// one with occupation 3 give 3 for _prof 2. An empty or unloaded table gives 0.
    /// </summary>
    public int GetReincarnationCountNum(int _prof)
    {
        int _count = 0;
        foreach(ReincarnationRewardRef _ref in reincarnationRefTable.Values)
        {
            if(_ref.occupation == _prof)
            {
                _count++;
            }
        }
        
        return _count;   
    }

    public void InitReincarnationTaskRefTable()
    {
        pendings++;
        reincarnationTaskRefTable.Clear();
        AssetMng.instance.LoadAsset<ReincarnationTaskRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "Reincarnation_task" + extension, delegate(ReincarnationTaskRefTable x, EResult y)
        {
            pendings--;

            if(y == EResult.Success)
            {
                for(int i = 0; i < x.infoList.Count; i++)
                {
                    reincarnationTaskRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// Direct key lookup by id. A missing id logs an error and returns null, and so does a row that
    /// is not a ReincarnationTaskRef, through the as cast.
    /// </summary>
    public ReincarnationTaskRef GetReincarnationTaskRefTable(int _id)
    {
        if(!reincarnationTaskRefTable.ContainsKey(_id))
        {
            Debug.LogError("reincarnationTaskRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }

        return reincarnationTaskRefTable[_id] as ReincarnationTaskRef;
    }

    public void InitPowerFurnRefTable()
    {
        pendings++;
        powerFurnRefTable.Clear();
        AssetMng.instance.LoadAsset<PowerFurnRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "FurnConfig" + extension, delegate(PowerFurnRefTable x, EResult y)
        {
            pendings--;

            if(y == EResult.Success)
            {
                for(int i = 0; i < x.infoList.Count; i++)
                {
                    powerFurnRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// Returns the live table object, so callers see later reloads and clears.
    /// </summary>
    public FDictionary GetPowerFurnRefTable()
    {
        return powerFurnRefTable;
    }
    
    /// <summary>
    /// Unlike most loaders, this one fills powerFurnLevelRefDic keyed by each row's furn value
    /// rather than a table keyed by id. powerFurnLevelRefTable is cleared here, but the callback
    /// does not write to it.
    /// </summary>
    public void InitPowerFurnLevelRefTable()
    {
        pendings++;
        powerFurnLevelRefTable.Clear();
        AssetMng.instance.LoadAsset<PowerFurnLevelRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "LevelConfig" + extension, delegate(PowerFurnLevelRefTable x, EResult y)
        {
            pendings--;

            if(y == EResult.Success)
            {
                for(int i = 0; i < x.infoList.Count; i++)
                {
                    // Each row hands over its stepList, which is stored under its furn key and
                    // sorted.
                    InitPowerFurnLevelRefDic(x.infoList[i].furn, x.infoList[i]);
                }
            }
        });
    }
    
    /// <summary>
    /// Stores the row's stepList under _id. A second row with the same furn replaces the earlier
    /// list rather than merging with it. powerFurnLevelRefDic is not cleared by
    /// InitPowerFurnLevelRefTable, so keys from an earlier load stay unless a new row overwrites
    /// them.
    /// </summary>
    protected void InitPowerFurnLevelRefDic(int _id, PowerFurnLevelRef _ref)
    {
        if(!powerFurnLevelRefDic.ContainsKey(_id))
        {
            powerFurnLevelRefDic.Add(_id, _ref.stepList);
        }
        else
        {
            powerFurnLevelRefDic[_id] = _ref.stepList;
        }
        
        // The stored list is the row's own stepList object, so this sort reorders it in place by
        // level.
        powerFurnLevelRefDic[_id].Sort(SortPowerFurnLevelStepRef);
    }
    
    /// <summary>
    /// The comparison for that sort returns a negative value when _e1 has the lower level and a
    /// positive value otherwise. This places lower levels first, so for levels 3, 1, 2 the list
    /// becomes 1, 2, 3.
    /// </summary>
    protected int SortPowerFurnLevelStepRef(PowerFurnLevelStepRef _e1, PowerFurnLevelStepRef _e2)
    {
        if(_e1.level < _e2.level)
        {
            return Int32.MinValue;
        }
        else
        {
            return Int32.MaxValue;
        }
    }

    public void InitRelationRefTable()
    {
        pendings++;
        relationRefTable.Clear();
        AssetMng.instance.LoadAsset<RelationRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "RelationConfig" + extension, delegate(RelationRefTable x, EResult y)
        {
            pendings--;

            if(y == EResult.Success)
            {
                for(int i = 0; i < x.infoList.Count; i++)
                {
                    // InitData runs on each row before the row is stored, so a lookup never sees
                    // an uninitialised relation row.
                    x.infoList[i].InitData();
                    // Keyed by camp1, so the table holds one row per camp, and a later row for the
                    // same camp replaces the earlier one.
                    relationRefTable[x.infoList[i].camp1] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// Finds the self camp's row, then lets that row pick the comparison entry for the scene type
    /// and the target camp. It returns null if the camp is missing or the stored value is not a
    /// RelationRef.
    /// </summary>
    public RelationCompareRef GetRelationRef(int _selfCamp, int _targetCamp, SceneType _sceneType)
    {
        if(!relationRefTable.ContainsKey(_selfCamp))
        {
            return null;
        }
        
        RelationRef _relationRef = relationRefTable[_selfCamp] as RelationRef;
        
        if(_relationRef == null)
        {
            return null;
        }
        
        return _relationRef.GetCompareRelation(_sceneType, _selfCamp, _targetCamp);
    }
    
    /// <summary>
    /// Fallbacks differ by case: an unknown self camp gives NO_ATTAK. A stored value that is not a
    /// RelationRef, or a missing comparison entry, gives NOAUTOMATEDATTACKS. Otherwise the entry's
    /// relation is returned.
    /// </summary>
    public RelationType GetRelationType(int _selfCamp, int _targetCamp, SceneType _sceneType)
    {
        if(!relationRefTable.ContainsKey(_selfCamp))
        {
            return RelationType.NO_ATTAK;
        }
        
        RelationRef _relationRef = relationRefTable[_selfCamp] as RelationRef;
        
        if(_relationRef == null)
        {
            return RelationType.NOAUTOMATEDATTACKS;
        }
        
        RelationCompareRef _CompareRef = _relationRef.GetCompareRelation(_sceneType, _selfCamp, _targetCamp);
        if(_CompareRef == null)
            return RelationType.NOAUTOMATEDATTACKS;
        else
            return _CompareRef.relation;
    }

    /// <summary>
    /// Fill colour for a camp pair. An unknown camp or a missing comparison entry gives yellow, and
    /// a stored value that is not a RelationRef gives red. Otherwise the entry's color is returned.
    /// </summary>
    public Color GetRelationColor(int _selfCamp, int _targetCamp, SceneType _sceneType)
    {
        if(!relationRefTable.ContainsKey(_selfCamp))
        {
            return Color.yellow;
        }

        RelationRef _relationRef = relationRefTable[_selfCamp] as RelationRef;

        if(_relationRef == null)
        {
            return Color.red;
        }

        RelationCompareRef _ref = _relationRef.GetCompareRelation(_sceneType, _selfCamp, _targetCamp);

        return _ref == null ? Color.yellow : _ref.color;
    }

    /// <summary>
    /// Outline colour for a camp pair. Every failure case gives black, and a found entry gives its
    /// colSide.
    /// </summary>
    public Color GetRelationStrokeColor(int _selfCamp, int _targetCamp, SceneType _sceneType)
    {
        if(!relationRefTable.ContainsKey(_selfCamp))
        {
            return Color.black;
        }

        RelationRef _relationRef = relationRefTable[_selfCamp] as RelationRef;

        if(_relationRef == null)
        {
            return Color.black;
        }

        RelationCompareRef _ref = _relationRef.GetCompareRelation(_sceneType, _selfCamp, _targetCamp);

        return _ref == null ? Color.black : _ref.colSide;
    }

    public void InitRankElementRefTable()
    {
        pendings++;
        rankElementRefTable.Clear();
        AssetMng.instance.LoadAsset<RankElementRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "rankElement" + extension, delegate(RankElementRefTable x, EResult y)
        {
            pendings--;

            if(y == EResult.Success)
            {
                for(int i = 0; i < x.infoList.Count; i++)
                {
                    rankElementRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// Misses are reported through GameSys.LogError here, not Debug.LogError as in the other
    /// getters.
    /// </summary>
    public RankElementRef GetRankElementRef(int _id)
    {
        if(!rankElementRefTable.ContainsKey(_id))
        {
            GameSys.LogError("rankElementRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }

        return rankElementRefTable[_id] as RankElementRef;
    }
    
    /// <summary>
    /// Returns the live rank element table object.
    /// </summary>
    public FDictionary GetRankElementRefTable()
    {
        return rankElementRefTable;
    }

    public void InitRelicRefTable()
    {
        pendings++;
        relicRefTable.Clear();
        AssetMng.instance.LoadAsset<RelicRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "relicConfig" + extension, delegate(RelicRefTable x, EResult y)
        {
            pendings--;

            if(y == EResult.Success)
            {
                for(int i = 0; i < x.infoList.Count; i++)
                {
                    relicRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// Key lookup by relic id. A miss logs an error and returns null.
    /// </summary>
    public RelicRef GetRelicRef(int _id)
    {
        if(!relicRefTable.ContainsKey(_id))
        {
            Debug.LogError("relicRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }

        return relicRefTable[_id] as RelicRef;
    }

    /// <summary>
    /// Loads "relicRecovered" into relicRecoveredRefTable keyed by row id, following the same
    /// clear, count and fill steps as the other loaders.
    /// </summary>
    public void InitRelicRecoveredRef()
    {
        pendings++;
		relicRecoveredRefTable.Clear();
		AssetMng.instance.LoadAsset<RelicRecoveredRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "relicRecovered" + extension, delegate(RelicRecoveredRefTable x, EResult y)
		{
			pendings--;

			if(y == EResult.Success)
			{
				for(int i = 0; i < x.infoList.Count; i++)
				{
					relicRecoveredRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
    }
	
	/// <summary>
	/// A miss logs an error and returns null. The message text names relicRefTable.
	/// </summary>
	public RelicRecoveredRef GetRecoveredRef(int id)
    {
        if(!relicRecoveredRefTable.ContainsKey(id))
        {
            Debug.LogError("relicRefTable 中找不到索引为" + id + "的配置!");
            return null;
        }

        return relicRecoveredRefTable[id] as RelicRecoveredRef;
    }
	
	/// <summary>
	/// Rows are keyed by their level field, not an id, so GetRubbishSwordRef expects a level. Two
	/// rows with the same level keep only the later one.
	/// </summary>
	public void InitRubbishSwordRef()
	{
		pendings++;
		rubbishSwrodRefTable.Clear();
		AssetMng.instance.LoadAsset<GlorySwordTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "glorySword" + extension, delegate(GlorySwordTable x, EResult y)
		{
			pendings--;
			
			if(y == EResult.Success)
			{
				for(int i = 0; i < x.infoList.Count; i++)
				{
					rubbishSwrodRefTable[x.infoList[i].level] = x.infoList[i];
				}
			}
		});
	}
	
	/// <summary>
	/// Key lookup by level in the table built from "glorySword". A miss logs and returns null.
	/// </summary>
	public GlorySword GetRubbishSwordRef(int id)
	{
		if(!rubbishSwrodRefTable.ContainsKey(id))
		{
			Debug.LogError("relicRefTable 中找不到索引为" + id + "的配置!");
            return null;
		}
		
		return rubbishSwrodRefTable[id] as GlorySword;
	}
	
	/// <summary>
	/// This table is keyed by row position, starting at 1, not by a field in the row.
	/// </summary>
	public void InitRelicRecoveredLvRef()
    {
        pendings++;
		relicRecoverLvRefTable.Clear();
		AssetMng.instance.LoadAsset<RelicRecoverLvRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "relicRecoverlv" + extension, delegate(RelicRecoverLvRefTable x, EResult y)
		{
			pendings--;

			if(y == EResult.Success)
			{
				for(int i = 0; i < x.infoList.Count; i++)
				{
					// i+1 turns the zero-based list index into the key, so the first row is stored
					// under 1 and the third row under 3. The order of rows in the file therefore
					// decides each key.
					relicRecoverLvRefTable[i+1] = x.infoList[i];
				}
			}
		});
    }
	
	/// <summary>
	/// id is the 1-based row position assigned by InitRelicRecoveredLvRef, so 0 or any value above
	/// the row count misses.
	/// </summary>
	public RelicRecoverLvRef GetRecoverLvRef(int id)
    {
        if(!relicRecoverLvRefTable.ContainsKey(id))
        {
            Debug.LogError("relicRecoverlv 中找不到索引为" + id + "的配置!");
            return null;
        }

        return relicRecoverLvRefTable[id] as RelicRecoverLvRef;
    }

    public void InitRelicExpRefTable()
    {
        pendings++;
        relicItemNumRefTable.Clear();
        AssetMng.instance.LoadAsset<RelicExpRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "relicItemNumConfig" + extension, delegate(RelicExpRefTable x, EResult y)
        {
            pendings--;

            if(y == EResult.Success)
            {
                for(int i = 0; i < x.infoList.Count; i++)
                {
                    // Rows from "relicItemNumConfig" are keyed by level. The matching getter,
                    // GetRelicItemNumRef, therefore takes a level.
                    relicItemNumRefTable[x.infoList[i].level] = x.infoList[i];
                }
            }
        });
    }

    public RelicExpRef GetRelicItemNumRef(int _lv)
    {
        if(!relicItemNumRefTable.ContainsKey(_lv))
        {
            Debug.LogError("relicItemNumRefTable 中找不到索引为" + _lv + "的配置!");
            return null;
        }

        return relicItemNumRefTable[_lv] as RelicExpRef;
    }
    
    public void InitRelicLevelSkillRefTable()
    {
        pendings++;
        relicLevelSkillRefTable.Clear();
        AssetMng.instance.LoadAsset<RelicLevelSkillRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "relicLevelSkill" + extension, delegate(RelicLevelSkillRefTable x, EResult y)
        {
            pendings--;

            if(y == EResult.Success)
            {
                for(int i = 0; i < x.infoList.Count; i++)
                {
                    // InitData runs on each row before storing, and the row is keyed by relicId,
                    // so one relic has one row.
                    x.infoList[i].InitData();
                    relicLevelSkillRefTable[x.infoList[i].relicId] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// Returns the whole per-relic row, logging and returning null when the relic id is absent.
    /// </summary>
    public RelicLevelSkillRef GetRelicLevelSkillRef(int _relicID)
    {
        if(!relicLevelSkillRefTable.ContainsKey(_relicID))
        {
            Debug.LogError("relicLevelSkillRefTable 中找不到索引为" + _relicID + "的配置!");
            return null;
        }

        return relicLevelSkillRefTable[_relicID] as RelicLevelSkillRef;
    }

    /// <summary>
    /// Finds the relic's row, then asks it for the step at _level. A missing relic logs an error
    /// and returns null. A stored value that is not a RelicLevelSkillRef writes a debug log and
    /// returns null. Any miss on the level is left to GetRelicLevelSkillStepRef.
    /// </summary>
    public RelicLevelSkillStepRef GetRelicLevelSkillRefTable(int _relicID, int _level)
    {
        if(!relicLevelSkillRefTable.ContainsKey(_relicID))
        {
            Debug.LogError("relicLevelSkillRefTable 中找不到索引为" + _relicID + "的配置!");
            return null;
        }

        RelicLevelSkillRef _ref = relicLevelSkillRefTable[_relicID] as RelicLevelSkillRef;
        
        if(_ref != null)
        {
            return  _ref.GetRelicLevelSkillStepRef(_level);
        }else{
			Utils.DebugLog("null  ??? ");
            return null;
        }
        
    }
    
    /// <summary>
    /// Number of level steps for a relic, taken from its stepList. An unknown id logs an error and
    /// gives 0, and a value that is not a RelicLevelSkillRef also gives 0.
    /// </summary>
    public int GetRelicLevelSkillCount(int _id)
    {
        if(!relicLevelSkillRefTable.ContainsKey(_id))
        {
            Debug.LogError("relicLevelSkillRefTable 中找不到索引为" + _id + "的配置!");
            return 0;
        }

        RelicLevelSkillRef _ref = relicLevelSkillRefTable[_id] as RelicLevelSkillRef;
        
        if(_ref != null)
        {
            return  _ref.stepList.Count;
        }
        else
        {
            return 0;
        }
    }

    public void InitRechargeRefTable()
    {
        pendings++;
        rechargeRefTable.Clear();
        AssetMng.instance.LoadAsset<ChargeRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "ChargeConfig" + extension, delegate(ChargeRefTable x, EResult y)
        {
            pendings--;

            if(y == EResult.Success)
            {
                for(int i = 0; i < x.infoList.Count; i++)
                {
                    rechargeRefTable[x.infoList[i].id] = x.infoList[i];  
                }
            }
        });
    }

    /// <summary>
    /// Key lookup by charge id. A miss logs an error and returns null.
    /// </summary>
    public ChargeRef GetChargeRef(int _id)
    {
        if(!rechargeRefTable.ContainsKey(_id))
        {
            Debug.LogError("rechargeRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }

        return rechargeRefTable[_id] as ChargeRef;
    }
    
    /// <summary>
    /// Scans for the first row whose sort field equals type. A miss returns null without logging.
    /// </summary>
    public ChargeRef GetChargeRefByType(int type)
    {
        foreach(ChargeRef chargeRef in rechargeRefTable.Values)
        {
            if(chargeRef.sort == type)
            {
                return chargeRef;
            }
        }
        
        return null;
    }
    
    /// <summary>
    /// Returns the live recharge table object.
    /// </summary>
    public FDictionary GetRechargeRefTable()
    {
        return rechargeRefTable;
    }

    public void InitVipRefTable()
    {
        pendings++;
        vipRefTable.Clear();
        AssetMng.instance.LoadAsset<VIPexpRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "VIPexp" + extension, delegate(VIPexpRefTable x, EResult y)
        {
            pendings--;

            if(y == EResult.Success)
            {
                for(int i = 0; i < x.infoList.Count; i++)
                {
                    // VIP rows are keyed by level, so GetVipRef takes a level in its _id
                    // parameter.
                    vipRefTable[x.infoList[i].level] = x.infoList[i];  
                }
            }
        });
    }

    /// <summary>
    /// A miss logs an error and returns null.
    /// </summary>
    public VIPexpRef GetVipRef(int _id)
    {
        if(!vipRefTable.ContainsKey(_id))
        {
            Debug.LogError("vipRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }

        return vipRefTable[_id] as VIPexpRef;
    }
    
    /// <summary>
    /// Returns the live VIP table object.
    /// </summary>
    public FDictionary GetVipRefTable()
    {
        return vipRefTable;
    }

    public void InitRechargeLoginRefTable()
    {
        pendings++;
        rechargeLoginRefTable.Clear();
        AssetMng.instance.LoadAsset<ChargeLoginRedRewardRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "chargeLoginRewardConfig" + extension, delegate(ChargeLoginRedRewardRefTable x, EResult y)
        {
            pendings--;

            if(y == EResult.Success)
            {
                for(int i = 0; i < x.infoList.Count; i++)
                {
                    rechargeLoginRefTable[x.infoList[i].id] = x.infoList[i];  
                }
            }
        });
    }

    /// <summary>
    /// Key lookup by id in the table loaded from "chargeLoginRewardConfig". A miss logs an error
    /// and returns null.
    /// </summary>
    public ChargeLoginRedRewardRef GetChargeLoginRef(int _id)
    {
        if(!rechargeLoginRefTable.ContainsKey(_id))
        {
            Debug.LogError("rechargeLoginRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        
        return rechargeLoginRefTable[_id] as ChargeLoginRedRewardRef;
    }
    
    /// <summary>
    /// Returns the live table object for the "chargeLoginRewardConfig" rows.
    /// </summary>
    public FDictionary GetRechargeLoginRefTable()
    {
        return rechargeLoginRefTable;
    }
    
    public void InitRechargeGrowRefTable()
    {
        pendings++;
        rechargeGrowRefTable.Clear();
        // Loads "grow_fund" into rechargeGrowRefTable keyed by row id.
        AssetMng.instance.LoadAsset<ChargeGrowRewardRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "grow_fund" + extension, delegate(ChargeGrowRewardRefTable x, EResult y)
        {
            pendings--;

            if(y == EResult.Success)
            {
                for(int i = 0; i < x.infoList.Count; i++)
                {
                    rechargeGrowRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// Key lookup by id in the "grow_fund" table. A miss logs an error and returns null.
    /// </summary>
    public ChargeGrowRewardRef GetChargeGrowRef(int _id)
    {
        if(!rechargeGrowRefTable.ContainsKey(_id))
        {
            Debug.LogError("rechargeGrowRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }

        return rechargeGrowRefTable[_id] as ChargeGrowRewardRef;
    }
    
    /// <summary>
    /// Returns the live table object for the "grow_fund" rows.
    /// </summary>
    public FDictionary GetRechargeGrowRefTable()
    {
        return rechargeGrowRefTable;
    }

    public void InitRechargeFirstRefTable()
    {
        pendings++;
        rechargeFirstRefTable.Clear();
        AssetMng.instance.LoadAsset<ChargeFirstRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "chargeFirstConfig" + extension, delegate(ChargeFirstRefTable x, EResult y)
        {
            pendings--;

            if(y == EResult.Success)
            {
                for(int i = 0; i < x.infoList.Count; i++)
                {
                    // Rows are keyed by their type field, so one row is kept per type, and a later
                    // row with the same type wins.
                    rechargeFirstRefTable[x.infoList[i].type] = x.infoList[i];  
                }
            }
        });
    }

    /// <summary>
    /// Lookup by the type key used at load. A miss logs an error and returns null.
    /// </summary>
    public ChargeFirstRef GetChargeFirstRef(int _type)
    {
        if(!rechargeFirstRefTable.ContainsKey(_type))
        {
            Debug.LogError("rechargeFirstRefTable 中找不到索引为" + _type + "的配置!");
            return null;
        }

        return rechargeFirstRefTable[_type] as ChargeFirstRef;
    }
    
    /// <summary>
    /// Returns the live table object keyed by type.
    /// </summary>
    public FDictionary GetRechargeFirstRefTable()
    {
        return rechargeFirstRefTable;
    }

    public void InitRechargeDaysRewardRefTable()
    {
        pendings++;
        rechargeDaysRewardRefTable.Clear();
        // Loads "rechargeDaysReward" into rechargeDaysRewardRefTable keyed by row id.
        AssetMng.instance.LoadAsset<RechargeDaysRewardRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "rechargeDaysReward" + extension, delegate(RechargeDaysRewardRefTable x, EResult y)
        {
            pendings--;

            if(y == EResult.Success)
            {
                for(int i = 0; i < x.infoList.Count; i++)
                {
                    rechargeDaysRewardRefTable[x.infoList[i].id] = x.infoList[i];  
                }
            }
        });
    }

    /// <summary>
    /// Key lookup by id. A miss logs an error and returns null.
    /// </summary>
    public RechargeDaysRewardRef GetRechargeDaysRewardRef(int _id)
    {
        if(!rechargeDaysRewardRefTable.ContainsKey(_id))
        {
            Debug.LogError("rechargeDaysRewardRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        
        return rechargeDaysRewardRefTable[_id] as RechargeDaysRewardRef;
    }
    
    /// <summary>
    /// Returns the live table object for the "rechargeDaysReward" rows.
    /// </summary>
    public FDictionary GetRechargeDaysRewardRefTable()
    {
        return rechargeDaysRewardRefTable;
    }

    public void InitRandPropRefTable()
    {
        pendings++;
        randPropRefTable.Clear();
        // Loads "randmPropertyConfig" into randPropRefTable keyed by row id.
        AssetMng.instance.LoadAsset<RandPropRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "randmPropertyConfig" + extension, delegate(RandPropRefTable x, EResult y)
        {
            pendings--;

            if(y == EResult.Success)
            {
                for(int i = 0; i < x.infoList.Count; i++)
                {
                    randPropRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// Key lookup by id. A miss logs an error and returns null.
    /// </summary>
    public RandPropRef GetRandPropRef(int _id)
    {
        if(!randPropRefTable.ContainsKey(_id))
        {
            Debug.LogError("randPropRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }

        return randPropRefTable[_id] as RandPropRef;
    }
    
    public void InitRoyalBoxRefTable()
    {
        pendings++;
        royalBoxRefTable.Clear();
        // Loads "royalbox" into royalBoxRefTable keyed by row id.
        AssetMng.instance.LoadAsset<RoyalBoxRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "royalbox" + extension, delegate(RoyalBoxRefTable x, EResult y)
        {
            pendings--;

            if(y == EResult.Success)
            {
                for(int i = 0; i < x.infoList.Count; i++)
                {
                    royalBoxRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }
    
    /// <summary>
    /// Unlike most getters here, a missing id returns null without logging.
    /// </summary>
    public RoyalBoxRef GetRoyalBoxRef(int _id)
    {
        if(royalBoxRefTable.ContainsKey(_id))
        {
            RoyalBoxRef _ref = royalBoxRefTable[_id] as RoyalBoxRef;
            return _ref;
        }
        
        return null;
    }

    /// <summary>
    /// Exposes the live scene table object, not a copy.
    /// </summary>
    public FDictionary SceneRefTable
    {
        get {return sceneRefTable;}
    }
    
    public void InitSceneRefTable()
    {
        pendings++;
        sceneRefTable.Clear();
        AssetMng.instance.LoadAsset<SceneRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "SceneConfig" + extension, delegate(SceneRefTable x, EResult y)
        {
            pendings--;

            if(y == EResult.Success)
            {
                for(int i = 0; i < x.infoList.Count; i++)
                {
                    sceneRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// Key lookup by scene id. A miss logs an error and returns null.
    /// </summary>
    public SceneRef GetSceneRef(int _id)
    {
        if(!sceneRefTable.ContainsKey(_id))
        {
            Debug.LogError("sceneRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }

        return sceneRefTable[_id] as SceneRef;
    }
    
    /// <summary>
    /// Compares the loadingType of two scenes. Either id missing gives false, and each missing id
    /// also logs through GetSceneRef. For example, two scenes that both have loadingType 1 give
    /// true.
    /// </summary>
    public bool IsSameTypeScene(int _originID, int _newID)
    {
        SceneRef _originRef = GetSceneRef(_originID);
        if(_originRef == null)
        {
            return false;
        }
        
        SceneRef _newRef = GetSceneRef(_newID);
        if(_newRef == null)
        {
            return false;
        }
        
        return _originRef.loadingType == _newRef.loadingType;
    }
    
    public void InitSceneNPCRefTable()
    {
        pendings++;
        sceneNPCRefTable.Clear();
        AssetMng.instance.LoadAsset<SceneNPCRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "SceneNPCConfig" + extension, delegate(SceneNPCRefTable x, EResult y)
        {
            pendings--;

            if(y == EResult.Success)
            {
                for(int i = 0; i < x.infoList.Count; i++)
                {
                    sceneNPCRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// Key lookup by id. A miss logs an error and returns null.
    /// </summary>
    public SceneNPCRef GetSceneNPCRef(int _id)
    {
        if(!sceneNPCRefTable.ContainsKey(_id))
        {
            Debug.LogError("sceneNPCRefTable 中找不到场景索引为" + _id + "的配置!");
            return null;
        }

        return sceneNPCRefTable[_id] as SceneNPCRef;
    }
    
    /// <summary>
    /// This is a property despite its Get prefix, and it returns the live NPC table object.
    /// </summary>
    public FDictionary GetSceneNPCRefTable
    {
        get {return sceneNPCRefTable;}
    }
    
    public void InitSceneItemRefTable()
    {
        pendings++;
        sceneItemRefTable.Clear();
        AssetMng.instance.LoadAsset<SceneItemRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "SceneItem" + extension, delegate(SceneItemRefTable x, EResult y)
        {
            pendings--;

            if(y == EResult.Success)
            {
                for(int i = 0; i < x.infoList.Count; i++)
                {
                    sceneItemRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// Key lookup by id in the table loaded from "SceneItem". A miss logs an error and returns
    /// null.
    /// </summary>
    public SceneItemRef GetSceneItemRef(int _id)
    {
        if(!sceneItemRefTable.ContainsKey(_id))
        {
            Debug.LogError("sceneItemRefTable 中找不到场景索引为" + _id + "的配置!");
            return null;
        }

        return sceneItemRefTable[_id] as SceneItemRef;
    }
    
    public void InitSceneItemDisRefTable()
    {
        pendings++;
        sceneItemDisRefTable.Clear();
        AssetMng.instance.LoadAsset<SceneItemDisRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "SceneItemDisConfig" + extension, delegate(SceneItemDisRefTable x, EResult y)
        {
            pendings--;

            if(y == EResult.Success)
            {
                for(int i = 0; i < x.infoList.Count; i++)
                {
                    sceneItemDisRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// Key lookup by id in the table loaded from "SceneItemDisConfig". A miss logs an error and
    /// returns null.
    /// </summary>
    public SceneItemDisRef GetSceneItemDisRef(int _id)
    {
        if(!sceneItemDisRefTable.ContainsKey(_id))
        {
            Debug.LogError("sceneItemDisRefTable 中找不到场景索引为" + _id + "的配置!");
            return null;
        }

        return sceneItemDisRefTable[_id] as SceneItemDisRef;
    }

    /// <summary>
    /// Builds two views of the same rows: skillMainRefTable keyed by skillId, and skillProfRefTable
    /// grouping rows into lists by skillRole.
    /// </summary>
    public void InitSkillMainRefTable()
    {
        pendings++;
        skillMainRefTable.Clear();
        // Both tables are cleared together before the load, so the two views come from the same
        // load.
        skillProfRefTable.Clear();
        AssetMng.instance.LoadAsset<SkillMainConfigRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "skillMainConfig" + extension, delegate (SkillMainConfigRefTable x, EResult y)
        {
            pendings--;

            if(y == EResult.Success)
            {
                foreach(SkillMainConfigRef each in x.infoList)
                {
                    // A duplicate skillId overwrites the earlier row here, but both rows still go
                    // into their role lists below.
                    skillMainRefTable[each.skillId] = each;

                    // The first row seen for a role creates that role's list. Lists keep the
                    // infoList order, so rows for role 1 at positions 0 and 4 give a two-item list
                    // in that order.
                    if(!skillProfRefTable.ContainsKey(each.skillRole))
                    {
                        skillProfRefTable[each.skillRole] = new List<SkillMainConfigRef>();
                    }

                    List<SkillMainConfigRef> _refList = skillProfRefTable[each.skillRole] as List<SkillMainConfigRef>;
                    _refList.Add(each);
                }
            }
        });
    }
}
