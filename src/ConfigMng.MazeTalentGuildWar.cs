/*
 * Loads a set of game configuration tables (maze, talent, element, special offer, legendary-level,
 * item exchange, entourage, mining, head icon, snatch boss and guild war) into keyed dictionaries
 * on ConfigMng, and answers lookups from them. Each Init method follows the same pattern. It
 * raises the shared pendings counter, clears its dictionary, then asks AssetMng to load one table
 * file from the persistent-data Config folder. In the callback it lowers the counter and, on
 * success, copies every row into the dictionary. The getters only read these dictionaries, so they
 * see an empty table until the matching Init callback has filled it. Some getters return rows by
 * key; others scan all rows for matching fields.
 */
using UnityEngine;
using System.Collections.Generic;
public partial class ConfigMng
{
	//游戏内交互表
	public void InitMazeGameAffairRefTable ()
	{
		// pendings goes up before the request and comes back down inside the callback on success
		// and failure alike. It therefore counts requests whose callback has not yet run. Every
		// Init method below keeps this same increment and decrement pairing.
		++pendings;

		// Clearing first means a failed load leaves this table empty rather than holding rows from
		// an earlier load. Any lookup made before the callback runs also sees no rows.
		mazeGameAffairRefTable.Clear ();
		// The path joins the persistent-data Config folder, the table's own file name and the
		// shared extension field. Every Init method builds its path this way with a different file
		// name.
		AssetMng.instance.LoadAsset<MazeGameAffairRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "affair" + extension, (MazeGameAffairRefTable x, EResult y) => {
			--pendings;
			// Only a successful result fills the table. On any other result the callback just
			// releases its pending count and the table stays empty.
			if (y == EResult.Sucess) {
				for(int i=0;i<x.infoList.Count;i++) {
					// Rows are keyed by id. If infoList repeats an id, the later row overwrites
					// the earlier one.
					mazeGameAffairRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}
	/// <summary>
	/// Returns null for an id that is not in the table, including any call made before the load
	/// callback has filled it.
	/// </summary>
	public MazeGameAffairRef GetMazeGameAffairRef (int _id)
	{
		if(mazeGameAffairRefTable.ContainsKey(_id))
		{
			return (MazeGameAffairRef)mazeGameAffairRefTable[_id];
		}
		return null;
	}
	//游戏内背包表
	public void InitMazeGamePackSackRefTable ()
	{
		++pendings;
		
		mazeGamePackSackRefTable.Clear ();
		AssetMng.instance.LoadAsset<PackSackRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "packsack" + extension, (PackSackRefTable x, EResult y) => {
			--pendings;
			if (y == EResult.Sucess) {
				for(int i=0;i<x.infoList.Count;i++) {
					// This table is keyed by lv rather than id, so the argument of
					// GetMazeGamePackSackRef is matched against lv values. Rows sharing a level
					// collapse to the last one.
					mazeGamePackSackRefTable[x.infoList[i].lv] = x.infoList[i];
				}
			}
		});
	}
	/// <summary>
	/// Returns null when no row has that lv.
	/// </summary>
	public PackSackRef GetMazeGamePackSackRef (int _id)
	{
		if(mazeGamePackSackRefTable.ContainsKey(_id))
		{
			return (PackSackRef)mazeGamePackSackRefTable[_id];
		}
		return null;
	}

	//幸运奖励表
	public void InitMazeGameLuckyAwardRefTable ()
	{
		++pendings;
		
		mazeGameLuckyAwardRefTable.Clear ();
		AssetMng.instance.LoadAsset<MazeGameLuckyAwardRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "luckyaward" + extension, (MazeGameLuckyAwardRefTable x, EResult y) => {
			--pendings;
			if (y == EResult.Sucess) {
				for(int i=0;i<x.infoList.Count;i++) {
					// Keyed by id, the same as the affair table. GetMazeGameLuckyAwardRefTable
					// exposes the filled dictionary for callers that need to walk every row.
					mazeGameLuckyAwardRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}
	public MazeGameLuckyAwardRef GetMazeGameLuckyAwardRef (int _id)
	{
		if(mazeGameLuckyAwardRefTable.ContainsKey(_id))
		{
			return (MazeGameLuckyAwardRef)mazeGameLuckyAwardRefTable[_id];
		}
		return null;
	}
	//幸运奖励表
	public FDictionary GetMazeGameLuckyAwardRefTable(){
		return mazeGameLuckyAwardRefTable;
	}
	//周排名奖励表
	public void InitMazeRankRewardRefTable ()
	{
		++pendings;
		
		mazeRankRewardRefTable.Clear ();
		AssetMng.instance.LoadAsset<MazeRankRewardRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "ranklistaward" + extension, (MazeRankRewardRefTable x, EResult y) => {
			--pendings;
			if (y == EResult.Sucess) {
				for(int i=0;i<x.infoList.Count;i++) {
					// Keyed by rank, so GetMazeRankRewardRef takes a rank. Two rows with the same
					// rank keep only the later one.
					mazeRankRewardRefTable[x.infoList[i].rank] = x.infoList[i];
				}
			}
		});
	}
	public MazeRankRewardRef GetMazeRankRewardRef (int _id)
	{
		if(mazeRankRewardRefTable.ContainsKey(_id))
		{
			return (MazeRankRewardRef)mazeRankRewardRefTable[_id];
		}
		return null;
	}
	public FDictionary GetMazeRankRewardRefTable ()
	{
		return mazeRankRewardRefTable;
	}
	//结束配置表
	public void InitMazeGameOverAwardRefTable ()
	{
		++pendings;
		
		mazeGameOverAwardRefTable.Clear ();
		AssetMng.instance.LoadAsset<MazeGameOverAwardRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "overaward" + extension, (MazeGameOverAwardRefTable x, EResult y) => {
			--pendings;
			if (y == EResult.Sucess) {
				for(int i=0;i<x.infoList.Count;i++) {
					mazeGameOverAwardRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}
	public MazeGameOverAwardRef GetMazeGameOverAwardRefTable (int _id)
	{
		if(mazeGameOverAwardRefTable.ContainsKey(_id))
		{
			return (MazeGameOverAwardRef)mazeGameOverAwardRefTable[_id];
		}
		// Unknown ids fall back to the entry with the highest id, or null when the table is empty.
		MazeGameOverAwardRef last = null;
		// With ids 1, 3 and 7 and a request for 9, last becomes 1, then 3, then 7, and the entry
		// with id 7 is returned.
		foreach(MazeGameOverAwardRef node in mazeGameOverAwardRefTable.Values)
		{
			if(last == null || node.id > last.id)
			{
				last = node;
			}
		}
		return last;
	}

	/// talentconfigtabl
	public void InitTalentConfigRefTable()
	{
		++ pendings;
		
		talentConfigRefTable.Clear();
		AssetMng.instance.LoadAsset<TalentConfigRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "Talentconfig" + extension, (TalentConfigRefTable x, EResult y) => {
			--pendings;
			if (y == EResult.Sucess) {
				for(int i=0;i<x.infoList.Count;i++) {
					// Keyed by id. GetTalentConfigRefTable relies on these keys for both its
					// direct lookup and its fallback.
					talentConfigRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}

	public TalentConfigRef GetTalentConfigRefTable(int _id)
	{
		if(talentConfigRefTable.ContainsKey(_id))
		{
			return (TalentConfigRef)talentConfigRefTable[_id];
		}
		// For a missing id, the fallback reads the entry whose key equals the table's count minus
		// one. With 10 rows, any unknown id reads key 9.
		return (TalentConfigRef)talentConfigRefTable[talentConfigRefTable.Count - 1];
	}

	//天赋等级表
	public void InitTalentLvRefTable()
	{
		++ pendings;
		
		talentLvRefTable.Clear();
		AssetMng.instance.LoadAsset<TalentLvRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "TalentLv" + extension, (TalentLvRefTable x, EResult y) => {
			--pendings;
			if (y == EResult.Sucess) {
				for(int i=0;i<x.infoList.Count;i++) {
					talentLvRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}
	/// <summary>
	/// Linear scan over every row. It returns the first row, in enumeration order, whose talentID
	/// and lv both match, or null when none does.
	/// </summary>
	public TalentLvRef GetTalentLvRefTable(int _talentid,int _lv)
	{
		TalentLvRef tempref = null;
		foreach(TalentLvRef node in talentLvRefTable.Values)
		{
			if(node.talentID == _talentid && node.lv ==  _lv)
			{
				tempref = node;
				break;
			}
		}
		return tempref;
	}
	/// <summary>
	/// Returns the largest lv among the rows of that talent. For levels 1, 3 and 2 the result is 3.
	/// A result of 0 means the talent has no rows.
	/// </summary>
	public int GetTalentTypeMaxLv(int _talentid)
	{
		int maxlv = 0;
		foreach(TalentLvRef node in talentLvRefTable.Values)
		{
			if(node.talentID == _talentid)
			{
				if(maxlv < node.lv)
				{
					maxlv=node.lv;
				}
			}
		}
		return maxlv;
	}
	///觉醒天赋表
	public void InitTalentAwakenRefTable()
	{
		++ pendings;
		
		talentAwakenRefTable.Clear();
		AssetMng.instance.LoadAsset<AwakenRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "TalentAwaken" + extension, (AwakenRefTable x, EResult y) => {
			--pendings;
			if (y == EResult.Sucess) {
				for(int i=0;i<x.infoList.Count;i++) {
					// Keyed by id, and read back through GetTalentAwakenRefTable, which returns
					// null for unknown ids.
					talentAwakenRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}
	public AwakenRef GetTalentAwakenRefTable(int _id)
	{
		if(talentAwakenRefTable.ContainsKey(_id))
		{
			return (AwakenRef)talentAwakenRefTable[_id];
		}
		return null;
	}

	//抽卡表
	public void InitTalentDrawRefTable()
	{
		++pendings;
		
		talentDrawRefTable.Clear();
		AssetMng.instance.LoadAsset<TalentDrawRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "Talentdraw" + extension, (TalentDrawRefTable x, EResult y) => {
			--pendings;
			if (y == EResult.Sucess) {
				for(int i=0;i<x.infoList.Count;i++) {
					talentDrawRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}
	/// <summary>
	/// Returns the whole draw dictionary. There is no per-id getter for this table, so callers
	/// enumerate or index it themselves.
	/// </summary>
	public FDictionary GetTalentDrawRefTable()
	{
		return talentDrawRefTable;
	}

	//天赋层表
	public void InitTalentLayerRefTable()
	{
		++pendings;
		
		talentLayerRefTable.Clear();
		AssetMng.instance.LoadAsset<TalentLayerRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "Talentlayer" + extension, (TalentLayerRefTable x, EResult y) => {
			--pendings;
			if (y == EResult.Sucess) {
				for(int i=0;i<x.infoList.Count;i++) {
					talentLayerRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}
	/// <summary>
	/// Returns the whole layer dictionary, in the same way as the draw table.
	/// </summary>
	public FDictionary GetTalentLayerRefTable()
	{
		return talentLayerRefTable;
	}
	//元素升级表
	public void InitElementUpgradeRefTable()
	{
		++pendings;
		
		elementUpgradeRefTable.Clear();
		AssetMng.instance.LoadAsset<ElementUpgradeRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "upgrade" + extension, (ElementUpgradeRefTable x, EResult y) => {
			--pendings;
			if (y == EResult.Sucess) {
				for(int i=0;i<x.infoList.Count;i++) {
					elementUpgradeRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}
	/// <summary>
	/// Same scan as GetTalentLvRefTable, matching type and lv instead. It stops at the first hit
	/// and returns null when none matches.
	/// </summary>
	public ElementUpgradeRef GetElementUpgradeRefTable(int _type,int _lv)
	{
		ElementUpgradeRef tempref = null;
		foreach(ElementUpgradeRef node in elementUpgradeRefTable.Values)
		{
			if(node.type == _type && node.lv ==  _lv)
			{
				tempref = node;
				break;
			}
		}
		return tempref;
	}
	/// <summary>
	/// Unlike GetTalentTypeMaxLv, this keeps no maximum. The result is the lv of the matching row
	/// visited last, so it depends on the order in which the table's Values enumerate. It is 0 when
	/// the type has no rows.
	/// </summary>
	public int GetElementUpgradeRefTypeCount(int _type)
	{
		int maxlv = 0;
		foreach(ElementUpgradeRef node in elementUpgradeRefTable.Values)
		{
			if(node.type == _type)
			{
				maxlv=node.lv;
			}
		}	
		return maxlv;
	}
	//元素表
	public void InitElementRefTable()
	{
		++pendings;
		
		elementRefTable.Clear();
		AssetMng.instance.LoadAsset<ElementRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "element" + extension, (ElementRefTable x, EResult y) => {
			--pendings;
			if (y == EResult.Sucess) {
				for(int i=0;i<x.infoList.Count;i++) {
					elementRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}
	public ElementRef GetElementRefTable(int _id)
	{
		if(elementRefTable.ContainsKey(_id))
		{
			return (ElementRef)elementRefTable[_id];
		}
		// A missing id falls back to the key equal to the count minus one, the same scheme as
		// GetTalentConfigRefTable. With 5 rows, an unknown id reads key 4.
		return (ElementRef)elementRefTable[elementRefTable.Count-1];
	}

	//特惠表
	public void InitSpecialOfferRefTable()
	{
		++pendings;
		
		specialOfferRefTable.Clear();
		AssetMng.instance.LoadAsset<SpecialOfferRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "gift" + extension, (SpecialOfferRefTable x, EResult y) => {
			--pendings;
			if (y == EResult.Sucess) {
				for(int i=0;i<x.infoList.Count;i++) {
					specialOfferRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}
	public SpecialOfferRef GetSpecialOfferRefTable(int _id)
	{
		if(specialOfferRefTable.ContainsKey(_id))
		{
			return (SpecialOfferRef)specialOfferRefTable[_id];
		}
		// Same fallback as GetElementRefTable. An unknown id reads the entry keyed by the count
		// minus one.
		return (SpecialOfferRef)specialOfferRefTable[specialOfferRefTable.Count-1];
	}

	//破秘装备属性类型表
	public void InitLegendaryLevelattributeClassRefTable()
	{
		++pendings;
		
		legendaryLevelattributeClassRefTable.Clear();
		AssetMng.instance.LoadAsset<LegendaryLevelattributeClassRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "attributeClass" + extension, (LegendaryLevelattributeClassRefTable x, EResult y) => {
			--pendings;
			if (y == EResult.Sucess) {
				for(int i=0;i<x.infoList.Count;i++) {
					legendaryLevelattributeClassRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}
	/// <summary>
	/// Returns the whole attribute-class dictionary for callers to enumerate.
	/// </summary>
	public FDictionary GetLegendaryLevelattributeClassRefTable()
	{
		return legendaryLevelattributeClassRefTable;
	}

	//破秘装备属性表
	public void InitLegendaryLevelattributeRefTable()
	{
		++pendings;
		
		legendaryLevelattributeRefTable.Clear();
		AssetMng.instance.LoadAsset<LegendaryLevelattributeRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "attribute" + extension, (LegendaryLevelattributeRefTable x, EResult y) => {
			--pendings;
			if (y == EResult.Sucess) {
				for(int i=0;i<x.infoList.Count;i++) {
					// Keyed by type, not id. GetLegendaryLevelattributeRefTable therefore takes a
					// type, and rows sharing a type keep only the later one.
					legendaryLevelattributeRefTable[x.infoList[i].type] = x.infoList[i];
				}
			}
		});
	}
	public LegendaryLevelattributeRef GetLegendaryLevelattributeRefTable(int _id)
	{
		if(legendaryLevelattributeRefTable.ContainsKey(_id))
		{
			return (LegendaryLevelattributeRef)legendaryLevelattributeRefTable[_id];
		}
		return null;
	}

	//破秘装备属性抽奖表
	public void InitLegendaryLevelLotteryRef()
	{
		++pendings;
		
		legendaryLevelLotteryRef.Clear();
		AssetMng.instance.LoadAsset<LegendaryLevelLotteryRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "lottery" + extension, (LegendaryLevelLotteryRefTable x, EResult y) => {
			--pendings;
			if (y == EResult.Sucess) {
				for(int i=0;i<x.infoList.Count;i++) {
					// Keyed by id. GetLegendaryLevelLotteryRef returns null for ids not loaded.
					legendaryLevelLotteryRef[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}
	public LegendaryLevelLotteryRef GetLegendaryLevelLotteryRef(int _id)
	{
		if(legendaryLevelLotteryRef.ContainsKey(_id))
		{
			return (LegendaryLevelLotteryRef)legendaryLevelLotteryRef[_id];
		}
		return null;
	}
	//物品兑换表
	public void InitItemExchangeItemRefTable()
	{
		++pendings;
		
		itemExchangeItemRefTable.Clear();
		AssetMng.instance.LoadAsset<ItemExchangeItemRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "ItemExchange" + extension, (ItemExchangeItemRefTable x, EResult y) => {
			--pendings;
			if (y == EResult.Sucess) {
				for(int i=0;i<x.infoList.Count;i++) {
					itemExchangeItemRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}
	/// <summary>
	/// Collects every row whose row field equals the argument, in enumeration order. The result is
	/// always a new list, empty when nothing matches, never null.
	/// </summary>
	public List<ItemExchangeItemRef> GetItemExchangeItemRefTable(int _id)
	{
		List<ItemExchangeItemRef> reflist = new List<ItemExchangeItemRef>();
		foreach(ItemExchangeItemRef node in itemExchangeItemRefTable.Values)
		{
			if(node.row == _id)
			{
				reflist.Add(node);
			}
		}
		return reflist;
	}
	
	public int GetItemExchangeItemRefTypeCount()
	{
		// Reads the entry whose key equals the table's count (for 20 rows, key 20) and returns
		// that entry's row value.
		var curItemExchangeItemRef = (ItemExchangeItemRef)itemExchangeItemRefTable[itemExchangeItemRefTable.Count];
		return curItemExchangeItemRef.row;
	}
	
	//随从挑战表
	public void InitItemEntourageChallengeRefTable() 
	{
		++pendings;
		
		entourageChallengeRefTable.Clear();
		AssetMng.instance.LoadAsset<EntourageChallengeRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "challengeConfig" + extension, (EntourageChallengeRefTable x, EResult y) => {
			--pendings;
			if (y == EResult.Sucess) {
				for(int i=0;i<x.infoList.Count;i++) {
					entourageChallengeRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}
	public FDictionary GetEntourageChallengeTable()
	{
		return entourageChallengeRefTable;
	}
	/// <summary>
	/// Filters rows by their display field and returns them in a new list, which is empty when no
	/// row has that display value.
	/// </summary>
	public List<EntourageChallengeRef>  GetSpecifyTypeList(int _type)
	{
		List<EntourageChallengeRef> reflist = new List<EntourageChallengeRef>();
		foreach(EntourageChallengeRef node in entourageChallengeRefTable.Values)
		{
			if(node.display == _type)
			{
				reflist.Add(node);
			}
		}
		return reflist;
	}
	public EntourageChallengeRef GetSingleEntourageChallengeData(int _chapter, int _difficulty, int _checkpoint)
	{
		EntourageChallengeRef tempref = null;
		// Each table entry carries a relationFront list, and the entry is chosen when any element
		// of that list has the given chapter, difficulty and checkpoint.
		foreach (EntourageChallengeRef entourageChallengeRef in entourageChallengeRefTable.Values) 
		{
			for(int j = 0; j < entourageChallengeRef.relationFront.Count; ++j)
			{
				if(entourageChallengeRef.relationFront[j].chapter == _chapter  
				   && entourageChallengeRef.relationFront[j].difficulty == _difficulty
				   && entourageChallengeRef.relationFront[j].checkpoint == _checkpoint)
				{
					tempref = entourageChallengeRef;
					// This break leaves only the inner loop over relationFront, so the outer loop
					// keeps going. A later entry that also matches replaces tempref, and the
					// result is the last matching entry in enumeration order, or null.
					break;
				}
			}
		}
		return tempref;
	}
	//随从远征表
	public void InitEntourageExpeditionRefTable() 
	{
		++pendings;
		
		entourageExpeditionRefTable.Clear();
		AssetMng.instance.LoadAsset<EntourageExpeditionRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "expeditionConfig" + extension, (EntourageExpeditionRefTable x, EResult y) => {
			--pendings;
			if (y == EResult.Sucess) {
				for(int i=0;i<x.infoList.Count;i++) {
					entourageExpeditionRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}
	//金属挖矿表
	public void InitBasicsMiningTable() 
	{
		++pendings;
		
		BasicsMiningTable.Clear();
		AssetMng.instance.LoadAsset<BasicsMiningrRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "basicsMining" + extension, (BasicsMiningrRefTable x, EResult y) => {
			--pendings;
			if (y == EResult.Sucess) {
				for(int i=0;i<x.infoList.Count;i++) {
					BasicsMiningTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}
	public BasicsMiningrRef GetBasicMiningRefById (int _id)
	{
		// Returns null for an unknown id instead of indexing the table.
		if (!BasicsMiningTable.ContainsKey(_id)) return null;
		return (BasicsMiningrRef)BasicsMiningTable[_id];
	}
	
	//金属挖矿奖励表
	public void InitRewardMiningTable() 
	{
		++pendings;
		
		RewardMiningTable.Clear();
		AssetMng.instance.LoadAsset<RewardMiningRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "rewardMining" + extension, (RewardMiningRefTable x, EResult y) => {
			--pendings;
			if (y == EResult.Sucess) {
				for(int i=0;i<x.infoList.Count;i++) {
					RewardMiningTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}
	/// <summary>
	/// Returns the whole mining reward dictionary. GetRewardMiningRefById covers single lookups.
	/// </summary>
	public FDictionary GetRewardMiningRefTable()
	{
		return RewardMiningTable;
	}
	public RewardMiningRef GetRewardMiningRefById (int _id)
	{
		if (!RewardMiningTable.ContainsKey(_id)) return null;
		return (RewardMiningRef)RewardMiningTable[_id];
	}
	
	//玩家头像表
	public void InitPlayerHeadIconRefTable()
	{
		++pendings;
		
		playerHeadIconRefTable.Clear();
		AssetMng.instance.LoadAsset<PlayerHeadIconRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "headPortrait" + extension, (PlayerHeadIconRefTable x, EResult y) => {
			--pendings;
			if (y == EResult.Sucess) {
				for(int i=0;i<x.infoList.Count;i++) {
					playerHeadIconRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}
	
	public PlayerHeadIconRef GetPlayerHeadIconRef(int _id)
	{
		// A missing id logs an error naming the id and returns null. Callers must still handle the
		// null.
		if(!playerHeadIconRefTable.ContainsKey(_id)) 
		{
			Debug.LogError("playerHeadIconRefTable 中找不到索引为"+_id+"的配置!");
			return null;
		}
		return (PlayerHeadIconRef)playerHeadIconRefTable[_id];
	}
	/// <summary>
	/// 获取当前职业可用的头像表.
	/// </summary>
	/// <returns>The player head icon ref table.</returns>
	public List<PlayerHeadIconRef> GetPlayerHeadIconRefTable()
	{
		// Reads the main player's profession from GameCenter, so mainPlayerMng and its
		// MainPlayerInfo must already be set when this runs.
		int proof = GameCenter.mainPlayerMng.MainPlayerInfo.Prof;
		List<PlayerHeadIconRef> tempref = new List<PlayerHeadIconRef>();
		foreach(PlayerHeadIconRef node in playerHeadIconRefTable.Values)
		{
			// An occupation of 0 marks an icon open to every profession. Any other value must
			// equal the player's profession.
			if(node.occupation == 0 || proof == node.occupation )// 职业判断
			{
				tempref.Add(node);
			}
		}
		return tempref;
	}

	/// <summary>
	/// Comparison for sorting head icons. The icon currently in use comes first, then owned icons,
	/// then the rest, and within each group the lower sort value comes first. For example, the
	/// current icon with sort 9 precedes an owned icon with sort 1, which precedes an unowned icon
	/// with sort 0.
	/// </summary>
	public static int SortPlayerHeadIconRefInfo(PlayerHeadIconRef Info1, PlayerHeadIconRef Info2)
	{
		// Each rank is 0 for the icon in use and 1 otherwise, so a lower rank sorts earlier.
		int Info1OwnedCurState = Info1.id == GameCenter.mainPlayerMng.curUseHeadIconId ? 0 : 1;
		int Info2OwnedCurState = Info2.id == GameCenter.mainPlayerMng.curUseHeadIconId ? 0 : 1;
		
		if (Info1OwnedCurState < Info2OwnedCurState)
		{
			return -1;
		}
		else if (Info1OwnedCurState > Info2OwnedCurState)
		{
			return 1;
		}
		else
		{
			// Ownership is only consulted when both icons share the same in-use rank. It uses the
			// same 0 for owned and 1 for not-owned scheme.
			int curShow1OwnedState = GameCenter.mainPlayerMng.IsOwnThisHead(Info1.id) ? 0 : 1;
			int curShow2OwnedState = GameCenter.mainPlayerMng.IsOwnThisHead(Info2.id) ? 0 : 1;
			
			if (curShow1OwnedState < curShow2OwnedState)
			{
				return -1;
			}
			else if (curShow1OwnedState > curShow2OwnedState)
			{
				return 1;
			}
			else
			{
				// Equal sort values return 0, leaving the two icons' relative order to the sort
				// algorithm.
				return Info1.sort > Info2.sort ? 1 : (Info1.sort < Info2.sort ? -1 : 0);
			}
		}
	}

	/// <summary>
	/// 头像套装表
	/// </summary>
	public void InitHeadSuitTable()
	{
		++pendings;
		
		HeadSuitTable.Clear();
		AssetMng.instance.LoadAsset<HeadSuitRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "headSuit" + extension, (HeadSuitRefTable x, EResult y) => {
			--pendings;
			if (y == EResult.Sucess) {
				for(int i=0;i<x.infoList.Count;i++) {
					HeadSuitTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}
	public HeadSuitRef GetHeadSuitRef(int _id,int _lev)
	{
		// Linear scan that returns the first row whose suitid and lv both match, or null when none
		// does.
		foreach(object obj in HeadSuitTable.Values)
		{
			HeadSuitRef node = obj as HeadSuitRef;
			if(node.suitid==_id && node.lv==_lev)
			{
				return node;
			}
		}
		return null;
	}

	/// <summary>
	/// 头像升级表
	/// </summary>
	public void InitHeadLvTable()
	{
		++pendings;
		
		HeadLvTable.Clear();
		AssetMng.instance.LoadAsset<HeadLvRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "headLv" + extension, (HeadLvRefTable x, EResult y) => {
			--pendings;
			if (y == EResult.Sucess) {
				for(int i=0;i<x.infoList.Count;i++) {
					HeadLvTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}
	public HeadLvRef GetHeadLvRef(int _id,int _lev)
	{
		// Same scan as GetHeadSuitRef, matching headid and lv.
		foreach(object obj in HeadLvTable.Values)
		{
			HeadLvRef node = obj as HeadLvRef;
			if(node.headid==_id && node.lv==_lev)
			{
				return node;
			}
		}
		return null;
	}

	/// <summary>
	/// 抢boss相关表配置.
	/// </summary>
	public void InitSnatchBossRefTable()
	{
		++pendings;
		
		SnatchBossTable.Clear();
		AssetMng.instance.LoadAsset<SnatchBossRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "snatchBossConfig" + extension, (SnatchBossRefTable x, EResult y) => {
			--pendings;
			if (y == EResult.Sucess) {
				for(int i=0;i<x.infoList.Count;i++) {
					SnatchBossTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}
	/// <summary>
	/// Copies every boss row into a new list in the table's enumeration order. The list is empty
	/// before the table is loaded.
	/// </summary>
	public List<SnatchBossRef> GetSnatchBossList()
	{
		List<SnatchBossRef> reflist = new List<SnatchBossRef>();
		foreach(SnatchBossRef node in SnatchBossTable.Values)
		{
			reflist.Add(node);
		}
		return reflist;
	}
	public SnatchBossRef GetSnatchBossRef (int _id)
	{
		if (!SnatchBossTable.ContainsKey(_id)) return null;
		return (SnatchBossRef)SnatchBossTable[_id];
	}

	/// <summary>
	/// 战争竞猜表配置
	/// </summary>
	public void InitGuildWarGambleRefTable()
	{
		++pendings;
		
		GuildGambleRefTable.Clear();
		AssetMng.instance.LoadAsset<GuildWarGambleRefTable>(AssetMng.GetPathWithoutExtension("Config/", 
		                                                                                     AssetPathType.PersistentDataPath) + "gamble" + extension, 
		                                                                                     (GuildWarGambleRefTable x, EResult y) => {
			--pendings;
			if (y == EResult.Sucess) {
				for(int i=0;i<x.infoList.Count;i++) {
					GuildGambleRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}
	
	public GuildWarGambleRef GetWarGambleCfg(int _id) 
	{
		if (!GuildGambleRefTable.ContainsKey(_id)) return null;
		// The as cast yields null when the stored value is not a GuildWarGambleRef, in addition to
		// the null returned for unknown ids.
		return GuildGambleRefTable[_id] as GuildWarGambleRef;
	}

	/// <summary>
	/// 战争淘汰赛奖励
	/// </summary>
	public void InitGuildWarRewardRefTable()
	{
		++pendings;
		
		GuildRewardRefTable.Clear();
		AssetMng.instance.LoadAsset<GuildWarRewardRefTable>(AssetMng.GetPathWithoutExtension("Config/", 
		                                                                                     AssetPathType.PersistentDataPath) + "knockout_awards" + extension, 
		                                                                                     (GuildWarRewardRefTable x, EResult y) => {
			--pendings;
			if (y == EResult.Sucess) {
				for(int i=0;i<x.infoList.Count;i++) {
					GuildRewardRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}
	/// <summary>
	/// 战争鼓舞配置
	/// </summary>
	public void InitGuildWarInispireRefTable()
	{
		++pendings;
		
		GuildInspireRefTable.Clear();
		AssetMng.instance.LoadAsset<GuildWarInspireRefTable>(AssetMng.GetPathWithoutExtension("Config/", 
		                                                                                     AssetPathType.PersistentDataPath) + "inspire" + extension, 
		                                                                                     (GuildWarInspireRefTable x, EResult y) => {
			--pendings;
			if (y == EResult.Sucess) {
				for(int i=0;i<x.infoList.Count;i++) {
					GuildInspireRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}
	/// <summary>
	/// 防守战策略配置
	/// </summary>
	public void InitGuildWarStrategyRefTable()
	{
		++pendings;
		
		GuildStrategyRefTable.Clear();
		AssetMng.instance.LoadAsset<GuildWarStrategyRefTable>(AssetMng.GetPathWithoutExtension("Config/", 
		                                                                                     AssetPathType.PersistentDataPath) + "strategy" + extension, 
		                                                                                     (GuildWarStrategyRefTable x, EResult y) => {
			--pendings;
			if (y == EResult.Sucess) {
				for(int i=0;i<x.infoList.Count;i++) {
					GuildStrategyRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}

	public GuildWarStrategyRef GetGuildStrategyRef(int _id)
	{
		if (!GuildStrategyRefTable.ContainsKey(_id)) 
			return null;
		// Returns null for unknown ids. GetGuildStrategyName, GetGuildStrategyBuffDesc and
		// StrategyIsRestrain all go through this lookup.
		return GuildStrategyRefTable[_id] as GuildWarStrategyRef;
	}
	
	public string GetGuildStrategyName(int _id)
	{
		// Returns the strategyDes text, or null when the id has no strategy row.
		GuildWarStrategyRef strategy_ref = GetGuildStrategyRef(_id);
		if (strategy_ref == null) 
			return null;
		return strategy_ref.strategyDes;
	}
	
	public string GetGuildStrategyBuffDesc(int _id)
	{
		// Returns the buffDes text, or null when the id has no strategy row.
		GuildWarStrategyRef strategy_ref = GetGuildStrategyRef(_id);
		if (strategy_ref == null) 
			return null;
		
		return strategy_ref.buffDes;
	}

	/// <summary>
	///策略针对关系0无影响，1，id1可以克制id2,2，id2可以克制id1
	/// </summary>
	/// <returns>The is restrain.</returns>
	/// <param name="id1">Strategy Id.</param>
	/// <param name="id2">Strategy Id.</param>
	public int StrategyIsRestrain(int id1, int id2)
	{
		GuildWarStrategyRef strategy1 = GetGuildStrategyRef(id1);
		GuildWarStrategyRef strategy2 = GetGuildStrategyRef(id2);
		
		if (strategy1 != null && strategy2 != null)
		{
			// This test runs first, so when each strategy restrains the other the result is 1. For
			// example, if strategy1.restrain is 3 and strategy2.strategyType is 3, the result is 1
			// whatever strategy2.restrain holds.
			if (strategy1.restrain == strategy2.strategyType)
			{
				return  1;
			}
			else if (strategy1.strategyType == strategy2.restrain)
			{
				// Reached only when strategy1 does not restrain strategy2. It returns 2 when
				// strategy2's restrain value equals strategy1's type.
				return 2;
			}
			else
			{
				return 0;
			}
		}

		// An unknown id on either side gives 0, the same value as no restraint between the two.
		return 0;
	}
}
