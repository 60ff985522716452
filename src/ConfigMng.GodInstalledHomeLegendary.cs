/*
 * Loads game configuration tables for god-installed items, hero challenges, home buildings,
 * improvement, inspire costs, level rewards, the large map and legendary features into keyed
 * dictionaries on ConfigMng, and serves lookups over them. Each Init method raises the shared
 * pendings counter, empties its table and asks AssetMng to load a table asset from the
 * persistent-data Config folder. Its callback lowers pendings and, on success, stores every row of
 * infoList under one key field. Getters see data only after the matching callback has filled the
 * table; before that, or after a failed load, the table is empty and most lookups return null.
 * Some getters scan every row for a field match, and the level-keyed home getters fall back to the
 * entry keyed by the table's row count.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public partial class ConfigMng {

	/// GodInstalledStageRewardRef表-通过阶段获得小游戏奖牌奖励信息表
	public int GetGodInstalledStageRewardCount() {
		return this.godInstalledStageRewardRefTable.Count;
	}

	/// GodInstalledStrengThenRef表-天命表
	public void InitGodInstalledStrengThenRefTable()
	{
		// pendings goes up before the load is requested and comes down in the callback whether or
		// not the load succeeded, so it counts loads that have not yet reported back; every Init
		// method here keeps this pairing.
		pendings++;
		// Clearing first means a reload drops the old rows even if the new load then fails,
		// leaving the table empty.
		this.godInstalledStrengThenRefTable.Clear ();
		AssetMng.instance.LoadAsset<GodInstalledStrengThenRefTable>(
			AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath)+"god_strengthen"+extension, (x,y)=>{
				pendings--;
				// On any result other than Success nothing is stored, so the table stays empty
				// after the Clear above.
				if (y == EResult.Success) {
					for (int i = 0; i < x.infoList.Count; i++) {
						// Rows are keyed by id; a repeated id overwrites the earlier row, so the
						// last one in infoList wins.
						this.godInstalledStrengThenRefTable [x.infoList [i].id] = x.infoList [i];
					}
				}
			});
	}

	/// <summary>
	/// Scans every row for the first whose itemId and lv both match, so the table's enumeration
	/// order decides the winner if several rows match; with no match it returns null without
	/// logging, for example an item configured for levels 1 to 10 queried at level 11.
	/// </summary>
	public GodInstalledStrengThenRef GetGodInstalledStrengThenRef(int _itemid,int _lv)
	{
		foreach(GodInstalledStrengThenRef temp in godInstalledStrengThenRefTable.Values)
		{
			if(temp.itemId == _itemid && temp.lv == _lv)
			{
				return temp;
			}
		}

		return null;
	}
		
	/// GodInstalledSuitRef表-套装加成表
	public void InitGodInstalledSuitRefTable()
	{
		pendings++;
		// Same clear, load and fill pattern as the strengthen table above, with rows keyed by id.
		this.godInstalledSuitRefTable.Clear ();
		AssetMng.instance.LoadAsset<GodInstalledSuitRefTable> (
			AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath)+"god_suit"+extension, (x,y)=>{
			pendings--;
			if (y == EResult.Success) {
				for (int i = 0; i < x.infoList.Count; i++) {
					this.godInstalledSuitRefTable [x.infoList [i].id] = x.infoList [i];
				}
			}
		});
	}

	/// <summary>
	/// Keyed lookup by id that logs an error and returns null when the id is absent.
	/// </summary>
	public GodInstalledSuitRef GetGodInstalledSuitConfigRef(int _id)
	{
		if (!godInstalledSuitRefTable.ContainsKey (_id)) {
			UnityEngine.Debug.LogError ("godInstalledSuitRefTable 中找不到索引为" + _id + "的配置!");
			return null;
		}
		return godInstalledSuitRefTable [_id] as GodInstalledSuitRef;
	}
	
	/// GodInstalledArmConfigRef表-天命表
	public void InitGodInstalledArmConfigRefTable()
	{
		pendings++;
		this.godInstalledArmConfigRefTable.Clear ();
		AssetMng.instance.LoadAsset<GodInstalledArmConfigRefTable>(
			AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath)+"god_arm_config"+extension, (x,y)=>{
				pendings--;
				if (y == EResult.Success) {
					for (int i = 0; i < x.infoList.Count; i++) {
						// This table is keyed by itemId rather than id, so
						// GetGodInstalledArmConfigRef expects an item id; two rows sharing an
						// itemId leave only the later one.
						this.godInstalledArmConfigRefTable [x.infoList [i].itemId] = x.infoList [i];
					}
				}
			});
	}

	/// <summary>
	/// Looks up by item id and logs an error and returns null when that item has no row.
	/// </summary>
	public GodInstalledArmConfigRef GetGodInstalledArmConfigRef(int _itemid)
	{
		if (!godInstalledArmConfigRefTable.ContainsKey (_itemid)) {
			UnityEngine.Debug.LogError ("godInstalledArmConfigRefTable 中找不到索引为" + _itemid + "的配置!");
			return null;
		}
		return godInstalledArmConfigRefTable [_itemid] as GodInstalledArmConfigRef;
	}

	/// <summary>
	/// 对应部件有多少个
	/// </summary>
	/// <param name="_type"></param>
	/// <returns></returns>
	public int GetGodInstalledSuitTypeCount(int _type)
	{
		// Counts arm config rows whose ascription equals _type; three rows with ascription 2 give
		// 3 for _type 2, and an empty table gives 0.
		int count = 0;
		foreach(GodInstalledArmConfigRef temp in godInstalledArmConfigRefTable.Values)
		{
			if(temp.ascription == _type)
			{
				count++;
			}
		}
		return count;
	}

	/// GodInstalledillustrationRef表-图鉴表
	public void InitGodInstalledillustrationRefTable()
	{
		pendings++;
		this.godInstalledillustrationRefTable.Clear ();
		AssetMng.instance.LoadAsset<GodInstalledillustrationRefTable>(
			AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath)+"god_illustration"+extension, (x,y)=>{
				pendings--;
				if (y == EResult.Success) {
					for (int i = 0; i < x.infoList.Count; i++) {
						this.godInstalledillustrationRefTable [x.infoList [i].id] = x.infoList [i];
					}
				}
			});
	}

	/// <summary>
	/// Returns one illustration row by id, logging an error and returning null when the id is
	/// absent.
	/// </summary>
	public GodInstalledillustrationRef GetGodInstalledConfigRef(int _id)
	{
		if (!godInstalledillustrationRefTable.ContainsKey (_id)) {
			UnityEngine.Debug.LogError ("godInstalledillustrationRefTable 中找不到索引为" + _id + "的配置!");
			return null;
		}
		return godInstalledillustrationRefTable [_id] as GodInstalledillustrationRef;
	}

	/// GodInstalledillustrationSuitRef表-套装加成表
	public void InitGodInstalledillustrationSuitRefTable()
	{
		pendings++;
		this.godInstalledillustrationSuitRefTable.Clear ();
		AssetMng.instance.LoadAsset<GodInstalledillustrationSuitRefTable> (
			AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath)+"god_illustration_suit"+extension, (x,y)=>{
				pendings--;
				if (y == EResult.Success) {
					for (int i = 0; i < x.infoList.Count; i++) {
						this.godInstalledillustrationSuitRefTable [x.infoList [i].id] = x.infoList [i];
					}
				}
			});
	}

	public List<GodInstalledillustrationSuitRef> GetInstalledillustrationSuitList()
	{
		// Builds a new list on each call from the table's values, in the table's enumeration
		// order, so adding to or removing from the list leaves the table unchanged; an empty table
		// gives an empty list.
		List<GodInstalledillustrationSuitRef> reflist = new List<GodInstalledillustrationSuitRef>();
		foreach (GodInstalledillustrationSuitRef temp in godInstalledillustrationSuitRefTable.Values) {
			reflist.Add (temp);
		}
		return reflist;
	}
	
	/// GodInstalledSingleillustrationRef表-图鉴表
	public void InitGodInstalledSingleillustrationRefTable()
	{
		pendings++;
		this.godInstalledSingleillustrationRefTable.Clear ();
		AssetMng.instance.LoadAsset<GodInstalledSingleillustrationRefTable>(
			AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath)+"god_single_illustration"+extension, (x,y)=>{
				pendings--;
				if (y == EResult.Success) {
					for (int i = 0; i < x.infoList.Count; i++) {
						this.godInstalledSingleillustrationRefTable [x.infoList [i].id] = x.infoList [i];
					}
				}
			});
	}

	/// <summary>
	/// Keyed lookup in the single-illustration table, logging an error and returning null when the
	/// id is absent.
	/// </summary>
	public GodInstalledSingleillustrationRef GetGodSingleInstalledConfigRef(int _id)
	{
		if (!godInstalledSingleillustrationRefTable.ContainsKey (_id)) {
			UnityEngine.Debug.LogError ("godInstalledSingleillustrationRefTable 中找不到索引为" + _id + "的配置!");
			return null;
		}
		return godInstalledSingleillustrationRefTable [_id] as GodInstalledSingleillustrationRef;
	}

	public List<GodInstalledSingleillustrationRef> GetSingleInstalledillustrationList()
	{
		// Same copy-into-a-new-list approach as GetInstalledillustrationSuitList, over the
		// single-illustration table.
		List<GodInstalledSingleillustrationRef> reflist = new List<GodInstalledSingleillustrationRef>();
		foreach (GodInstalledSingleillustrationRef temp in godInstalledSingleillustrationRefTable.Values) {
			reflist.Add (temp);
		}
		return reflist;
	}

	/// god_draw_price表-抽奖价格
	public void InitGodInstalledDrawPriceRefTable()
	{
		pendings++;
		this.godInstalledDrawPriceRefTable.Clear ();
		AssetMng.instance.LoadAsset<GodInstalledDrawPriceRefTable>(
			AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath)+"god_draw_price"+extension, (x,y)=>{
				pendings--;
				if (y == EResult.Success) {
					for (int i = 0; i < x.infoList.Count; i++) {
						this.godInstalledDrawPriceRefTable [x.infoList [i].id] = x.infoList [i];
					}
				}
			});
	}

	/// <summary>
	/// Returns the draw price row for an id, or logs an error and returns null when it is absent.
	/// </summary>
	public GodInstalledDrawPriceRef GetGodInstalledDrawPriceRef(int _id)
	{
		if (!godInstalledDrawPriceRefTable.ContainsKey (_id)) {
			UnityEngine.Debug.LogError ("godInstalledDrawPriceRefTable 中找不到索引为" + _id + "的配置!");
			return null;
		}
		return godInstalledDrawPriceRefTable [_id] as GodInstalledDrawPriceRef;
	}


	/// god_position_price表-体验位置购买价格
	public void InitGodInstalledPositionPriceRefTable()
	{
		pendings++;
		this.godInstalledPositionPriceRefTable.Clear ();
		AssetMng.instance.LoadAsset<GodInstalledPositionPriceRefTable>(
			AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath)+"god_position_price"+extension, (x,y)=>{
				pendings--;
				if (y == EResult.Success) {
					for (int i = 0; i < x.infoList.Count; i++) {
						this.godInstalledPositionPriceRefTable [x.infoList [i].id] = x.infoList [i];
					}
				}
			});
	}

	public GodInstalledPositionPriceRef GetgodInstalledPositionPriceRef(int _id)
	{
		// Unlike the other id lookups in this partial, a missing id returns null without logging
		// anything.
		if (!godInstalledPositionPriceRefTable.ContainsKey (_id)) {
			return null;
		}
		return godInstalledPositionPriceRefTable [_id] as GodInstalledPositionPriceRef;
	}


	/// GodInstalledLotteryRef表-神煞抽奖信息表
	public void InitGodInstalledLotteryRefTable()
	{
		pendings++;
		this.godInstalledLotteryRefTable.Clear ();
		AssetMng.instance.LoadAsset<GodInstalledLotteryRefTable>(
			AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath)+"god_lottery"+extension, (x,y)=>{
				pendings--;
				if (y == EResult.Success) {
					for (int i = 0; i < x.infoList.Count; i++) {
						this.godInstalledLotteryRefTable [x.infoList [i].id] = x.infoList [i];
					}
				}
			});
	}

	/// <summary>
	/// Keyed lookup in the lottery table, logging an error and returning null for an unknown id.
	/// </summary>
	public GodInstalledLotteryRef GetGodInstalledLotteryRef(int _id)
	{
		if (!godInstalledLotteryRefTable.ContainsKey (_id)) {
			UnityEngine.Debug.LogError ("godInstalledLotteryRefTable 中找不到索引为" + _id + "的配置!");
			return null;
		}
		return godInstalledLotteryRefTable [_id] as GodInstalledLotteryRef;
	}

	/// god_icon表-神煞图标显示信息表
	public void InitGodInstalledIconRefTable()
	{
		pendings++;
		this.godInstalledIconRefTable.Clear ();
		AssetMng.instance.LoadAsset<GodInstalledIconRefTable>(
			AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath)+"god_icon"+extension, (x,y)=>{
				pendings--;
				if (y == EResult.Success) {
					for (int i = 0; i < x.infoList.Count; i++) {
						this.godInstalledIconRefTable [x.infoList [i].id] = x.infoList [i];
					}
				}
			});
	}

	/// <summary>
	/// Despite the name, this returns a single icon row by id, not the table; an unknown id logs an
	/// error and gives null.
	/// </summary>
	public GodInstalledIconRef GetGodInstalledIconRefTable(int _id)
	{
		if (!godInstalledIconRefTable.ContainsKey (_id)) {
			UnityEngine.Debug.LogError ("godInstalledIconRefTable 中找不到索引为" + _id + "的配置!");
			return null;
		}
		return godInstalledIconRefTable [_id] as GodInstalledIconRef;
	}

	public void IniHerosChallengeRefTable()
	{
		pendings++;
		this.herosChallengeRefTable.Clear ();
		AssetMng.instance.LoadAsset<HerosChallengeRefTable>(
			AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath)+"herosChallenge"+extension, (x,y)=>{
				pendings--;
				if (y == EResult.Success) {
					for (int i = 0; i < x.infoList.Count; i++) {
						this.herosChallengeRefTable [x.infoList [i].id] = x.infoList [i];
					}
				}
			});
	}

	/// <summary>
	/// Keyed lookup in the hero challenge table, logging an error and returning null for an unknown
	/// id.
	/// </summary>
	public HerosChallengeRef GetHerosChallengeRef(int _id)
	{
		if (!herosChallengeRefTable.ContainsKey (_id)) {
			UnityEngine.Debug.LogError ("herosChallengeRefTable 中找不到索引为" + _id + "的配置!");
			return null;
		}
		return herosChallengeRefTable [_id] as HerosChallengeRef;
	}

	public FDictionary GetHerosChallengeRefTable()
	{
		// Returns the table field itself, which is empty until its load callback has stored rows.
		return herosChallengeRefTable;
	}

	/// HeroStarRewardRef
	public void InitHeroStarRewardRefTable()
	{
		pendings++;
		this.heroStarRewardRefTable.Clear ();
		AssetMng.instance.LoadAsset<HeroStarRewardRefTable>(
			AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath)+"heroStarReward"+extension, (x,y)=>{
				pendings--;
				if (y == EResult.Success) {
					for (int i = 0; i < x.infoList.Count; i++) {
						this.heroStarRewardRefTable [x.infoList [i].id] = x.infoList [i];
					}
				}
			});
	}

	/// <summary>
	/// Keyed lookup in the hero star reward table, logging an error and returning null for an
	/// unknown id.
	/// </summary>
	public HeroStarRewardRef GetHeroStarRewardRef(int _id)
	{
		if (!heroStarRewardRefTable.ContainsKey (_id)) {
			UnityEngine.Debug.LogError ("heroStarRewardRefTable 中找不到索引为" + _id + "的配置!");
			return null;
		}
		return heroStarRewardRefTable [_id] as HeroStarRewardRef;
	}

	public FDictionary GetHeroStarRewardRefTable()
	{
		// Returns the hero star reward table field itself, empty until its load has reported
		// success.
		return heroStarRewardRefTable;
	}
		
	/// 家园玩法列表
	public void InitBuildingUpgradingRefTable()
	{
		pendings++;
		this.buildingUpgradingRefTable.Clear ();
		AssetMng.instance.LoadAsset<BuildingUpgradingRefTable>(
			AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath)+"BuildingUpgradingConfig"+extension, (x,y)=>{
				pendings--;
				if (y == EResult.Success) {
					for (int i = 0; i < x.infoList.Count; i++) {
						this.buildingUpgradingRefTable [x.infoList [i].id] = x.infoList [i];
					}
				}
			});
	}

	/// <summary>
	/// Scans every row for the first whose type and lev both match, so the table's enumeration
	/// order decides ties; when none match it logs the requested type and level and returns null.
	/// </summary>
	public BuildingUpgradingRef GetHomeBuildingUpgradingRef(HomeBulidType _type, int _lev)
	{
		foreach(BuildingUpgradingRef temp in buildingUpgradingRefTable.Values)
		{
			if(temp.type == _type && temp.lev == _lev)
			{
				return temp;
			}
		}
		UnityEngine.Debug.LogError("家园玩法表中找不到玩法类型为" + _type + "等级为" + _lev + "的数据");
		return null;
	}

	public void InitBuildingUnlockRef()
	{
		pendings++;
		this.buildingUnlockRefTable.Clear();
		AssetMng.instance.LoadAsset<HomeBuildingUnlockRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath)+"BuildingUnlock"+extension, (x, y)=>
		{
			pendings--;
			if(y == EResult.Success)
			{
				for(int i=0; i<x.infoList.Count; i++)
				{
					// Unlock rows are keyed by id, which GetHomeBuildingUnlockRefId takes as its
					// argument.
					this.buildingUnlockRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		}
		);
	}

	public FDictionary GetHomeBuildingUnlockRefTable()
	{
		// This check catches only a null field; a table emptied by Clear and not yet refilled is
		// returned as is, with no log.
		if(buildingUnlockRefTable != null)
		{
			return buildingUnlockRefTable;
		}
		UnityEngine.Debug.LogError("家园玩法表中找不到配表的数据");
		return null;
	}

	public HomeBuildingUnlockRef GetHomeBuildingUnlockRefId(int _id)
	{
		// Keyed lookup that logs a generic error without the id and returns null when the id is
		// absent.
		if(buildingUnlockRefTable.ContainsKey(_id))
		{
			return buildingUnlockRefTable[_id] as HomeBuildingUnlockRef;
		}
		UnityEngine.Debug.LogError("家园玩法表中找不到配表的数据");
		return null;
	}

	public void InitHomeHallOfPowerRefTable()
	{
		pendings++;
		this.homeHallOfPowerRefTable.Clear();
		AssetMng.instance.LoadAsset<HomeHallOfPowerRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath)+"HallOfPower"+extension, (x, y)=>
		{
				pendings--;
				if(y == EResult.Success)
				{
					for(int i = 0; i<x.infoList.Count; i++)
					{
						// Hall of power rows are keyed by lev, and GetHallOfPowerRef relies on
						// this for its fallback.
						this.homeHallOfPowerRefTable[x.infoList[i].lev] = x.infoList[i];
					}
				}
		});
	}

	public HomeHallOfPowerRef GetHallOfPowerRef(int _id)
	{
		// A level present in the table is returned directly.
		if(homeHallOfPowerRefTable.ContainsKey(_id))
		{
			return homeHallOfPowerRefTable[_id] as HomeHallOfPowerRef;
		}
		// A missing level falls back to the entry keyed by the row count, which is the top level
		// when levels run 1 to Count: with levels 1 to 5, a request for 8 returns the level 5 row.
		int id = GetHallOfPowerRefNum();
		return homeHallOfPowerRefTable[id] as HomeHallOfPowerRef;
	}

	public int GetHallOfPowerRefNum()
	{
		// Returns 0 when the field is null, otherwise the number of rows stored by the last
		// successful load.
		if(homeHallOfPowerRefTable != null)
		{
			return homeHallOfPowerRefTable.Count;
		}
		return 0;
	}

	public void InitHomeGoldMineFieldRefTable()
	{
		pendings++;
		this.homeGoldMineFieldRefTable.Clear();
		AssetMng.instance.LoadAsset<GoldFieldRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath)+"GoldField"+extension, (x, y)=>
			{
				pendings--;
				if(y == EResult.Success)
				{
					for(int i = 0; i<x.infoList.Count; i++)
					{
						// Gold field rows are keyed by lev, as GetHomeGoldMineFieldRef's fallback
						// expects.
						this.homeGoldMineFieldRefTable[x.infoList[i].lev] = x.infoList[i];
					}
				}
			});
	}

	/// <summary>
	/// Same lookup as GetHallOfPowerRef: an exact level if present, otherwise the entry keyed by
	/// the row count, e.g. levels 1 to 20 and a request for 25 give the level 20 row.
	/// </summary>
	public GoldFieldRef GetHomeGoldMineFieldRef(int _id)
	{
		if(homeGoldMineFieldRefTable.ContainsKey(_id))
		{
			return homeGoldMineFieldRefTable[_id] as GoldFieldRef;
		}
		int id = GetHomeGoldMineFieldRefNum();
		return homeGoldMineFieldRefTable[id] as GoldFieldRef;
	}

	public int GetHomeGoldMineFieldRefNum()
	{
		if(homeGoldMineFieldRefTable != null)
		{
			return homeGoldMineFieldRefTable.Count;
		}
		return 0;
	}

	public void InitFarmRefTable()
	{
		pendings++;
		this.farmRefTable.Clear();
		AssetMng.instance.LoadAsset<FarmRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath)+"Farm"+extension, (x, y)=>
		                                                                                       {
				pendings--;
				if(y == EResult.Success)
				{
					for(int i = 0; i<x.infoList.Count; i++)
					{
						// Farm rows are keyed by lev, which GetHomeFarmRef's count-based fallback
						// relies on.
						this.farmRefTable[x.infoList[i].lev] = x.infoList[i];
					}
				}
		});
	}

	/// <summary>
	/// Returns the farm row for a level, or for an unknown level the entry keyed by the row count,
	/// the same fallback as the hall of power and gold field.
	/// </summary>
	public FarmRef GetHomeFarmRef(int _id)
	{
		if(farmRefTable.ContainsKey(_id))
		{
			return farmRefTable[_id] as FarmRef;
		}
		int id = GetHomeFarmRefNum();
		return farmRefTable[id] as FarmRef;
	}

	public int GetHomeFarmRefNum()
	{
		if(farmRefTable != null)
		{
			return farmRefTable.Count;
		}
		return 0;
	}

	public void InitHomeWarfareCollegeRefTable()
	{
		pendings++;
		this.warfareCollegeRefTable.Clear();
		AssetMng.instance.LoadAsset<WarFareCollegeRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath)+"WarfareCollege"+extension, (x, y)=>
			{
				pendings--;
				if(y == EResult.Success)
				{
					for(int i = 0; i<x.infoList.Count; i++)
					{
						// War college rows are keyed by lev, matching the fallback in
						// GeWarfareCollegeRef.
						this.warfareCollegeRefTable[x.infoList[i].lev] = x.infoList[i];
					}
				}
			});
	}

	/// <summary>
	/// Exact level lookup with the same fallback to the entry keyed by the row count.
	/// </summary>
	public WarFareCollegeRef GeWarfareCollegeRef(int _id)
	{
		if(warfareCollegeRefTable.ContainsKey(_id))
		{
			return warfareCollegeRefTable[_id] as WarFareCollegeRef;
		}
		int id = GetHomeWarFareCollegeNum();
		return warfareCollegeRefTable[id] as WarFareCollegeRef;
	}

	/// <summary>
	/// Finds the college row whose attributeunlock list contains _attrid; the break leaves only the
	/// inner loop, so the scan goes on and the last matching row in enumeration order is returned,
	/// or null when no row unlocks that attribute.
	/// </summary>
	public WarFareCollegeRef GetWarfareCollegeIdRef(int _attrid)
	{
		WarFareCollegeRef temp = null;
		foreach(WarFareCollegeRef tmepp in warfareCollegeRefTable.Values)
		{
			for(int i =0; i<tmepp.attributeunlock.Count; i++)
			{
				if(tmepp.attributeunlock[i] == _attrid)
				{
					temp = tmepp;
					break;
				}
			}
		}
		return temp;
	}

	/// <summary>
	/// Row count of the college table, or 0 when the field is null.
	/// </summary>
	public int GetHomeWarFareCollegeNum()
	{
		if(warfareCollegeRefTable != null)
		{
			return warfareCollegeRefTable.Count;
		}
		return 0;
	}

	public void InitHomewarfareAttributeUpgradeRefTable()
	{
		pendings++;
		this.warfareAttributeUpgradeRefTable.Clear();
		AssetMng.instance.LoadAsset<WarFareAttributeUpgradeRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath)+"AttributeUpgrade"+extension, (x, y)=>
			{
				pendings--;
				if(y == EResult.Success)
				{
					for(int i = 0; i<x.infoList.Count; i++)
					{
						// Attribute upgrade rows are keyed by id, so lookups by type and level
						// have to scan.
						this.warfareAttributeUpgradeRefTable[x.infoList[i].id] = x.infoList[i];
					}
				}
			});
	}

	/// <summary>
	/// Returns the first row whose attributetype equals _id and whose attributelev equals _lev, or
	/// null without logging when none match.
	/// </summary>
	public WarFareAttributeUpgradeRef GetWarfareAttributeUpgradeRef(int _id, int _lev)
	{
		WarFareAttributeUpgradeRef ret = null;
		foreach(WarFareAttributeUpgradeRef temp in warfareAttributeUpgradeRefTable.Values)
		{
			if(temp.attributelev == _lev && temp.attributetype == _id)
			{
				ret = temp;
				break;
			}
		}
		return ret;
	}

	/// <summary>
	/// Counts rows whose attributetype equals _type; with one row per level of an attribute type
	/// this is that type's number of levels, and an empty table gives 0.
	/// </summary>
	public int GetWarfareAttributeNum(int _type)
	{
		int ret = 0;
		foreach(WarFareAttributeUpgradeRef temp in warfareAttributeUpgradeRefTable.Values)
		{
			if(temp.attributetype == _type)
			{
				ret += 1;
			}
		}
		return ret;
	}

	public void InitEntourageCopyRefTable()
	{
		pendings++;
		this.entourageCopyRefTable.Clear();
		AssetMng.instance.LoadAsset<EntourageCopyRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath)+"HeroCopyConfig"+extension, (x, y)=>
			{
				pendings--;
				if(y == EResult.Success)
				{
					for(int i = 0; i<x.infoList.Count; i++)
					{
						// Copy rows are keyed by id, which GetEntourageCopyRef takes as
						// _heroTaskID.
						this.entourageCopyRefTable[x.infoList[i].id] = x.infoList[i];
					}
				}
			});
	}

	/// <summary>
	/// Returns null without logging when the id is absent.
	/// </summary>
	public EntourageCopyRef GetEntourageCopyRef(int _heroTaskID)
	{
		if(entourageCopyRefTable.ContainsKey( _heroTaskID))
		{
			return entourageCopyRefTable[_heroTaskID] as EntourageCopyRef;
		}
		return null;
	}

	public FDictionary GetEntourageCopyRefTable()
	{
		return entourageCopyRefTable;
	}

	public void InitImproveRefTable()
	{
		pendings++;
		this.improveRefTable.Clear();
		AssetMng.instance.LoadAsset<ImproveRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath)+"ImproveLevelConfig"+extension, (x, y)=>
			{
				pendings--;
				if(y == EResult.Success)
				{
					for(int i = 0; i<x.infoList.Count; i++)
					{
						this.improveRefTable[x.infoList[i].id] = x.infoList[i];
					}
				}
			});
	}

	/// <summary>
	/// Keyed lookup in the improve table, logging an error and returning null when the id is
	/// absent.
	/// </summary>
	public ImproveRef GetImproveRef(int _id)
	{
		if(!improveRefTable.ContainsKey(_id))
		{
			UnityEngine.Debug.LogError ("improveRefTable 中找不到索引为" + _id + "的配置!");
			return null;
		}
		return improveRefTable[_id] as ImproveRef;
	}

	///活动鼓舞消耗配置表
	public void InitSummaryInspireTypeRefTable()
	{
		pendings++;
		this.summaryInspireTypeRefTable.Clear();
		AssetMng.instance.LoadAsset<SummaryInspireTypeRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath)+"inspiretype"+extension, (x, y) =>
			{
				pendings--;
				if(y == EResult.Success)
				{
					for(int i = 0; i<x.infoList.Count; i++)
					{
						this.summaryInspireTypeRefTable[x.infoList[i].id] = x.infoList[i];
					}
				}
			});
	}

	/// <summary>
	/// Scans every row for the first whose lev and type both match; note the argument order is
	/// level first, then type, and no match returns null without logging.
	/// </summary>
	public SummaryInspireTypeRef GetSummaryInspireTypeRef(int _lev,int _type)
	{
		foreach(SummaryInspireTypeRef v in summaryInspireTypeRefTable.Values)
		{
			if(v.type == _type && v.lev == _lev)
			{
				return v;
			}
		}
		return null;
	}
		
	/// LevelRewardRef
	public void InitLevelRewardRefTable()
	{
		pendings++;
		this.levelRewardTable.Clear ();
		AssetMng.instance.LoadAsset<LevelRewardRefTable>(
			AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath)+"levelReward"+extension, (x,y)=>{
				pendings--;
				if (y == EResult.Success) {
					for (int i = 0; i < x.infoList.Count; i++) {
						// Level reward rows are keyed by their level field, so GetLevelReward
						// takes a level rather than an id.
						this.levelRewardTable [x.infoList [i].level] = x.infoList [i];
					}
				}
			});
	}

	/// <summary>
	/// Logs an error and returns null for a level with no row.
	/// </summary>
	public LevelRewardRef GetLevelReward(int _Level)
	{
		if (!levelRewardTable.ContainsKey (_Level)) {
			UnityEngine.Debug.LogError ("levelRewardTable 中找不到索引为" + _Level + "的配置!");
			return null;
		}
		return levelRewardTable [_Level] as LevelRewardRef;
	}

	public FDictionary GetLevelRewardTable()
	{
		return levelRewardTable;
	}

	public void InitLargeMapRefTable()
	{
		pendings++;
		this.largeMapRefTable.Clear ();
		// Large map rows are keyed by id.
		AssetMng.instance.LoadAsset<BigMapRefTable>(
			AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath)+"bigmap"+extension, (x,y)=>{
				pendings--;
				if (y == EResult.Success) {
					for (int i = 0; i < x.infoList.Count; i++) {
						this.largeMapRefTable [x.infoList [i].id] = x.infoList [i];
					}
				}
			});
	}

	/// <summary>
	/// Keyed lookup that logs an error and returns null when the map id is absent.
	/// </summary>
	public BigMapRef GetLargeMapRef(int _id)
	{
		if (!largeMapRefTable.ContainsKey (_id)) {
			UnityEngine.Debug.LogError ("largeMapRefTable 中找不到索引为" + _id + "的配置!");
			return null;
		}
		return largeMapRefTable [_id] as BigMapRef;
	}

	public List<BigMapRef> GetAllLargeMap()
	{
		// Builds a new list on each call from the table's values in enumeration order; an empty
		// table gives an empty list.
		List<BigMapRef> list = new List<BigMapRef>();
		foreach(var v in largeMapRefTable.Values)
		{
			list.Add(v as BigMapRef);
		}
		return list;
	}
	
	/// legendary_level
	public void InitLegendaryLevRefTable()
	{
		pendings++;
		this.legendaryLevRefTable.Clear ();
		AssetMng.instance.LoadAsset<LegendaryLevelRefTable>(
			AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath)+"LegendaryLevelConfig"+extension, (x,y)=>{
				pendings--;
				if (y == EResult.Success) {
					for (int i = 0; i < x.infoList.Count; i++) {
						// Legendary level rows are keyed by id, so GetLegendaryLevelRef uses its
						// _lv argument as that id key.
						this.legendaryLevRefTable [x.infoList [i].id] = x.infoList [i];
					}
				}
			});
	}

	/// <summary>
	/// Returns the row whose id key equals _lv, or null without logging when it is absent.
	/// </summary>
	public LegendaryLevelRef GetLegendaryLevelRef(int _lv)
	{
		if(legendaryLevRefTable.ContainsKey(_lv))
		{
			return legendaryLevRefTable[_lv] as LegendaryLevelRef;
		}
		return null;
	}

	/// legendaryshop
	public void InitLegendaryExchangeRefTable()
	{
		pendings++;
		this.legendaryExchangeRefTable.Clear ();
		AssetMng.instance.LoadAsset<LegendaryExchangeRefTable>(
			AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath)+"Legendaryshop"+extension, (x,y)=>{
				pendings--;
				if (y == EResult.Success) {
					for (int i = 0; i < x.infoList.Count; i++) {
						// Exchange rows are keyed by id; there is no single-row getter here, only
						// the whole table below.
						this.legendaryExchangeRefTable [x.infoList [i].id] = x.infoList [i];
					}
				}
			});
	}

	public FDictionary GetLegendaryExChangeRefTable()
	{
		// Returns the exchange table field itself, empty until its load has reported success.
		return legendaryExchangeRefTable;
	}
	
}
