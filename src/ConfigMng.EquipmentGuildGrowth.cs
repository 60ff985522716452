/*
 * Loads a set of equipment, companion, guild, teleport-point and growth configuration tables from
 * the persistent-data Config folder, and answers lookups against them. Each Init method increments
 * pendings, clears its tables and starts an asynchronous AssetMng.LoadAsset call; the callback
 * decrements pendings whatever the result and, only on success, copies each row into one or more
 * keyed tables, so a failed load leaves them empty. The getters read these tables after the
 * callbacks have run: most return null on a missing key, and some also log an error. The three
 * extra-attribute sections keep a level-keyed table beside an id-keyed one, and bubble-sort the
 * level-keyed rows to find the next tier above a current value.
 */
using UnityEngine;
using System;
using LitJson;
using System.Collections.Generic;

public partial class ConfigMng
{
    /// <summary>
    /// Exposes the live level-keyed dictionary that InitgrowConfigDic fills while the guildconfig
    /// table loads, so callers see later reloads and any changes they make are shared.
    /// </summary>
    public Dictionary<int, GrowthConfigRef> GrowConfigDic
    {
        get { return growConfigDic; }
    }

    /// <summary>
    /// Builds two indexes from one file: the row-id table, where a repeated id keeps the last row,
    /// and the equipmentId table that GetEquipmentUseExchangeRef reads.
    /// </summary>
    public void InitEquipmentExchangeRefTable()
    {
        // Raised before the load starts and lowered in the callback, so pendings counts loads
        // whose callbacks have not yet run.
        ++pendings;
        equipmentExchangeRefTable.Clear();
        resequipmentExchangeRefTable.Clear();
        // The path is the persistent-data Config folder plus the table name plus the shared
        // extension field; the same pattern is used by every loader below.
        AssetMng.instance.LoadAsset<EquipmentUseExchangeRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "EquipmentExchange" + extension, delegate(EquipmentUseExchangeRefTable x, EResult y)
        {
            // Decremented before the result check so that a failed load still releases its count;
            // the tables stay empty after the Clear calls above.
            --pendings;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    equipmentExchangeRefTable[x.infoList[i].id] = x.infoList[i];
                    // The ContainsKey guard makes the first row for an equipmentId win, unlike the
                    // id table above where a later row overwrites an earlier one.
                    if (!resequipmentExchangeRefTable.ContainsKey(x.infoList[i].equipmentId))
                    {
                        resequipmentExchangeRefTable[x.infoList[i].equipmentId] = x.infoList[i];
                    }
                }
            }
        });
    }
    /// <summary>
    /// Keyed by equipmentId, not by row id; returns null without logging when no row references
    /// that equipment.
    /// </summary>
    public EquipmentUseExchangeRef GetEquipmentUseExchangeRef(int _id)
    {
        if (!resequipmentExchangeRefTable.ContainsKey(_id))
        {
            return null;
        }
        return resequipmentExchangeRefTable[_id] as EquipmentUseExchangeRef;
    }

    /// <summary>
    /// 刷新装备制作表
    /// </summary>
    public void InitEquipmentMakeRefTable()
    {
        // Rows are keyed by id; a repeated id keeps the last row loaded.
        ++pendings;
        equipmentMakeRefTable.Clear();
        AssetMng.instance.LoadAsset<EquipmentMakeTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "equipMake_price" + extension, delegate(EquipmentMakeTable x, EResult y)
        {
            --pendings;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    equipmentMakeRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// Picks the price row for a play type and a make count, using the highest configured count as
    /// the price for every larger count.
    /// </summary>
    public EquipmentMakePrice GetEquipmentMakePrice(int _type, int _num)
    {
        EquipmentMakePrice _resultEquinmentMakePrice = null;
        int _tempTimes = 0;
        List<EquipmentMakePrice> _list = new List<EquipmentMakePrice>();
        // Collects all rows of the requested playType and tracks their largest times value,
        // starting from 0.
        foreach (EquipmentMakePrice ref1 in equipmentMakeRefTable.Values)
        {
            if (ref1.playType == _type)
            {
                if (ref1.times > _tempTimes)
                {
                    _tempTimes = ref1.times;
                }
                _list.Add(ref1);
            }
        }
        // Example: rows with times 1, 2 and 3 for the type. _num 5 is above the maximum 3 and
        // returns the times-3 row; _num 2 returns the times-2 row; _num 0 returns null unless some
        // row has times 0. If no row has the type, the maximum stays 0 and a positive _num finds
        // nothing, so the result is null.
        if (_num > _tempTimes)
        {
            for (int i = 0, length = _list.Count; i < length; ++i)
            {
                // If several rows share the top times value, the last one in enumeration order is
                // kept.
                if (_list[i].times == _tempTimes)
                {
                    _resultEquinmentMakePrice = _list[i];
                }
            }
        }
        else
        {
            for (int i = 0, length = _list.Count; i < length; ++i)
            {
                // An exact match is needed below the cap, so a gap in the configured counts
                // returns null.
                if (_list[i].times == _num)
                {
                    _resultEquinmentMakePrice = _list[i];
                }
            }
        }
        return _resultEquinmentMakePrice;
    }

    #region equipImpReward
    /// <summary>
    /// 刷新装备宝箱表
    /// </summary>
    public void InitEquipImpRewardRefTable()
    {
        ++pendings;
        equipImpRewardRefTable.Clear();
        // Rows are keyed by id; GetEquipImpRewardRef logs an error and returns null for an unknown
        // id.
        AssetMng.instance.LoadAsset<EquipImpRewardRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "equipImpReward" + extension, delegate(EquipImpRewardRefTable x, EResult y) 
        {
            --pendings;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    equipImpRewardRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        } );
    }

    public EquipImpRewardRef GetEquipImpRewardRef(int _id)
    {
        if (!equipImpRewardRefTable.ContainsKey(_id))
        {
            UnityEngine.Debug.LogError("equipImpRewardRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return equipImpRewardRefTable[_id] as EquipImpRewardRef;
    }

    /// <summary>
    /// Returns the live table itself, so callers that change it change the shared data.
    /// </summary>
    public FDictionary GetEquipImpRewardRefTable()
    {
        return equipImpRewardRefTable;
    }
    #endregion

    #region EquipmentStrengthenExtraAttr
    /// <summary>
    /// 刷新装备加强表
    /// </summary>
    public void InitEquipmentStrengthExtraAttrRefTable()
    {
        ++pendings;
        equipmentStrengthExtraAttrRefTable.Clear();
        equipmentStrengthExtraAttrRefTable1.Clear();
        // Each row is indexed twice: by lev for the tier search and the length property, and by id
        // for GetEquipmentStrengthExtraAttrRef.
        AssetMng.instance.LoadAsset<EquipmentStrengthExtraAttrRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "Strengthen" + extension, delegate(EquipmentStrengthExtraAttrRefTable x, EResult y)
        {
            --pendings;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Rows sharing a lev overwrite each other here, so the level table can hold
                    // fewer entries than the file has rows.
                    equipmentStrengthExtraAttrRefTable[x.infoList[i].lev] = x.infoList[i];
                    equipmentStrengthExtraAttrRefTable1[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// Counts distinct lev keys, not rows in the file.
    /// </summary>
    public int GetEquipmentStrengthExtraAttrRefTableLenth
    {
        get { return equipmentStrengthExtraAttrRefTable.Count; }
    }

    /// <summary>
    /// Reads the id-keyed table; returns null when the id is absent.
    /// </summary>
    public EquipmentStrengthExtraAttrRef GetEquipmentStrengthExtraAttrRef(int _id)
    {
        if (equipmentStrengthExtraAttrRefTable1.ContainsKey(_id))
        {
            EquipmentStrengthExtraAttrRef _refres = equipmentStrengthExtraAttrRefTable1[_id] as EquipmentStrengthExtraAttrRef;
            return _refres;
        }
        return null;
    }

    /// <summary>
    /// Returns the next strength tier above the current one, or null once the highest tier has been
    /// reached.
    /// </summary>
    public EquipmentStrengthExtraAttrRef GetStrengthExtraAttrRef()
    {
        // With at least ten equipped items (wing items included in the count), the level used is
        // that of the first entry in the sorted list, which is the lowest LV among non-wing items;
        // with fewer items it is 0. The list is built twice when the count passes.
        int _lev = GeEquipmentList().Count >= 10 ? GeEquipmentList()[0].LV : 0;
        EquipmentStrengthExtraAttrRef[] _list = GeEquipmentStrengthExtraAttrRefList();
        // Example: lowest non-wing LV 5 and tiers with lev 3, 6 and 9. Tier 3 is skipped, tier 6
        // is the first lev above 5 and is returned. At LV 9 or more no tier qualifies and the
        // result is null.
        for (int i = 0, length = _list.Length; i < length; ++i)
        {
            if (_list[i].lev > _lev)
            {
                return _list[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Builds a fresh list from the equipped items and bubble-sorts it ascending by LV. Wing-slot
    /// items are moved to the end and take no part in the level order. The inventory dictionary
    /// itself is not reordered.
    /// </summary>
    protected List<EquipmentInfo> GeEquipmentList()
    {
        EquipmentInfo _temp = null;
        List<EquipmentInfo> _list = new List<EquipmentInfo>(GameCenter.inventoryMng.EquipDictionary.Values);
        // An empty inventory makes length -1, so both loops are skipped and an empty list is
        // returned.
        for (int i = 0, length = _list.Count - 1; i < length; ++i)
        {
            for (int j = 0; j < length - i; ++j)
            {
                // Swaps when a wing item sits left of a non-wing item, or when two non-wing items
                // are out of LV order. Two wing items are never swapped with each other, and equal
                // levels keep their relative order.
                if ((_list[j].Slot == EquipSlot.wing && _list[j + 1].Slot != EquipSlot.wing) || (_list[j].LV > _list[j + 1].LV && _list[j].Slot != EquipSlot.wing && _list[j + 1].Slot != EquipSlot.wing))
                {
                    _temp = _list[j];
                    _list[j] = _list[j + 1];
                    _list[j + 1] = _temp;
                }
            }
        }
        return _list;
    }

    /// <summary>
    /// Copies the level-keyed rows into a new array and bubble-sorts it ascending by lev; the keys
    /// are unique, so there are no ties, and the table itself is not reordered.
    /// </summary>
    protected EquipmentStrengthExtraAttrRef[] GeEquipmentStrengthExtraAttrRefList()
    {
        EquipmentStrengthExtraAttrRef _temp = null;
        EquipmentStrengthExtraAttrRef[] _array = new EquipmentStrengthExtraAttrRef[equipmentStrengthExtraAttrRefTable.Count];
        equipmentStrengthExtraAttrRefTable.Values.CopyTo(_array, 0);
        // A table with zero or one row skips the loops and is returned as it is.
        for (int i = 0, length = _array.Length - 1; i < length; ++i)
        {
            for (int j = 0; j < length - i; ++j)
            {
                if (_array[j].lev > _array[j + 1].lev)
                {
                    _temp = _array[j];
                    _array[j] = _array[j + 1];
                    _array[j + 1] = _temp;
                }
            }
        }
        return _array;
    }
    #endregion

    #region EquipmentStarUpExtraAttr
    /// <summary>
    /// 刷新装备加强表
    /// </summary>
    public void InitEquipmentStarUpExtraAttrRefTable()
    {
        ++pendings;
        equipmentStarUpExtraAttrRefTable.Clear();
        equipmentStarUpExtraAttrRefTable1.Clear();
        // Same dual indexing as the strength table: lev for the tier search and length, id for
        // direct lookup.
        AssetMng.instance.LoadAsset<EquipmentStarUpExtraAttrRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "starStrengthen" + extension, delegate(EquipmentStarUpExtraAttrRefTable x, EResult y)
        {
            --pendings;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // A repeated lev keeps the last row in this table, while the id table keeps
                    // its own last row per id.
                    equipmentStarUpExtraAttrRefTable[x.infoList[i].lev] = x.infoList[i];
                    equipmentStarUpExtraAttrRefTable1[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    public int GetEquipmentStarUpExtraAttrRefTableLenth
    {
        get { return equipmentStarUpExtraAttrRefTable.Count; }
    }

    /// <summary>
    /// Reads the id-keyed star table; returns null when the id is absent.
    /// </summary>
    public EquipmentStarUpExtraAttrRef GetEquipmentStarUpExtraAttrRef(int _id)
    {
        if (equipmentStarUpExtraAttrRefTable1.ContainsKey(_id))
        {
            EquipmentStarUpExtraAttrRef _refres = equipmentStarUpExtraAttrRefTable1[_id] as EquipmentStarUpExtraAttrRef;
            return _refres;
        }
        return null;
    }

    /// <summary>
    /// Returns the next star tier above the current star value, or null when none is higher.
    /// </summary>
    public EquipmentStarUpExtraAttrRef GetEquipmentStarUpExtra()
    {
        // The ten-item gate counts items from the level-sorted list, but the star value comes from
        // the star-sorted list: it is the lowest Star among non-wing items, or 0 when fewer than
        // ten items are equipped.
        int _starnum = GeEquipmentList().Count >= 10 ? SortEquipmentListByStar()[0].Star : 0;
        EquipmentStarUpExtraAttrRef[] _list = GeEquipmentStarUpExtraAttrRefList();
        // Compares each tier's lev field against the star value. Example: lowest star 2 and tiers
        // with lev 1, 3 and 5 returns the lev-3 tier.
        for (int i = 0, length = _list.Length; i < length; ++i)
        {
            if (_list[i].lev > _starnum)
            {
                return _list[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Bubble-sorts a copy of the equipped items ascending by Star. Wing-slot items are moved to
    /// the end and take no part in the star order. The source dictionary is untouched.
    /// </summary>
    protected List<EquipmentInfo> SortEquipmentListByStar()
    {
        EquipmentInfo _temp = null;
        List<EquipmentInfo> _list = new List<EquipmentInfo>(GameCenter.inventoryMng.EquipDictionary.Values);
        for (int i = 0, length = _list.Count - 1; i < length; ++i)
        {
            for (int j = 0; j < length - i; ++j)
            {
                // Uses the same ordering rule as GeEquipmentList, with Star in place of LV: wing
                // items drift right, and other items are ordered ascending by Star.
                if ((_list[j].Slot == EquipSlot.wing && _list[j + 1].Slot != EquipSlot.wing) || (_list[j].Star > _list[j + 1].Star && _list[j].Slot != EquipSlot.wing && _list[j + 1].Slot != EquipSlot.wing))
                {
                    _temp = _list[j];
                    _list[j] = _list[j + 1];
                    _list[j + 1] = _temp;
                }
            }
        }
        return _list;
    }

    /// <summary>
    /// Builds a fresh ascending-by-lev array from the level-keyed star table; the loops do nothing
    /// when there are fewer than two rows.
    /// </summary>
    protected EquipmentStarUpExtraAttrRef[] GeEquipmentStarUpExtraAttrRefList()
    {
        EquipmentStarUpExtraAttrRef _temp = null;
        EquipmentStarUpExtraAttrRef[] _array = new EquipmentStarUpExtraAttrRef[equipmentStarUpExtraAttrRefTable.Count];
        equipmentStarUpExtraAttrRefTable.Values.CopyTo(_array, 0);
        for (int i = 0, length = _array.Length - 1; i < length; ++i)
        {
            for (int j = 0; j < length - i; ++j)
            {
                if (_array[j].lev > _array[j + 1].lev)
                {
                    _temp = _array[j];
                    _array[j] = _array[j + 1];
                    _array[j + 1] = _temp;
                }
            }
        }
        return _array;
    }
    #endregion

    #region EquipmentDaimondUpExtraAttr
    public void InitEquipmentDaimondUpExtraAttrRefTable()
    {
        ++pendings;
        equipmentDaimondUpExtraAttrRefTable.Clear();
        equipmentDaimondUpExtraAttrRefTable1.Clear();
        // Same dual indexing as the strength and star tables, loaded from diamondStrengthen.
        AssetMng.instance.LoadAsset<EquipmentDaimondUpExtraAttrRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "diamondStrengthen" + extension, delegate(EquipmentDaimondUpExtraAttrRefTable x, EResult y)
        {
            --pendings;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // A repeated lev keeps the last row loaded for that lev.
                    equipmentDaimondUpExtraAttrRefTable[x.infoList[i].lev] = x.infoList[i];
                    equipmentDaimondUpExtraAttrRefTable1[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    public int GetEquipmentDaimondUpExtraAttrRefTableLenth
    {
        get { return equipmentDaimondUpExtraAttrRefTable.Count; }
    }

    /// <summary>
    /// Reads the id-keyed diamond table; returns null when the id is absent.
    /// </summary>
    public EquipmentDaimondUpExtraAttrRef GetEquipmentDaimondUpExtraAttrRef(int _id)
    {
        if (equipmentDaimondUpExtraAttrRefTable1.ContainsKey(_id))
        {
            EquipmentDaimondUpExtraAttrRef _refres = equipmentDaimondUpExtraAttrRefTable1[_id] as EquipmentDaimondUpExtraAttrRef;
            return _refres;
        }
        return null;
    }

    /// <summary>
    /// Unlike the strength and star searches, the current value is supplied by the caller. Example:
    /// _allLev 12 and tiers with lev 10, 20 and 30 returns the lev-20 tier; _allLev 30 or more
    /// returns null.
    /// </summary>
    public EquipmentDaimondUpExtraAttrRef GetEquipmentDiamondUpExtra(int _allLev)
    {
        EquipmentDaimondUpExtraAttrRef[] _list = GeEquipmentDaimondUpExtraAttrRefList();
        for (int i = 0, length = _list.Length; i < length; ++i)
        {
            if (_list[i].lev > _allLev)
            {
                return _list[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Copies the level-keyed diamond rows and sorts them ascending by lev, so the search above
    /// meets the lowest qualifying tier first.
    /// </summary>
    protected EquipmentDaimondUpExtraAttrRef[] GeEquipmentDaimondUpExtraAttrRefList()
    {
        EquipmentDaimondUpExtraAttrRef _temp = null;
        EquipmentDaimondUpExtraAttrRef[] _array = new EquipmentDaimondUpExtraAttrRef[equipmentDaimondUpExtraAttrRefTable.Count];
        equipmentDaimondUpExtraAttrRefTable.Values.CopyTo(_array, 0);
        for (int i = 0, length = _array.Length - 1; i < length; ++i)
        {
            for (int j = 0; j < length - i; ++j)
            {
                if (_array[j].lev > _array[j + 1].lev)
                {
                    _temp = _array[j];
                    _array[j] = _array[j + 1];
                    _array[j + 1] = _temp;
                }
            }
        }
        return _array;
    }
    #endregion

    #region EntourageExchange
    /// <summary>
    /// 初始化兑换表
    /// </summary>
    public void InitEntourageExchangeRefTable()
    {
        ++pendings;
        entourageExchangeRefTable.Clear();
        // Rows are keyed by sort_Id, so a repeated sort_Id keeps only the last row.
        AssetMng.instance.LoadAsset<EntourageExchangeRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "exchange" + extension, delegate(EntourageExchangeRefTable x, EResult y)
        {
            --pendings;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    entourageExchangeRefTable[x.infoList[i].sort_Id] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// Scans every row for one whose quality equals _id and whose sort equals _sort; the first
    /// match in enumeration order is returned, and null if there is none.
    /// </summary>
    public EntourageExchangeRef GetEntourageExchangeRef(int _id,int _sort)
    {
        EntourageExchangeRef _resultExchangeRef = null;
        foreach (EntourageExchangeRef entourageExchangeRef in entourageExchangeRefTable.Values)
        {
            if (entourageExchangeRef.quality == _id && entourageExchangeRef.sort == _sort)
            {
                _resultExchangeRef = entourageExchangeRef;
                break;
            }
        }
        return _resultExchangeRef;
    }
    #endregion

    #region FlyPoint
    /// <summary>
    /// 刷新传送点表
    /// </summary>
    public void InitFlyPointRefTable()
    {
        ++pendings;
        flyPointRefTable.Clear();
        sceneFlyPointRefTable.Clear();
        // Fills the id table first, then groups the rows by scene into lists.
        AssetMng.instance.LoadAsset<FlyPointRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "FlyPointConfig" + extension, delegate(FlyPointRefTable x, EResult y) 
        {
            --pendings;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    flyPointRefTable[x.infoList[i].id] = x.infoList[i];
                }

                // Grouping walks the id table rather than the file rows, so a point listed twice
                // under the same id appears only once in its scene list.
                foreach (FlyPointRef item in flyPointRefTable.Values)
                {
                    List<FlyPointRef> _listref = null;
                    if (!sceneFlyPointRefTable.ContainsKey(item.scene))
                    {
                        _listref = new List<FlyPointRef>();
                        // A new scene gets an empty list stored under its key; the lookup on the
                        // next line then returns that list so the item can be added.
                        sceneFlyPointRefTable[item.scene] = new List<FlyPointRef>();
                    }
                    _listref =  sceneFlyPointRefTable[item.scene] as List<FlyPointRef>;
                    _listref.Add(item);
                }
            }
        });
    }

    /// <summary>
    /// Logs an error and returns null for an unknown id.
    /// </summary>
    public FlyPointRef GetFlyPointRef(int _id)
    {
        if (!flyPointRefTable.ContainsKey(_id))
        {
            UnityEngine.Debug.LogError("flyPointRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }

        return flyPointRefTable[_id] as FlyPointRef;
    }

    /// <summary>
    /// Returns the stored list itself, so adding to it changes the index; a scene with no points
    /// gets a new empty list.
    /// </summary>
    public List<FlyPointRef> GetFlyPointRefByScene(int _sceneID)
    {
        if (sceneFlyPointRefTable.ContainsKey(_sceneID))
        {
            return sceneFlyPointRefTable[_sceneID] as List<FlyPointRef>;
        }
        return new List<FlyPointRef>();
    }
    #endregion

    #region fetters
    /// <summary>
    /// 刷新缘分
    /// </summary>
    public void InitFettersRefTable()
    {
        ++pendings;
        fettersRefTable.Clear();
        // Rows are keyed by id; a repeated id keeps the last row.
        AssetMng.instance.LoadAsset<FiliationRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "filiation" + extension, delegate(FiliationRefTable x, EResult y)
        {
            --pendings;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    fettersRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }
   
    /// <summary>
    /// Scans all filiation rows and gathers those whose entourageId equals _id, in enumeration
    /// order; the result is a new list and is empty when nothing matches.
    /// </summary>
    public List<FiliationRef> GetFiliationListRef(int _id)
    {
        List<FiliationRef> _reflist = new List<FiliationRef>();
        foreach (var item in fettersRefTable.Keys)
        {
            FiliationRef _filref = fettersRefTable[item] as FiliationRef;
            if (_filref.entourageId == _id)
            {
                _reflist.Add(_filref);
            }
        }
        return _reflist;
    }

    /// <summary>
    /// 通过缘分id 拿到缘分配置表
    /// </summary>
    /// <param name="_fetterID"></param>
    /// <returns></returns>
    public FiliationRef GetFiliationRef(int _fetterID)
    {
        if (fettersRefTable.ContainsKey(_fetterID))
        {
            return fettersRefTable[_fetterID] as FiliationRef;
        }
        return null;
    }

    /// <summary>
    /// 刷新缘分
    /// </summary>
    public void InitFettersLvRefTable()
    {
        ++pendings;
        fettersLvRefTable.Clear();
        // Each row runs InitData before it is stored, so lookups only see rows that have been
        // prepared.
        AssetMng.instance.LoadAsset<FiliationLevelRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "filiationLevel" + extension, delegate(FiliationLevelRefTable x, EResult y) 
        {
            --pendings;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    x.infoList[i].InitData();
                    // Keyed by filiationId, so one level row per filiation is kept; a repeated
                    // filiationId keeps the last one.
                    fettersLvRefTable[x.infoList[i].filiationId] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// 缘分id  缘分等级
    /// </summary>
    public FiliationLevelStepRef GetFiliationLvRef(int _id, int _lv)
    {
        if (fettersLvRefTable.ContainsKey(_id))
        {
            FiliationLevelRef _temp = fettersLvRefTable[_id] as FiliationLevelRef;
            if (_temp != null)
            {
                return _temp.GetFiliationLevelStepRef(_lv);
            }
        }
        return null;
    }
    #endregion
    #region FunctionNoticeRef
    /// <summary>
    /// 刷新功能预告表
    /// </summary>
    public void InitFunctionNoticeRefTable()
    {
        ++pendings;
        functionNoticeRefTable.Clear();
        AssetMng.instance.LoadAsset<FunctionNoticeRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "NewfunctiontrailerConfig" + extension, delegate(FunctionNoticeRefTable x, EResult y)
        {
            --pendings;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Rows are keyed by id; a repeated id keeps the last row.
                    functionNoticeRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// Returns null without logging when the id is absent.
    /// </summary>
    public FunctionNoticeRef GetFunctionNoticeRef(int _id)
    {
        if (functionNoticeRefTable.ContainsKey(_id))
        {
            FunctionNoticeRef _temp = functionNoticeRefTable[_id] as FunctionNoticeRef;
            return _temp;
        }
        return null;
    }
    #endregion

    #region GuildDungeonRef
    /// <summary>
    /// 刷新公会副本表
    /// </summary>
    public void InitGuildDungeonRefTable()
    {
        ++pendings;
        guildDungeonRefTable.Clear();
        AssetMng.instance.LoadAsset<GuildDungeonRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "boss" + extension, delegate(GuildDungeonRefTable x, EResult y)
        {
            --pendings;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Keyed by dungeonId rather than a row id, from the boss table.
                    guildDungeonRefTable[x.infoList[i].dungeonId] = x.infoList[i];
                }
            }
        });
    }

    public GuildDungeonRef GetGuildDungeonRef(int _id)
    {
        if (guildDungeonRefTable.ContainsKey(_id))
        {
            return guildDungeonRefTable[_id] as GuildDungeonRef;
        }
        return null;
    }

    /// <summary>
    /// Returns the live dungeon table, not a copy.
    /// </summary>
    public FDictionary GetGuildDungeonRefTable()
    {
        return guildDungeonRefTable;
    }
    #endregion

    #region ConsortiaRef
    /// <summary>
    /// 公会功能解锁表
    /// </summary>
    public void InitGuildFunctionRefTable()
    {
        ++pendings;
        guildFunctionRefTable.Clear();
        AssetMng.instance.LoadAsset<GuildFunctionRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "guildFunction" + extension, delegate(GuildFunctionRefTable x, EResult y)
        {
            --pendings;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Keyed by row id.
                    guildFunctionRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }
    /// <summary>
    /// The argument is used as the row-id key of the function table.
    /// </summary>
    public GuildFunctionRef GetGuildFunctionRef(int _lev)
    {
        if (guildFunctionRefTable.ContainsKey(_lev))
        {
            return guildFunctionRefTable[_lev] as GuildFunctionRef;
        }
        return null;
    }
    public FDictionary GetGuildFunctionRefTable()
    {
        return guildFunctionRefTable;
    }


    /// <summary>
    /// 刷新公会排名表
    /// </summary>
    public void InitGuildRankRefTable()
    {
        ++pendings;
        guildRankRefTable.Clear();
        AssetMng.instance.LoadAsset<GuildRankRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "guildRanking" + extension, delegate(GuildRankRefTable x, EResult y)
        {
            --pendings;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Keyed by row id.
                    guildRankRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }
    /// <summary>
    /// The argument is used as the row-id key of the rank table.
    /// </summary>
    public GuildRankRef GetGuildRankRef(int _lev)
    {
        if (guildRankRefTable.ContainsKey(_lev))
        {
            return guildRankRefTable[_lev] as GuildRankRef;
        }
        return null;
    }
    public FDictionary GetGuildRankRefTable()
    {
        return guildRankRefTable;
    }


    /// <summary>
    /// 公会红包
    /// </summary>
    public void InitGuildRedBoxRefTable()
    {
        ++pendings;
        guildRedBoxRefTable.Clear();
        AssetMng.instance.LoadAsset<GuildRedBoxRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "guildRedBox" + extension, delegate(GuildRedBoxRefTable x, EResult y)
        {
            --pendings;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Builds two indexes: by id for GetGuildRedBoxRef, and by spend for
                    // GetGuildRedBoxDiamondRef.
                    guildRedBoxRefTable[x.infoList[i].id] = x.infoList[i];
                    // A repeated spend value keeps only the last row in the spend index.
                    guildRedBoxDiamondRefTable[x.infoList[i].spend] = x.infoList[i];
                }
            }
        });
    }
    /// <summary>
    /// The argument is used as the row-id key.
    /// </summary>
    public GuildRedBoxRef GetGuildRedBoxRef(int _lev)
    {
        if (guildRedBoxRefTable.ContainsKey(_lev))
        {
            return guildRedBoxRefTable[_lev] as GuildRedBoxRef;
        }
        return null;
    }
    /// <summary>
    /// The argument is matched against the spend value of each row, not its id.
    /// </summary>
    public GuildRedBoxRef GetGuildRedBoxDiamondRef(int _lev)
    {
        if (guildRedBoxDiamondRefTable.ContainsKey(_lev))
        {
            return guildRedBoxDiamondRefTable[_lev] as GuildRedBoxRef;
        }
        return null;
    }
    public FDictionary GetGuildRedBoxRefTable()
    {
        return guildRedBoxRefTable;
    }

    /// <summary>
    /// 公会等级表
    /// </summary>
    public void InitGuildLevRefTable()
    {
        ++pendings;
        guildLevRefTable.Clear();
        AssetMng.instance.LoadAsset<GuildLevelRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "guildLevel" + extension, delegate(GuildLevelRefTable x, EResult y)
        {
            --pendings;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Keyed by the level column, so GetGuildLevelRef takes a guild level directly.
                    guildLevRefTable[x.infoList[i].level] = x.infoList[i];
                }
            }
        });
    }

    public GuildLevelRef GetGuildLevelRef(int _lev)
    {
        if (guildLevRefTable.ContainsKey(_lev))
        {
            return guildLevRefTable[_lev] as GuildLevelRef;
        }
        return null;
    }

    /// <summary>
    /// Returns the live level-keyed table.
    /// </summary>
    public FDictionary GetGetGuildLevelTable()
    {
        return guildLevRefTable;
    }
    #endregion
    #region GSRewardRef
    /// <summary>
    /// 刷新GS奖励表
    /// </summary>
    public void InitGSRewardRefTable()
    {
        ++pendings;
        gsRewardRefTable.Clear();
        AssetMng.instance.LoadAsset<GSRewardRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "gsReward" + extension, delegate(GSRewardRefTable x, EResult y)
        {
            --pendings;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Keyed by id; GetGSRewardRef logs an error for an unknown id.
                    gsRewardRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    public GSRewardRef GetGSRewardRef(int _id)
    {
        if (!gsRewardRefTable.ContainsKey(_id))
        {
            UnityEngine.Debug.LogError("gsRewardRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }

        return gsRewardRefTable[_id] as GSRewardRef;
    }

    /// <summary>
    /// Returns the live reward table.
    /// </summary>
    public FDictionary GetGSRewardRefTable()
    {
        return gsRewardRefTable;
    }
    #endregion

    #region GrowthConfigRef
    /// <summary>
    /// 刷新加成表
    /// </summary>
    public void InitGrowthConfigRefTable()
    {
        ++pendings;
        growthConfigRefTable.Clear();
        AssetMng.instance.LoadAsset<GrowthConfigRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "guildconfig" + extension, delegate(GrowthConfigRefTable x, EResult y)
        {
            --pendings;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Each row is stored by id, then its growDic is filled from its parallel type
                    // and value lists, and finally it is indexed by level in growConfigDic.
                    growthConfigRefTable[x.infoList[i].id] = x.infoList[i];
                    InitGrowDic(x.infoList[i]);
                    InitgrowConfigDic(x.infoList[i]);
                }
            }
        });
    }

    /// <summary>
    /// Fills the row's own growDic from its parallel growth-type and value lists; a null row is
    /// ignored.
    /// </summary>
    protected void InitGrowDic(GrowthConfigRef _ref)
    {
        if (null == _ref)
        {
            return;
        }
        // Pairs entries only up to the shorter list, so extra types or values are ignored.
        // Example: types [A, B, A] with values [10, 20, 30] gives A = 30 and B = 20, because a
        // repeated type overwrites the earlier value.
        int _rsize = Mathf.Min(_ref.growTypeList.Count, _ref.growValueList.Count);
        for (int i = 0; i < _rsize; i++)
        {
            GrowthType _type = _ref.growTypeList[i];
            int _value = _ref.growValueList[i];
            if (!_ref.growDic.ContainsKey(_type))
            {
                _ref.growDic.Add(_type, _value);
            }
            else
            {
                _ref.growDic[_type] = _value;
            }
        }
    }

    /// <summary>
    /// Indexes the row by its level; when several rows share a level, the last one loaded is kept.
    /// </summary>
    protected void InitgrowConfigDic(GrowthConfigRef _ref)
    {
        if (null == _ref)
        {
            return;
        }
        if (growConfigDic.ContainsKey(_ref.level))
        {
            growConfigDic[_ref.level] = _ref;
        }
        else
        {
            growConfigDic.Add(_ref.level, _ref);
        }
    }

    /// <summary>
    /// Logs an error and returns null for an unknown id.
    /// </summary>
    public GrowthConfigRef GetGrowthConfigRef(int _id)
    {
        if (!growthConfigRefTable.ContainsKey(_id))
        {
            UnityEngine.Debug.LogError("growthConfigRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }

        return growthConfigRefTable[_id] as GrowthConfigRef;
    }
    #endregion

    #region GrowthTypeRef
    /// <summary>
    /// 刷新属性表
    /// </summary>
    public void InitGrowthTypeRefTable()
    {
        ++pendings;
        growthTypeRefTable.Clear();
        // Rows from the Growth file are keyed by id.
        AssetMng.instance.LoadAsset<GrowthTypeRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "Growth" + extension, delegate (GrowthTypeRefTable x, EResult y) 
        {
            --pendings;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    growthTypeRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// Returns the live growth-type table.
    /// </summary>
    public FDictionary GetGrowthTypeRefTable()
    {
        return growthTypeRefTable;
    }

    /// <summary>
    /// Logs an error and returns null for an unknown id.
    /// </summary>
    public GrowthTypeRef GetGrowthTypeRef(int _id)
    {
        if (!growthTypeRefTable.ContainsKey(_id))
        {
            UnityEngine.Debug.LogError("growthTypeRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }

        return growthTypeRefTable[_id] as GrowthTypeRef;
    }
    #endregion

    #region GodInstalledPosition
    public void InitGodInstalledPositionRefTable()
    {
        ++pendings;
        godInstalledPositionRefTable.Clear();
        // Rows are keyed by id; only the whole table is exposed, through the getter below.
        AssetMng.instance.LoadAsset<GodInstalledPositionRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "god_position" + extension, delegate(GodInstalledPositionRefTable x, EResult y)
        {
            --pendings;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    godInstalledPositionRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// Returns the live position table, not a copy.
    /// </summary>
    public FDictionary GetGodInstalledPositionRefTable()
    {
        return godInstalledPositionRefTable;
    }
    #endregion

    #region GodInstalledStageReward
    public void InitGodInstalledStageRewardRefTable()
    {
        ++pendings;
        godInstalledStageRewardRefTable.Clear();
        // Rows are keyed by the lv column; a repeated lv keeps the last row.
        AssetMng.instance.LoadAsset<GodInstalledStageRewardRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "god_stage_reward" + extension, delegate (GodInstalledStageRewardRefTable x, EResult y) 
        {
            --pendings;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    godInstalledStageRewardRefTable[x.infoList[i].lv] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// The argument is matched against the lv key, and null is returned without logging when that
    /// level has no row.
    /// </summary>
    public GodInstalledStageRewardRef GetGodInstalledStageRewardRef(int _id)
    {
        if (!godInstalledStageRewardRefTable.ContainsKey(_id))
        {
            return null;
        }
        return godInstalledStageRewardRefTable[_id] as GodInstalledStageRewardRef;
    }
    #endregion
}
