/*
 * Loads configuration tables for guild, archeology, achievements, bonuses, adventures, arena,
 * artifacts, shops, bosses, luck wheels, camps, character creation, cosmetics and carnival levels
 * into ConfigMng's keyed tables, and serves lookups from them. Each Init method raises the shared
 * pendings counter, clears its table and asks AssetMng to load a table asset from the Config
 * folder under the persistent data path. The load callback lowers the counter and, on success,
 * copies every row into the table under its key. The getters only read those tables, so they find
 * nothing until the matching load has called back. Missing keys give null, some with an error log.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class ConfigMng
{
	/// <summary>
	/// Returns null for an unknown id. The as cast also gives null if the stored value is not an
	/// AuthorityRef, so a caller cannot tell a missing row from a row of another type; the other
	/// getters here behave the same way.
	/// </summary>
	public AuthorityRef GetAuthority(int _id)
	{
		if (guildPowerRefTable.ContainsKey(_id))
		{
			return guildPowerRefTable[_id] as AuthorityRef;
		}
		return null;
	}

	/// <summary>
	/// Every Init method here follows this pattern. pendings counts loads still in flight. The
	/// table is cleared first, so a reload replaces the old rows instead of merging with them. Rows
	/// are keyed by id, and a later row with a duplicate id overwrites an earlier one.
	/// </summary>
	public void InitGuildPersonRefTable()
	{
		pendings++;
		guildpersonRefTable.Clear ();
		AssetMng.instance.LoadAsset<GuildPersonRefTable>( AssetMng.GetPathWithoutExtension( "Config/", AssetPathType.PersistentDataPath ) + "guildperson" + extension, delegate(GuildPersonRefTable x, EResult y)
		{
			// The counter drops before the result is checked, so a failed load still releases its
			// count. After a failure the table stays empty, because it was cleared before the load
			// started.
			pendings--;

			if( y == EResult.Success )
			{
				for( int i = 0; i < x.infoList.Count; i++ )
				{
					guildpersonRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});		
	}

	public GuildPersonRef GetGuildPerson(int _id)
	{
		if (guildpersonRefTable.ContainsKey(_id))
		{
			return guildpersonRefTable[_id] as GuildPersonRef;
		}
		return null;
	}

	/// <summary>
	/// Fills guildBlessingRefTable from the blessing asset, keyed by id, with the same counter and
	/// clear steps as the guild person loader.
	/// </summary>
	public void InittGuildBlessingRefTable()
	{
		pendings++;
		guildBlessingRefTable.Clear ();
		AssetMng.instance.LoadAsset<BlessingRefTable>( AssetMng.GetPathWithoutExtension( "Config/", AssetPathType.PersistentDataPath ) + "blessing" + extension, delegate(BlessingRefTable x, EResult y)
		{
			pendings--;
			if ( y == EResult.Success ) 
			{
				for( int i = 0; i < x.infoList.Count; ++i )
				{
					guildBlessingRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});	
	}

	/// <summary>
	/// Returns null quietly for an unknown id; no error is logged.
	/// </summary>
	public BlessingRef GetBlessing(int _id)
	{
		if (guildBlessingRefTable.ContainsKey(_id))
		{
			return guildBlessingRefTable[_id] as BlessingRef;
		}
		return null;
	}

	/// <summary>
	/// Gives the number of loaded blessing rows, not the largest id. The two agree only when ids
	/// run 1..N without gaps; ids 1, 2 and 5 give 3.
	/// </summary>
	public int GetBlessingMax()
	{
		return guildBlessingRefTable.Count;
	}

	public void InitArcheologyPointRefTable()
	{
		pendings++;
		archeologyPointRefTable.Clear();
		AssetMng.instance.LoadAsset<ArcheologyPointRefTable>( AssetMng.GetPathWithoutExtension( "Config/", AssetPathType.PersistentDataPath ) + "archeologyPoint" + extension, delegate(ArcheologyPointRefTable x, EResult y)
		{
			pendings--;
			if( y == EResult.Success ) 
			{
				for(int i=0; i<x.infoList.Count; ++i) 
			    {
					archeologyPointRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}

	/// <summary>
	/// Unlike the guild lookups, a miss here logs the missing id as an error before returning null.
	/// </summary>
	public ArcheologyPointRef GetArcheologyPointRef(int _id)
	{
		if (archeologyPointRefTable.ContainsKey(_id))
		{
			return archeologyPointRefTable[_id] as ArcheologyPointRef;
		}
		Debug.LogError("archeologyPointRefTable 中找不到索引为" + _id + "的配置!");
		return null;
	}

	public void InitArcheologyEnemyRefTable()
	{
		pendings++;
		archeologyEnemyRefTable.Clear();
		AssetMng.instance.LoadAsset<ArcheologyEnemyRefTable>( AssetMng.GetPathWithoutExtension( "Config/", AssetPathType.PersistentDataPath ) + "archeologyEnemy" + extension, delegate(ArcheologyEnemyRefTable x, EResult y)
		{
			pendings--;
			if( y == EResult.Success ) 
			{
				for(int i=0; i<x.infoList.Count; ++i) 
				{
					archeologyEnemyRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}

	public ArcheologyEnemyRef GetArcheologyEnemyRefTable(int _id)
	{
		if (archeologyEnemyRefTable.ContainsKey(_id))
		{
			return archeologyEnemyRefTable[_id] as ArcheologyEnemyRef;
		}
		Debug.LogError("archeologyEnemyRefTable 中找不到索引为" + _id + "的配置!");
		return null;
	}

	public void InitAchievementRefTable()
	{
		pendings++;
		achievementRefTable.Clear();
		AssetMng.instance.LoadAsset<AchievementRefTable>( AssetMng.GetPathWithoutExtension( "Config/", AssetPathType.PersistentDataPath ) + "achievement" + extension, delegate(AchievementRefTable x, EResult y)
		{
			pendings--;
			if( y == EResult.Success ) 
			{
				for(int i=0; i<x.infoList.Count; ++i) 
				{
					achievementRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});		
	}

	/// <summary>
	/// Returns the table field itself for iteration. InitAchievementRefTable clears and refills
	/// this same object.
	/// </summary>
	public FDictionary GetAchievementRefTable()
	{
		return achievementRefTable;
	}

	public int GetAchievementRefTablesLenth()
	{
		return achievementRefTable.Count;
	}

	/// <summary>
	/// Logs the missing id and returns null when the achievement is absent.
	/// </summary>
	public AchievementRef GetAchievementRef(int _id)
	{
		if (achievementRefTable.ContainsKey(_id))
		{
			return achievementRefTable[_id] as AchievementRef;
		}
		Debug.LogError("achievementRefTable 中找不到索引为" + _id + "的配置!");
		return null;
	}

	/// <summary>
	/// Keys rows by their level field instead of id, so GetAchieveLevelRef takes a level.
	/// </summary>
	public void InitAchieveLevelRefTable()
	{
		pendings++;
		achieveLevelRefTable.Clear();
		AssetMng.instance.LoadAsset<AchieveLevelRefTable>( AssetMng.GetPathWithoutExtension( "Config/", AssetPathType.PersistentDataPath ) + "achieveLevel" + extension, delegate(AchieveLevelRefTable x, EResult y)
		{
			pendings--;
			if( y == EResult.Success ) 
			{
				for(int i=0; i<x.infoList.Count; ++i) 
				{
					achieveLevelRefTable[x.infoList[i].level] = x.infoList[i];
				}
			}
		});	
	}

	/// <summary>
	/// A level of zero or below returns null without logging. A positive level that is absent is
	/// logged first. For example, 0 gives null quietly, while 5 with no row logs, then gives null.
	/// </summary>
	public AchieveLevelRef GetAchieveLevelRef(int _id)
	{
		if(_id > 0)
		{
			if(achieveLevelRefTable.ContainsKey(_id))
			{
				return achieveLevelRefTable[_id] as AchieveLevelRef;
			}
			Debug.LogError("achieveLevelRefTable 中找不到索引为" + _id + "的配置!");
			return null;
		}
		return null;
			
	}

	public int GetAchieveLevelRefTableLenth()
	{
		return achieveLevelRefTable.Count;
	}

	public void InitAchieveTypeRefTable()
	{
		pendings++;
		achieveTypeRefTable.Clear();
		AssetMng.instance.LoadAsset<AchieveTypeRefTable>( AssetMng.GetPathWithoutExtension( "Config/", AssetPathType.PersistentDataPath ) + "achieveType" + extension, delegate(AchieveTypeRefTable x, EResult y)
		{
			pendings--;
			if( y == EResult.Success ) 
			{
				for(int i=0; i<x.infoList.Count; ++i) 
				{
					achieveTypeRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}

	/// <summary>
	/// Same guard as GetAchieveLevelRef: ids of zero or below return null silently, and only a
	/// positive id that is absent is logged.
	/// </summary>
	public AchieveTypeRef GetAchieveTypeRef(int _id)
	{
		if(_id > 0)
		{
			if(achieveTypeRefTable.ContainsKey(_id))
			{
				return achieveTypeRefTable[_id] as AchieveTypeRef;
			}
			Debug.LogError("achieveTypeRefTable 中找不到索引为" + _id + "的配置!");
			return null;
		}
		return null;
	}
		
	public void InitBonusTypeRefTable()
	{
		pendings++;
		bonusTypeRefTable.Clear();
		AssetMng.instance.LoadAsset<BonusRefTable>( AssetMng.GetPathWithoutExtension( "Config/", AssetPathType.PersistentDataPath ) + "bonus" + extension, delegate(BonusRefTable x, EResult y)
		{
			pendings--;
			if( y == EResult.Success ) 
			{
				for(int i=0; i<x.infoList.Count; ++i) 
				{
					bonusTypeRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}

	/// <summary>
	/// The null check covers only an unassigned field. After a failed load the table is empty, and
	/// it is returned as is.
	/// </summary>
	public FDictionary GetBonusCollection()
	{
		if (bonusTypeRefTable == null)
		{
			Debug.LogError("bonusTypeRefTable为空");
			return null;
		}
		return bonusTypeRefTable;
	}

	/// <summary>
	/// Non-positive ids return null without a log; a positive id that is absent is logged.
	/// </summary>
	public BonusRef GetBonusTypeRef(int _id)
	{
		if(_id > 0)
		{
			if(bonusTypeRefTable.ContainsKey(_id))
			{
				return bonusTypeRefTable[_id] as BonusRef;
			}
			Debug.LogError("bonusTypeRefTable 中找不到索引为" + _id + "的配置!");
			return null;
		}
		return null;
	}

	/// <summary>
	/// Builds two indexes from one asset, one by id and one by the function field; both are cleared
	/// before the load. If two rows share a function value, the later row wins in
	/// adventureRefTable1 while both stay in adventureRefTable.
	/// </summary>
	public void InitAdventureRefTable()
	{
		pendings++;
		adventureRefTable.Clear();
		adventureRefTable1.Clear();
		AssetMng.instance.LoadAsset<AdventureRefTable>( AssetMng.GetPathWithoutExtension( "Config/", AssetPathType.PersistentDataPath ) + "adventure" + extension, delegate(AdventureRefTable x, EResult y)
		{
			pendings--;
			if( y == EResult.Success ) 
			{
				for(int i=0; i<x.infoList.Count; i++) 
				{
					adventureRefTable[x.infoList[i].id] = x.infoList[i];
					adventureRefTable1[x.infoList[i].function] = x.infoList[i];
				}
			}
		});
	}

	public int GetAdventureRefTableLenth()
	{
		return adventureRefTable.Count;
	}

	public FDictionary GetAdventureRefTable()
	{
		return adventureRefTable;
	}

	/// <summary>
	/// A missing id returns null without logging, unlike the function-type lookup below.
	/// </summary>
	public AdventureRef GetAdventureRef(int _id)
	{
		if (adventureRefTable.ContainsKey(_id))
		{
			return adventureRefTable[_id] as AdventureRef;
		}
		return null;
	}

	/// <summary>
	/// Looks up by the function value stored at load time, not by id.
	/// </summary>
	public AdventureRef GetAdventureRefByFunctionType(int _id)
	{
		if (adventureRefTable1.ContainsKey(_id))
		{
			return adventureRefTable1[_id] as AdventureRef;
		}
		Debug.LogError("adventureRefTable1 中找不到索引为" + _id + "的配置!");
		return null;
	}

	public void InitArenaRewardRefTable()
	{
		pendings++;
		arenaRewardRefTable.Clear();
		AssetMng.instance.LoadAsset<ArenaRewardRefTable>( AssetMng.GetPathWithoutExtension( "Config/", AssetPathType.PersistentDataPath ) + "arenaReward" + extension, delegate(ArenaRewardRefTable x, EResult y)
		{
			pendings--;
			if( y == EResult.Success ) 
			{
				for(int i=0; i<x.infoList.Count; ++i) 
				{
					arenaRewardRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}

	/// <summary>
	/// Scans rows in the table's enumeration order and returns the first whose band
	/// (rankLeveEleven, rankLeveTwelve] holds the rank. The lower bound is exclusive and the upper
	/// bound inclusive: a row with 10 and 20 matches ranks 11 to 20 but not 10. A rank outside
	/// every band gives null.
	/// </summary>
	public ArenaRewardRef GetArenaRewardRef(int _rank)
	{
		foreach (object item in arenaRewardRefTable.Values)
		{
			ArenaRewardRef _ref = item as ArenaRewardRef;
			if (_rank > _ref.rankLeveTwelve)
			{
				continue;
			}
			else if (_ref.rankLeveEleven < _rank && _rank <= _ref.rankLeveTwelve)
			{
				return _ref;
			}
		}
		return null;
	}

	/// <summary>
	/// Keys rows by stageId, so GetLimboTriggerRef looks up by stage; with two rows for one stage,
	/// the last one wins.
	/// </summary>
	public void InitLimboTriggerRefTable()
	{
		pendings++;
		limboTriggerRefTable.Clear();
		AssetMng.instance.LoadAsset<ParallelTriggerRefTable>( AssetMng.GetPathWithoutExtension( "Config/", AssetPathType.PersistentDataPath ) + "ParallelTrigger" + extension, delegate(ParallelTriggerRefTable x, EResult y)
		{
			pendings--;
			if( y == EResult.Success ) 
			{
				for(int i=0; i<x.infoList.Count; ++i) 
				{ limboTriggerRefTable[x.infoList[i].stageId] = x.infoList[i];}
			}
		});	
	}

	/// <summary>
	/// Returns null quietly when the stage has no trigger row.
	/// </summary>
	public ParallelTriggerRef GetLimboTriggerRef(int _stageId)
	{
		if( limboTriggerRefTable.ContainsKey( _stageId ) )
		{
			ParallelTriggerRef _ref = limboTriggerRefTable[_stageId] as ParallelTriggerRef;
			return _ref;
		}
		return null;	
	}

	public void InitLimboRefTable()
	{
		pendings++;
		limboRefTable.Clear();
		AssetMng.instance.LoadAsset<ParallelRefTable>( AssetMng.GetPathWithoutExtension( "Config/", AssetPathType.PersistentDataPath ) + "parallel" + extension, delegate(ParallelRefTable x, EResult y)
		{
			pendings--;
			if( y == EResult.Success ) 
			{
				for(int i=0; i<x.infoList.Count; ++i) limboRefTable[x.infoList[i].id] = x.infoList[i];
			}
		});	
	}

	/// <summary>
	/// Looks up limboRefTable by id and returns null quietly on a miss.
	/// </summary>
	public ParallelRef GetLimboRef(int _id)
	{
		if( limboRefTable.ContainsKey( _id ) )
		{
			ParallelRef _ref = limboRefTable[_id] as ParallelRef;
			return _ref;
		}
		return null;		
	}

	/// <summary>
	/// Loads the emperorship asset into artifactRefTable, keyed by id.
	/// </summary>
	public void InitArtifactRefTable()
	{
		pendings++;
		artifactRefTable.Clear();
		AssetMng.instance.LoadAsset<ArtifactRefTable>( AssetMng.GetPathWithoutExtension( "Config/", AssetPathType.PersistentDataPath ) + "emperorship" + extension, delegate(ArtifactRefTable x, EResult y)
		{
			pendings--;
			if( y == EResult.Success ) 
			{
				for(int i=0; i<x.infoList.Count; ++i) 
				{
					artifactRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
		}

	public FDictionary GetArtifactRefTable()
	{
		return artifactRefTable;
	}

	/// <summary>
	/// Logs the missing id and returns null when the artifact is absent.
	/// </summary>
	public ArtifactRef GetArtifactRef(int _id)
	{
		if (!artifactRefTable.ContainsKey(_id))
		{
			Debug.LogError("artifactRefTable 中找不到索引为" + _id + "的配置!");
			return null;
		}
		return artifactRefTable[_id] as ArtifactRef;
		}

	public void InitArtifactTrainRefTable()
	{
		pendings++;
		artifactTrainRefTable.Clear();
		// Rows are stored under their id, but GetArtifactTrainRef(type, lev) searches them by type
		// and level instead.
		AssetMng.instance.LoadAsset<ArtifactTrainRefTable>( AssetMng.GetPathWithoutExtension( "Config/", AssetPathType.PersistentDataPath ) + "emperorshiptraining" + extension, delegate(ArtifactTrainRefTable x, EResult y)
		{
			pendings--;
			if( y == EResult.Success ) 
			{
				for(int i=0; i<x.infoList.Count; ++i) 
				{
					artifactTrainRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}

	public FDictionary GetArtifactTrainRefTable()
	{
		return artifactTrainRefTable;
	}

	/// <summary>
	/// Works in two passes. The first gathers every row of the given type; the second returns the
	/// first one whose lev matches. For example, type 3 and lev 2 keeps the rows with type 3 and
	/// returns the one at level 2. If none matches, the type and level are logged and null is
	/// returned. Each call scans the whole table.
	/// </summary>
	public ArtifactTrainRef GetArtifactTrainRef(int _type,int _lev)
	{
		List<ArtifactTrainRef> _list=new List<ArtifactTrainRef>();
		foreach (ArtifactTrainRef _ref in artifactTrainRefTable.Values)
		{			
			if (_ref.type == _type)
			{
				_list.Add(_ref);
			}
			}
		for (int i =0,length = _list.Count; i < length; ++i) 
		{
			if (_list[i].lev==_lev) 
			{
return _list[i]; 
			}
		}
		Debug.LogError("神器表找不到神器id为"+_type+",等级为"+_lev +"的数据");
		return null;
		}

	public void InitArtifactAwakenRefTable()
	{
		pendings++;
		artifactAwakenRefTable.Clear();
		// Keys rows by lv, the awaken level, rather than by id.
		AssetMng.instance.LoadAsset<AwakenConfigRefTable>( AssetMng.GetPathWithoutExtension( "Config/", AssetPathType.PersistentDataPath ) + "awakenConfig" + extension, delegate(AwakenConfigRefTable x, EResult y)
		{
			pendings--;
			if( y == EResult.Success ) 
			{
				for(int i=0; i<x.infoList.Count; ++i) 
				{
					artifactAwakenRefTable[x.infoList[i].lv] = x.infoList[i];
				}
			}
		});		
	}
		
	/// <summary>
	/// This single-argument overload reads the awaken table, not the training table. Its argument
	/// is matched against the lv key, and it returns null quietly when that level is absent.
	/// </summary>
	public AwakenConfigRef GetArtifactTrainRef(int _type)
	{
		if (artifactAwakenRefTable.ContainsKey(_type))
		{
			return artifactAwakenRefTable[_type] as AwakenConfigRef;
		}
		return null;
	}

	/// <summary>
	/// Returns the awaken table object itself, not a number.
	/// </summary>
	public FDictionary GetArtifactTrainRefTableCount()
	{
		return artifactAwakenRefTable;
	}

	public void InitArenaTaskRefTable()
	{
		pendings++;
		arenaTaskRefTable.Clear();
		AssetMng.instance.LoadAsset<ArenaTaskRefTable>( AssetMng.GetPathWithoutExtension( "Config/", AssetPathType.PersistentDataPath ) + "arenaTask" + extension, delegate(ArenaTaskRefTable x, EResult y)
		{
			pendings--;
			if( y == EResult.Success ) 
			{
				for(int i=0; i<x.infoList.Count; ++i) 
				{
					arenaTaskRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
		}

	/// <summary>
	/// Looks up an arena task by id and returns null quietly on a miss.
	/// </summary>
	public ArenaTaskRef GetArenaTaskRef(int _id)
	{
		if (arenaTaskRefTable.ContainsKey(_id))
		{
			return arenaTaskRefTable[_id] as ArenaTaskRef;
		}
		return null;
		}

	/// <summary>
	/// Returns the arena task table object itself, not a number.
	/// </summary>
	public FDictionary GetArenaTaskRefTableCount()
	{
		return arenaTaskRefTable;
	}

	public void InitArenaEverydayRewardRefTable()
	{
		pendings++;
		arenaEverydayRewardRefTable.Clear();
		AssetMng.instance.LoadAsset<ArenaEverydayRewardRefTable>( AssetMng.GetPathWithoutExtension( "Config/", AssetPathType.PersistentDataPath ) + "everydayReward" + extension, delegate(ArenaEverydayRewardRefTable x, EResult y)
		{
			pendings--;
			if( y == EResult.Success ) 
			{
				for(int i=0; i<x.infoList.Count; ++i) 
				{
					arenaEverydayRewardRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}

	public ArenaEverydayRewardRef GetArenaEverydayRewardRef(int _id)
	{
		if (arenaEverydayRewardRefTable.ContainsKey(_id))
		{
			return arenaEverydayRewardRefTable[_id] as ArenaEverydayRewardRef;
		}
		return null;
	}

	/// <summary>
	/// Returns the everyday reward table object itself, not a number.
	/// </summary>
	public FDictionary GetArenaEverydayRewardRefTableCount()
	{
		return arenaEverydayRewardRefTable;
	}

	public void InitArenaLimitRewardRefTable()
	{
		pendings++;
		arenaLimitRewardRefTable.Clear();
		AssetMng.instance.LoadAsset<ArenaLimitRewardRefTable>( AssetMng.GetPathWithoutExtension( "Config/", AssetPathType.PersistentDataPath ) + "limitReward" + extension, delegate(ArenaLimitRewardRefTable x, EResult y)
		{
			pendings--;
			if( y == EResult.Success ) 
			{
				for(int i=0; i<x.infoList.Count; ++i) 
				{
					arenaLimitRewardRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});	
	}

	public ArenaLimitRewardRef GetArenaLimitRewardRef(int _id)
	{
		if (arenaLimitRewardRefTable.ContainsKey(_id))
		{
			return arenaLimitRewardRefTable[_id] as ArenaLimitRewardRef;
		}
		return null;
	}

	/// <summary>
	/// Returns the limit reward table object itself, not a number.
	/// </summary>
	public FDictionary GetArenaLimitRewardRefTableCount()
	{
		return arenaLimitRewardRefTable;
	}


	public void InitArenaShopRefTable()
	{
		pendings++;
		arenaShopRefTable.Clear();
		AssetMng.instance.LoadAsset<ArenaShopRefTable>( AssetMng.GetPathWithoutExtension( "Config/", AssetPathType.PersistentDataPath ) + "ArenaShop" + extension, delegate(ArenaShopRefTable x, EResult y)
		{
			pendings--;
			if( y == EResult.Success ) 
			{
				for(int i=0; i<x.infoList.Count; ++i) 
				{
					arenaShopRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}

	/// <summary>
	/// Collects every shop row whose row field equals the argument. A value that matches nothing
	/// gives a new empty list, never null.
	/// </summary>
	public List<ArenaShopRef> GetArenaShopRefTable(int _id)
	{
		List<ArenaShopRef> _list = new List<ArenaShopRef>();
		foreach(ArenaShopRef _ref in arenaShopRefTable.Values)
		{
			if (_ref.row == _id)
			_list.Add( _ref);
		}
		return _list;
	}

	/// <summary>
	/// Reads the entry whose key equals the table's Count and returns its row value. This relies on
	/// shop ids running 1..N, so that key N is the last row. For example, twelve rows with ids
	/// 1..12 return the row field of id 12.
	/// </summary>
	public int GetArenaShopRefTableCount()
	{
		ArenaShopRef _ref = arenaShopRefTable[arenaShopRefTable.Count] as ArenaShopRef;
		return _ref.row;
	}

	public void InitBuyGoldRefTable()
	{
		pendings++;
		buyGoldRefTable.Clear();
		AssetMng.instance.LoadAsset<BuyGoldRefTable>( AssetMng.GetPathWithoutExtension( "Config/", AssetPathType.PersistentDataPath ) + "buyGold" + extension, delegate(BuyGoldRefTable x, EResult y)
		{
			pendings--;
			if( y == EResult.Success ) 
			{
				for(int i=0; i<x.infoList.Count; ++i) 
				{
					buyGoldRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});	
	}

	/// <summary>
	/// Logs and returns null when no gold-purchase row has that id.
	/// </summary>
	public BuyGoldRef GetBuyGoldRef(int _id)
	{
		if( !buyGoldRefTable.ContainsKey( _id ) )
		{
			Debug.LogError( "buyGoldRefTable 中找不到索引为" + _id + "的配置!" );
			return null;
		}
		return buyGoldRefTable[_id] as BuyGoldRef;
	}

	public void InitTheResurrectionRefTable()
	{
		pendings++;
		theResurrectionRefTable.Clear();
		AssetMng.instance.LoadAsset<TheResurrectionRefTable>( AssetMng.GetPathWithoutExtension( "Config/", AssetPathType.PersistentDataPath ) + "theresurrection" + extension, delegate(TheResurrectionRefTable x, EResult y)
		{
			pendings--;
			if( y == EResult.Success ) 
			{
				for(int i=0; i<x.infoList.Count; ++i) 
				{
					theResurrectionRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});	
	}

	/// <summary>
	/// Returns null without logging when the id is absent.
	/// </summary>
	public TheResurrectionRef GetTheResurrectionRef(int _id)
	{
		if( !theResurrectionRefTable.ContainsKey( _id ) )
		{
			return null;
		}
		return theResurrectionRefTable[_id] as TheResurrectionRef;
	}

	public void InitPrivateBossRefTable()
	{
		pendings++;
		privateBossRefTable.Clear();
		AssetMng.instance.LoadAsset<BossDekaronRefTable>( AssetMng.GetPathWithoutExtension( "Config/", AssetPathType.PersistentDataPath ) + "bossdekaron" + extension, delegate(BossDekaronRefTable x, EResult y)
		{
			pendings--;
			if( y == EResult.Success ) 
			{
				for(int i=0; i<x.infoList.Count; ++i) 
				{
					privateBossRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});	
	}

	public FDictionary GetPrivateBoss()
	{
		return privateBossRefTable;
	}

	/// <summary>
	/// Reads keys 1..Count in order and returns the first boss whose needitem equals the item id.
	/// This assumes ids are contiguous from 1: with four bosses, keys 1, 2, 3 and 4 are read. An
	/// item that no boss needs gives null.
	/// </summary>
	public BossDekaronRef GetPrivateBossRef(int _itemId)
	{
		for(int i=0; i<privateBossRefTable.Count; i++ )
		{
			BossDekaronRef _ref = privateBossRefTable[i+1] as BossDekaronRef;
			if (_ref.needitem == _itemId)
				return _ref;
		}
		return null;
}

	public void InitBigLuckWheelRefTable()
	{
		pendings++;
		bigLuckWheelRefTable.Clear();
		AssetMng.instance.LoadAsset<BigLuckWheelRefTable>( AssetMng.GetPathWithoutExtension( "Config/", AssetPathType.PersistentDataPath ) + "luckWheel" + extension, delegate(BigLuckWheelRefTable x, EResult y)
		{
			pendings--;
			if( y == EResult.Success ) 
			{
				for(int i=0; i<x.infoList.Count; i++) 
				{
					bigLuckWheelRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});	
	}

	/// <summary>
	/// Logs the missing id before returning null.
	/// </summary>
	public BigLuckWheelRef GetBigLuckWheelRef(int _id)
	{
		if(!bigLuckWheelRefTable.ContainsKey(_id))
		{
			Debug.LogError("bigLuckWheelRefTable 中找不到索引为" + _id + "的配置!");
			return null;
		}
		
		return bigLuckWheelRefTable[_id] as BigLuckWheelRef;
	}

	/// <summary>
	/// Keeps the rows whose wheelType equals the enum's integer value and sorts them by ascending
	/// id; ids 7, 2 and 5 come back as 2, 5 and 7. A type with no rows gives an empty list.
	/// </summary>
	public List<BigLuckWheelRef> GetBigLuckWheelRefListByType (PlayCircleType _type)
	{
		List<BigLuckWheelRef> _refList = new List<BigLuckWheelRef>();
		foreach (BigLuckWheelRef _ref in bigLuckWheelRefTable.Values)
		{
			if(_ref.wheelType == (int)_type)
				_refList.Add(_ref);
		}

		_refList.Sort(BigLuckWheelRefSort);
		return _refList;
	}

	/// <summary>
	/// Comparison for List.Sort. It is negative when _e1 has the smaller id, zero when the ids are
	/// equal and positive otherwise.
	/// </summary>
	protected int BigLuckWheelRefSort(BigLuckWheelRef _e1,BigLuckWheelRef _e2)
	{
		return _e1.id - _e2.id;
	}

	/// <summary>
	/// Unlike the other loaders, this one clears no table and keeps no rows. On success it passes
	/// only the first row's content to BadWordChecker, and the pendings count still drops on
	/// failure.
	/// </summary>
	public void InitBadWordsRefTable()
	{
		pendings++;
		AssetMng.instance.LoadAsset<BadWordsRefTable>( AssetMng.GetPathWithoutExtension( "Config/", AssetPathType.PersistentDataPath ) + "BadWords" + extension, delegate(BadWordsRefTable x, EResult y)
		{
			pendings--;
			if( y == EResult.Success ) 
			{
				BadWordChecker.setBadWords( x.infoList[0].content );
			}
		});	
	}

	/// <summary>
	/// Keys rows by campId rather than id, so GetCampRef takes a camp id.
	/// </summary>
	public void InitCampRefTable()
	{
		pendings++;
		campRefTable.Clear();
		AssetMng.instance.LoadAsset<CampRefTable>( AssetMng.GetPathWithoutExtension( "Config/", AssetPathType.PersistentDataPath ) + "CampConfig" + extension, delegate(CampRefTable x, EResult y)
		{
			pendings--;
			if( y == EResult.Success ) 
			{
				for(int i=0; i<x.infoList.Count; ++i) 
				{
					campRefTable[x.infoList[i].campId] = x.infoList[i];
				}
			}
		});	
	}

	/// <summary>
	/// Logs and returns null when the camp id is absent.
	/// </summary>
	public CampRef GetCampRef(int _id)
	{
		if( !campRefTable.ContainsKey( _id ) )
		{
			Debug.LogError( "campRefTable 中找不到索引为" + _id + "的配置!" );
			return null;
		}
		return campRefTable[_id] as CampRef;
	}

	public void InitCreateSettingRefTable()
	{
		pendings++;
		createSettingRefTable.Clear();
		AssetMng.instance.LoadAsset<CreateSettingRefTable>( AssetMng.GetPathWithoutExtension( "Config/", AssetPathType.PersistentDataPath ) + "createSetting" + extension, delegate(CreateSettingRefTable x, EResult y)
		{
			pendings--;
			if( y == EResult.Success ) 
			{
				// Uses foreach instead of an index loop, with the same rule that the last row with
				// a duplicate id wins.
				foreach(CreateSettingRef _tempRef in x.infoList)
				{
					createSettingRefTable[_tempRef.id] = _tempRef;
				}
			}
		});	
	}

	/// <summary>
	/// Logs and returns null when the creation setting id is absent.
	/// </summary>
	public CreateSettingRef GetCreateSettingRef(int _id)
	{
		if( !createSettingRefTable.ContainsKey( _id ) )
		{
			Debug.LogError( "createSettingRefTable 中找不到索引为" + _id + "的配置!" );
			return null;
		}
		return createSettingRefTable[_id] as CreateSettingRef;
	}

	public void InitCosmeticRefTable()
	{
		pendings++;
		cosmeticRefTable.Clear();
		AssetMng.instance.LoadAsset<DressConfigRefTable>( AssetMng.GetPathWithoutExtension( "Config/", AssetPathType.PersistentDataPath ) + "dressConfig" + extension, delegate(DressConfigRefTable x, EResult y)
		{
			pendings--;
			if( y == EResult.Success ) 
			{
				for( int i = 0; i < x.infoList.Count; i++ )
				{
					cosmeticRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});	
	}

	/// <summary>
	/// Returns null quietly for an unknown cosmetic id.
	/// </summary>
	public DressConfigRef GetCosmeticRef(int _id)
	{
		if( cosmeticRefTable.ContainsKey( _id ) )
		{
			return cosmeticRefTable[_id] as DressConfigRef;
		}
		return null;
	}

	/// <summary>
	/// Scans all cosmetics for the one whose dressItem equals the item id and returns the first
	/// match in enumeration order. It returns null when no cosmetic uses that item.
	/// </summary>
	public DressConfigRef GetCosmeticRefByItemID(int _itemID)
	{
		foreach( DressConfigRef _ref in cosmeticRefTable.Values )
		{
			if( _ref.dressItem == _itemID )
			{
				return _ref;
			}
		}
		return null;
	}

	/// <summary>
	/// Returns the cosmetic table object itself, for callers that iterate over every entry.
	/// </summary>
	public FDictionary GetCosmeticRefTable()
	{
		return cosmeticRefTable;
	}

	public void InitCarnivalLevelRefTable()
	{
		pendings++;
		carnivalLevelRefTable.Clear();
		AssetMng.instance.LoadAsset<CarnivalLevelRefTable>( AssetMng.GetPathWithoutExtension( "Config/", AssetPathType.PersistentDataPath ) + "Carnival_Level" + extension, delegate(CarnivalLevelRefTable x, EResult y)
		{
			pendings--;
			if( y == EResult.Success ) 
			{
				for( int i = 0; i < x.infoList.Count; ++i ) 
				{
					carnivalLevelRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}

	/// <summary>
	/// Logs and returns null when the carnival level id is absent.
	/// </summary>
	public CarnivalLevelRef GetCarnivalLevelRef(int _id)
	{
		if( !carnivalLevelRefTable.ContainsKey( _id ) )
		{
			Debug.LogError( "carnivalLevelRefTable 中找不到索引为" + _id +"的配置!" );
			return null;
		}
		return carnivalLevelRefTable[_id] as CarnivalLevelRef;
	}

	/// <summary>
	/// Returns the carnival level table object itself, which InitCarnivalLevelRefTable clears and
	/// refills.
	/// </summary>
	public FDictionary GetCarnivalLevelRefTable()
	{
		return carnivalLevelRefTable;
	}
}
