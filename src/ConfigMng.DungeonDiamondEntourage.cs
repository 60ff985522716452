/*
 * Loads many game configuration tables from the persistent data "Config/" folder into FDictionary
 * tables held by ConfigMng, and answers lookups on them. Each Init method follows the same path:
 * it adds one to the shared pendings counter, clears its table or tables, and asks AssetMng to
 * load the file. The load callback subtracts one from pendings and, on success only, copies each
 * row into the table under a key taken from the row. Getters read those tables directly, so any
 * call made before its Init callback has run, or after a failed load, finds an empty table and
 * returns null or an empty list. The file name is built from the shared extension field, which
 * must be set before any Init runs.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 配置文件管理器
/// </summary>
public partial class ConfigMng
{
    #region 外部接口
    #region 铸匠祭配置表
    /// <summary>
    /// Shows the load pattern that every Init below repeats. The table is emptied at once, but it
    /// is filled only later when AssetMng calls the delegate, so callers must wait for pendings to
    /// drop back before reading. Calling Init again while a load is still running clears the table
    /// a second time, and each callback then writes its rows into it.
    /// </summary>
    public void InitCarnivalWarfareRefTable()
    {
        // Counted before the request, so pendings stays above its starting value until this
        // table's callback runs, even if AssetMng calls back right away.
        pendings += 1;
        carnivalWarfareRefTable.Clear();
        AssetMng.instance.LoadAsset<CarnivalWarfareRefTable>(
            AssetMng.GetPathWithoutExtension("Config/",AssetPathType.PersistentDataPath) + "Carnival_Warfare" + extension,
            delegate (CarnivalWarfareRefTable x, EResult y)
            {
                // Decremented before the result is checked, so a failed load still counts as
                // finished; pendings tracks outstanding loads, not successful ones.
                pendings -= 1;

                // On any result other than Sucess nothing is added, and the table stays empty
                // after the Clear above.
                if (y == EResult.Sucess)
                {
                    for (int i = 0; i < x.infoList.Count; i++)
                    {
                        // Rows are keyed by id with indexer assignment, so a repeated id does not
                        // throw; the later row in the file replaces the earlier one.
                        carnivalWarfareRefTable[x.infoList[i].id] = x.infoList[i];
                    }
                }

            }
        );
    }

    /// <summary>
    /// Logs an error and returns null for an unknown id; the as cast also gives null if the stored
    /// row is some other type.
    /// </summary>
    public CarnivalWarfareRef GetCarnivalWarfareRef(int _id)
    {
        if (!carnivalWarfareRefTable.ContainsKey(_id))
        {
            Debug.LogError("carnivalWarfareRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return carnivalWarfareRefTable[_id] as CarnivalWarfareRef;
    }
    /// <summary>
    /// Hands out the same dictionary the loader fills, not a copy, so a later Init clears what the
    /// caller holds, and changes the caller makes alter every lookup.
    /// </summary>
    public FDictionary GetCarnivalWarfareRefTable()
    {
        return carnivalWarfareRefTable;
    }
    #endregion
    #region 铸匠祭英雄配置
    /// <summary>
    /// Same load pattern as the warfare table, reading the Carnival_Hero file into
    /// carnivalHeroRefTable keyed by id.
    /// </summary>
    public void InitCarnivalHeroRefTable()
    {
        pendings += 1;
        carnivalHeroRefTable.Clear();
        AssetMng.instance.LoadAsset<CarnivalHeroRefTable>(
            AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "Carnival_Hero" + extension,
            delegate (CarnivalHeroRefTable x, EResult y)
            {
                pendings -= 1;
                if (y == EResult.Sucess)
                {
                    for (int i = 0; i < x.infoList.Count; i++)
                    {
                        carnivalHeroRefTable[x.infoList[i].id] = x.infoList[i];
                    }
                }

            }
        );
    }
    public CarnivalHeroRef GetCarnivalHeroRef(int _id)
    {
        if (!carnivalHeroRefTable.ContainsKey(_id))
        {
            Debug.LogError("carnivalHeroRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return carnivalHeroRefTable[_id] as CarnivalHeroRef;
    }
    public FDictionary GetCarnivalHeroRefTable()
    {
        return carnivalHeroRefTable;
    }
    #endregion
    #region 铸匠祭公式配置
    /// <summary>
    /// Same load pattern, reading the Carnival_Gs file into carnivalGsRefTable keyed by id.
    /// </summary>
    public void InitCarnivalGsRefTable()
    {
        pendings += 1;
        carnivalGsRefTable.Clear();
        AssetMng.instance.LoadAsset<CarnivalGsRefTable>(
            AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "Carnival_Gs" + extension,
            delegate (CarnivalGsRefTable x, EResult y)
            {
                pendings -= 1;
                if (y == EResult.Sucess)
                {
                    for (int i = 0; i < x.infoList.Count; i++)
                    {
                        carnivalGsRefTable[x.infoList[i].id] = x.infoList[i];
                    }
                }

            }
        );
    }
    public CarnivalGsRef GetCarnivalGsRef(int _id)
    {
        if (!carnivalGsRefTable.ContainsKey(_id))
        {
            Debug.LogError("carnivalGsRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return carnivalGsRefTable[_id] as CarnivalGsRef;
    }
    public FDictionary GetCarnivalGsRefTable()
    {
        return carnivalGsRefTable;
    }
    #endregion
    #region 签到奖励 daily
    public void InitDailyRewardRefTable()
    {
        pendings += 1;
        dailyRewardRefTable.Clear();
        AssetMng.instance.LoadAsset<DailyRewardRefTable>(
            AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "dailyReward" + extension,
            delegate (DailyRewardRefTable x, EResult y)
            {
                pendings -= 1;
                if (y == EResult.Sucess)
                {
                    for (int i = 0; i < x.infoList.Count; i++)
                    {
                        // This table is keyed by the row's day field, not an id, so
                        // GetDailyRewardRef takes a day number, and two rows for one day leave
                        // only the last.
                        dailyRewardRefTable[x.infoList[i].day] = x.infoList[i];
                    }
                }

            }
        );
    }
    /// <summary>
    /// Missing days log an error and return null, like the id getters above.
    /// </summary>
    public DailyRewardRef GetDailyRewardRef(int _day)
    {
        if (!dailyRewardRefTable.ContainsKey(_day))
        {
            Debug.LogError("dailyRewardRefTable 中找不到索引为" + _day + "的配置!");
            return null;
        }

        return dailyRewardRefTable[_day] as DailyRewardRef;
    }
    public FDictionary GetDailyRewardRefTable()
    {
        return dailyRewardRefTable;
    }
    #endregion
    #region  钻石洗练配置
    public void InitDiamondRefTable()
    {
        pendings += 1;
        diamondRefTable.Clear();
        // Both tables come from one file, so both are cleared here before the single load fills
        // them together.
        diamondLevRefTable.Clear();
        AssetMng.instance.LoadAsset<DiamondRefTable>(
            AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "diamond" + extension,
            delegate (DiamondRefTable x, EResult y)
            {
                pendings -= 1;
                if (y == EResult.Sucess)
                {
                    for (int i = 0; i < x.infoList.Count; i++)
                    {
                        // Every row goes into the id table and also into a per-position list in
                        // diamondLevRefTable.
                        diamondRefTable[x.infoList[i].id] = x.infoList[i];
                        // The list for a position is created the first time that position appears;
                        // later rows with that position reuse it.
                        if (!diamondLevRefTable.ContainsKey(x.infoList[i].diamondPosition))
                        {
                            diamondLevRefTable[x.infoList[i].diamondPosition] = new List<DiamondRef>();
                        }
                        List<DiamondRef> _list = diamondLevRefTable[x.infoList[i].diamondPosition] as List<DiamondRef>;
                        // Rows are appended in file order, so each position's list keeps the order
                        // the rows have in the file, and a repeated id still adds a second entry
                        // here even though the id table keeps only one.
                        _list.Add(x.infoList[i]);

                    }
                }

            }
        );
    }
    public DiamondRef GetDiamondRef(int _id)
    {
        if (!diamondRefTable.ContainsKey(_id))
        {
            Debug.LogError("diamondRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return diamondRefTable[_id] as DiamondRef;
    }
    /// <summary>
    /// Returns null without logging when no row has that position; otherwise it returns the stored
    /// list itself, so changes to it persist until the next Init.
    /// </summary>
    public List<DiamondRef> GetLevDiamondList(int _pos)
    {
        if (diamondLevRefTable.ContainsKey(_pos))
        {
            return diamondLevRefTable[_pos] as List<DiamondRef>;
        }
        return null;
    }
    #endregion
    #region 钻石升级表配置
    public void InitDiamondExpRefTable()
    {
        pendings += 1;
        diamondExpRefTable.Clear();
        AssetMng.instance.LoadAsset<DiamondExpRefTable>(
            AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "diamondExp" + extension,
            delegate (DiamondExpRefTable x, EResult y)
            {
                pendings -= 1;
                if (y == EResult.Sucess)
                {
                    for (int i = 0; i < x.infoList.Count; i++)
                    {
                        // Keyed by the diamondLv field, so the level number is the dictionary key
                        // that GetDiamondExpRef and the level-up count below look up.
                        diamondExpRefTable[x.infoList[i].diamondLv] = x.infoList[i];

                    }
                }

            }
        );
    }
    public DiamondExpRef GetDiamondExpRef(int _lv)
    {
        if (!diamondExpRefTable.ContainsKey(_lv))
        {
            Debug.LogError("diamondExpRefTable 中找不到索引为" + _lv + "的配置!");
            return null;
        }
        return diamondExpRefTable[_lv] as DiamondExpRef;
    }
    /// <summary>
    /// Counts the loaded level rows; the level-up calculation below uses this count as the loop
    /// limit on levels.
    /// </summary>
    public int GetDiamondExpRefCount()
    {
        return diamondExpRefTable.Count;
    }
    //计算使用几个钻石进行升级
    public int GetUseGemMatrielExpUpLv(int _lv, int _expNum)
    {

        // 每阶钻石升级经验 1 2 3 ...
        // 一个紫色钻石11级获得11经验   11级升12级需要经验11
        int _exp = _expNum;
        int _addLv = 0;
        // Walks levels upward from _lv, spending experience while it covers each level's needExp,
        // and stops at the first level it cannot pay for or at the table count. Example with
        // levels 11 and 12 needing 11 and 12 and _expNum 25: level 11 leaves 14, level 12 leaves
        // 2, so 2 is returned and the 2 left over is dropped. A start level at or above the count
        // returns 0.
        for (int i = _lv; i < diamondExpRefTable.Count; ++i)
        {
            // Looks up by the integer level i, so the table's keys must be the consecutive levels
            // from _lv up to the count minus one.
            DiamondExpRef _diamondExpRef = diamondExpRefTable[i] as DiamondExpRef;
            if (_exp >= _diamondExpRef.needExp)
            {
                _exp -= _diamondExpRef.needExp;
                _addLv++;
            }
            else
            {
                break;
            }

        }

        return _addLv;
    }
    #endregion
    #region 钻石icon配置
    public void InitDiamondIconRefTable()
    {
        pendings += 1;
        diamondIconRefTable.Clear();
        AssetMng.instance.LoadAsset<DiamondIconRefTable>(
            AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "icon" + extension,
            delegate (DiamondIconRefTable x, EResult y)
            {
                pendings -= 1;
                if (y == EResult.Sucess)
                {
                    for (int i = 0; i < x.infoList.Count; i++)
                    {
                        diamondIconRefTable[x.infoList[i].id] = x.infoList[i];
                    }
                }

            }
        );
    }
    public DiamondIconRef GetDiamondIconRef(int _diamondPosition, int _order, int _lv)
    {

        // Linear scan over all icon rows; the level range is inclusive at both ends, and the first
        // match in dictionary enumeration order is returned, so overlapping ranges for one
        // position and order make the result depend on that order.
        foreach (DiamondIconRef _diamondIconRef in diamondIconRefTable.Values)
        {
            if (_diamondIconRef.diamondPosition == _diamondPosition && _diamondIconRef.order == _order && _lv >= _diamondIconRef.minLv && _diamondIconRef.maxLv >= _lv)
            {

                return _diamondIconRef;
            }
        }

        // Null means no row covers that position, order and level.
        return null;
    }
    #endregion
    #region 秘境配置
    /// <summary>
    /// Same load pattern, reading the dungenGroupConfig file into dungeonGroupRefTable keyed by id.
    /// </summary>
    public void InitDungeonGroupRefTable()
    {
        pendings += 1;
        dungeonGroupRefTable.Clear();
        AssetMng.instance.LoadAsset<DungeonGroupRefTable>(
            AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "dungenGroupConfig" + extension,
            delegate (DungeonGroupRefTable x, EResult y)
            {
                pendings -= 1;
                if (y == EResult.Sucess)
                {
                    for (int i = 0; i < x.infoList.Count; i++)
                    {
                        dungeonGroupRefTable[x.infoList[i].id] = x.infoList[i];
                    }
                }

            }
        );
    }
    public DungeonGroupRef GetDungeonGroupRef(int _id)
    {
        if (!dungeonGroupRefTable.ContainsKey(_id))
        {
            Debug.LogError("dungeonGroupRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return dungeonGroupRefTable[_id] as DungeonGroupRef;
    }
    public FDictionary GetDungeonGroupRefTable()
    {
        return dungeonGroupRefTable;
    }
    #endregion
    #region  副本
    public void InitDungeonRefTable()
    {
        pendings += 1;
        dungeonRefTable.Clear();
        // The scene index is built from the same file, so it is cleared with the id table and
        // filled in the same callback.
        dungeonSceneTypeTable.Clear();
        AssetMng.instance.LoadAsset<DungeonRefTable>(
            AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "dungenConfig" + extension,
            delegate (DungeonRefTable x, EResult y)
            {
                pendings -= 1;
                if (y == EResult.Sucess)
                {
                    for (int i = 0; i < x.infoList.Count; i++)
                    {
                        dungeonRefTable[x.infoList[i].id] = x.infoList[i];
                        // Keyed by dungeonScene; when several dungeons share a scene, the last
                        // such row in the file is the one found by scene.
                        dungeonSceneTypeTable[x.infoList[i].dungeonScene] = x.infoList[i];
                    }
                }

            }
        );
    }
    public DungeonRef GetDungeonRef(int _id)
    {
        if (!dungeonRefTable.ContainsKey(_id))
        {
            Debug.LogError("dungeonRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return dungeonRefTable[_id] as DungeonRef;
    }
    /// <summary>
    /// Unknown scene ids are expected here, since the scene index only covers scenes that some
    /// dungeon row uses, so this logs a warning instead of an error.
    /// </summary>
    public DungeonRef GetDungeonSceneTypeRef(int _sceneID)
    {
        if (!dungeonSceneTypeTable.ContainsKey(_sceneID))
        {
            Debug.LogWarning("dungeonSceneTypeTable 中找不到索引为" + _sceneID + "的配置!不属于副本配置id    PS:这个是tips不是报错 因为场景表和副本表不是一一对应");
            return null;
        }
        return dungeonSceneTypeTable[_sceneID] as DungeonRef;
    }
    /// <summary>
    /// Returns the live id table, not a copy.
    /// </summary>
    public FDictionary GetDungeonRefTable()
    {
        return dungeonRefTable;
    }
    /// <summary>
    /// Returns the first dungeon of the given type in enumeration order, or null if none; other
    /// dungeons of the same type are not reachable through this method.
    /// </summary>
    public DungeonRef GetDungeonRefTableByType(DungeonsType _type)
    {
        foreach (DungeonRef _dungeonref in dungeonRefTable.Values)
        {
            if (_dungeonref.dungeonsType == _type)
            {
                return _dungeonref;
            }
        }
        return null;
    }
    /// <summary>
    /// Unknown ids log an error, but a known id whose type is not Dungeons_Main returns null
    /// silently, so callers cannot tell the two cases apart from the result.
    /// </summary>
    public DungeonRef GetNormalDungeonRef(int _id)
    {
        if (!dungeonRefTable.ContainsKey(_id))
        {
            Debug.LogError("dungeonRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }

        if ((dungeonRefTable[_id] as DungeonRef).dungeonsType == DungeonsType.Dungeons_Main)
        {
            return dungeonRefTable[_id] as DungeonRef;
        }

        return null;
    }
    /// <summary>
    /// Builds a new list on each call by scanning every dungeon, keeping only Dungeons_Main rows in
    /// dictionary enumeration order.
    /// </summary>
    public List<DungeonRef> GetNormalDungeonTotal()
    {
        List<DungeonRef> _totalList = new List<DungeonRef>();
        foreach (DungeonRef _dungeonref in dungeonRefTable.Values)
        {
            if (_dungeonref.dungeonsType == DungeonsType.Dungeons_Main)
            {
                _totalList.Add(_dungeonref);
            }
        }
        return _totalList;
    }

    /// <summary>
    /// Filters the main dungeons by their index field; an index with no rows gives an empty list,
    /// never null.
    /// </summary>
    public List<DungeonRef> GetChapterDungonRef(int _index)
    {
        List<DungeonRef> _totalList = new List<DungeonRef>();
        List<DungeonRef> _sourceList = GetNormalDungeonTotal();
        for (int i = 0; i < _sourceList.Count; i++)
        {
            if (_sourceList[i].index == _index)
            {
                _totalList.Add(_sourceList[i]);
            }
        }
        return _totalList;
    }
    #endregion
    #region 章节通关
    public void InitChapterRefTable()
    {
        pendings += 1;
        chapterrewardRefTable.Clear();
        AssetMng.instance.LoadAsset<ChapterRefTable>(
            AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "Chapter" + extension,
            delegate (ChapterRefTable x, EResult y)
            {
                pendings -= 1;
                if (y == EResult.Sucess)
                {
                    for (int i = 0; i < x.infoList.Count; i++)
                    {
                        chapterrewardRefTable[x.infoList[i].id] = x.infoList[i];
                    }
                }

            }
        );
    }
    /// <summary>
    /// Returns the first chapter, in enumeration order, whose guankaID is at least _id, so the
    /// result is the right chapter only if the table enumerates chapters in ascending guankaID
    /// order; null when _id is above every guankaID.
    /// </summary>
    public ChapterRef GetChapterNumRef(int _id)  //根据关卡boss碎片ID获取章节
    {
        foreach (ChapterRef _cpaterref in chapterrewardRefTable.Values)
        {
            if (_cpaterref.guankaID >= _id)
            {
                return _cpaterref;
            }
        }
        return null;
    }
    /// <summary>
    /// Unlike most id getters here, a missing id returns null without logging.
    /// </summary>
    public ChapterRef GetChapterRef(int _id)
    {
        if (chapterrewardRefTable.ContainsKey(_id))
        {
            return chapterrewardRefTable[_id] as ChapterRef;
        }
        return null;
    }
    public int GetTotalChapterNum()
    {
        // The number of loaded chapter rows, which is zero before or after a failed load.
        int _totalNum = chapterrewardRefTable.Count;

        return _totalNum;
    }
    #endregion
    #region 碎片合成配置
    public void InitDebrisRefTable()
    {
        pendings += 1;
        debrisRefTable.Clear();
        AssetMng.instance.LoadAsset<DebrisRefTable>(
            AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "debrisConfig" + extension,
            delegate (DebrisRefTable x, EResult y)
            {
                pendings -= 1;
                if (y == EResult.Sucess)
                {
                    for (int i = 0; i < x.infoList.Count; i++)
                    {
                        // Keyed by debrisId, but neither lookup below uses that key; both scan
                        // every row.
                        debrisRefTable[x.infoList[i].debrisId] = x.infoList[i];
                    }
                }

            }
        );
    }
    /// <summary>
    /// Matches on the row's debrisItemId field and returns the first hit, or null; a linear scan on
    /// each call.
    /// </summary>
    public DebrisRef GetDebrisRefById(int _id)
    {
        foreach (object _key in debrisRefTable.Keys)
        {
            DebrisRef _debrisRef = debrisRefTable[_key] as DebrisRef;
            if (_debrisRef.debrisItemId == _id)//碎片ID
            {
                return _debrisRef;
            }

        }

        return null;
    }
    /// <summary>
    /// Matches on targetItemId instead, so it finds the debris row whose target is the given item;
    /// the first match wins if several rows share a target.
    /// </summary>
    public DebrisRef GetDebrisRefByItemId(int _itemID)
    {
        foreach (object _key in debrisRefTable.Keys)
        {
            DebrisRef _debrisRef = debrisRefTable[_key] as DebrisRef;
            if (_debrisRef.targetItemId == _itemID)//装备ID    碎片归属的装备id
            {
                return _debrisRef;
            }

        }

        return null;
    }
    #endregion
    #region 公会捐献配置
    /// <summary>
    /// Same load pattern, reading the Donation file into guildDonateRefTable keyed by id.
    /// </summary>
    public void InitGuildDonateRefTable()
    {
        pendings += 1;
        guildDonateRefTable.Clear();
        AssetMng.instance.LoadAsset<DonationRefTable>(
            AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "Donation" + extension,
            delegate (DonationRefTable x, EResult y)
            {
                pendings -= 1;
                if (y == EResult.Sucess)
                {
                    for (int i = 0; i < x.infoList.Count; i++)
                    {
                        guildDonateRefTable[x.infoList[i].id] = x.infoList[i];
                    }
                }

            }
        );
    }
    /// <summary>
    /// A missing id returns null without logging.
    /// </summary>
    public DonationRef GetDonationRef(int _id)
    {
        if (guildDonateRefTable.ContainsKey(_id))
        {
            return guildDonateRefTable[_id] as DonationRef;
        }
        return null;
    }
    #endregion
    #region 掉落内容配置

    public void InitGuildDropContentRefTable()
    {
        pendings += 1;
        dropContentRefTable.Clear();
        AssetMng.instance.LoadAsset<DropContentRefTable>(
            AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "DropContentConfig" + extension,
            delegate (DropContentRefTable x, EResult y)
            {
                pendings -= 1;
                if (y == EResult.Sucess)
                {
                    for (int i = 0; i < x.infoList.Count; i++)
                    {
                        // Keyed by row index, so every row is kept; the scan below returns all
                        // rows for a drop id, and an empty list when none match.
                        dropContentRefTable[i] = x.infoList[i];
                    }
                }

            }
        );
    }
    /// <summary>
    /// Scans every row on each call and returns a new list, so callers may change it freely.
    /// </summary>
    public List<DropContentRef> GetDropItemListByDropId(int _dropId)
    {
        List<DropContentRef> _dropItemList = new List<DropContentRef>();
        foreach (object _key in dropContentRefTable.Keys)
        {
            DropContentRef _dropContentRef = dropContentRefTable[_key] as DropContentRef;
            if (_dropContentRef.dropContentId == _dropId)
            {
                _dropItemList.Add(_dropContentRef);
            }
        }

        return _dropItemList;
    }
    #endregion
    #region 抽奖
    /// <summary>
    /// Same load pattern, reading the draw file into drawRefTable keyed by id.
    /// </summary>
    public void InitDrawRefTable()
    {
        pendings += 1;
        drawRefTable.Clear();
        AssetMng.instance.LoadAsset<DrawRefTable>(
            AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "draw" + extension,
            delegate (DrawRefTable x, EResult y)
            {
                pendings -= 1;

                if (y == EResult.Sucess)
                {
                    for (int i = 0; i < x.infoList.Count; i++)
                    {
                        drawRefTable[x.infoList[i].id] = x.infoList[i];
                    }
                }

            }
        );
    }
    public DrawRef GetDrawRef(int _id)
    {
        if (!drawRefTable.ContainsKey(_id))
        {
            Debug.LogError("drawRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return drawRefTable[_id] as DrawRef;
    }
    /// <summary>
    /// Returns the live draw table, not a copy.
    /// </summary>
    public FDictionary GetDrawRefTable()
    {
        return drawRefTable;
    }
    #endregion
    #region 飞镖
    //飞镖配置
    public void InitDartRefTable()
    {
        pendings += 1;
        dartRefTable.Clear();
        AssetMng.instance.LoadAsset<DartRefTable>(
            AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "Dartactivities" + extension,
            delegate (DartRefTable x, EResult y)
            {
                pendings -= 1;

                if (y == EResult.Sucess)
                {
                    for (int i = 0; i < x.infoList.Count; i++)
                    {
                        dartRefTable[x.infoList[i].id] = x.infoList[i];
                    }
                }

            }
        );
    }
    /// <summary>
    /// Returns the live dart table, not a copy.
    /// </summary>
    public FDictionary GetDartRefTable()
    {
        return dartRefTable;
    }
    public DartRef GetDartRef(int _id)
    {
        if (!dartRefTable.ContainsKey(_id))
        {
            // This getter logs through GameSys.LogError rather than Debug.LogError, then returns
            // null.
            GameSys.LogError("drawRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return dartRefTable[_id] as DartRef;
    }


    #endregion
    #region 鼓舞配置
    public void InitDungeonInspireRefTable()
    {
        pendings += 1;
        dungeonInspireRefTable.Clear();
        AssetMng.instance.LoadAsset<DungeonInspireRefTable>(
            AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "inspireConfig" + extension,
            delegate (DungeonInspireRefTable x, EResult y)
            {
                pendings -= 1;

                if (y == EResult.Sucess)
                {
                    for (int i = 0; i < x.infoList.Count; i++)
                    {
                        dungeonInspireRefTable[x.infoList[i].id] = x.infoList[i];
                    }
                }

            }
        );
    }

    /// <summary>
    /// The _id argument is matched against the row's lev field together with type, not against the
    /// table key; the first match is returned, or null.
    /// </summary>
    public DungeonInspireRef GetDungeonInspireRef(int _id, int _type)
    {

        foreach (DungeonInspireRef _inspireRef in dungeonInspireRefTable.Values)
        {
            if (_inspireRef.type == _type && _inspireRef.lev == _id)
            {
                return _inspireRef;
            }
        }



        return null;
    }
    /// <summary>
    /// Collects every inspire row of one type into a new list in enumeration order; an unknown type
    /// gives an empty list.
    /// </summary>
    public List<DungeonInspireRef> GetDungeonInspireRefTable(int _type)
    {
        List<DungeonInspireRef> _tableRef = new List<DungeonInspireRef>();

        foreach (DungeonInspireRef _inspireRef in dungeonInspireRefTable.Values)
        {
            if (_inspireRef.type == _type)
            {
                _tableRef.Add(_inspireRef);
            }
        }
        return _tableRef;
    }
    #endregion
    #region  限时BOSS
    public void InitTimeLimitBossRefTable()
    {
        pendings += 1;
        timeLimitBossRefTable.Clear();
        AssetMng.instance.LoadAsset<TimeLimitBossRefTable>(
            AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "timeLimitBossConfig" + extension,
            delegate (TimeLimitBossRefTable x, EResult y)
            {
                pendings -= 1;
                if (y == EResult.Sucess)
                {
                    for (int i = 0; i < x.infoList.Count; i++)
                    {
                        timeLimitBossRefTable[x.infoList[i].id] = x.infoList[i];
                    }
                }

            }
        );
    }
    public TimeLimitBossRef GetTimeLimitBossRefData(int _id)
    {
        TimeLimitBossRef _data = null;
        foreach (TimeLimitBossRef _bossRef in timeLimitBossRefTable.Values)
        {
            // Only rows whose ranklist has exactly two entries take part, read as an inclusive
            // range: a ranklist of 1 and 10 matches any _id from 1 to 10. The loop does not stop
            // at a match, so when ranges overlap the last matching row in enumeration order is
            // returned.
            if (_bossRef.ranklist.Count == 2 && _bossRef.ranklist[0] <= _id && _bossRef.ranklist[1] >= _id)
            {
                _data = _bossRef;
            }
        }

        return _data;
    }
    /// <summary>
    /// Copies every boss row into a new list, so the caller can change the list without touching
    /// the table.
    /// </summary>
    public List<TimeLimitBossRef> GetTimeLimitBossRefTable()
    {
        List<TimeLimitBossRef> _datas = new List<TimeLimitBossRef>();
        foreach (TimeLimitBossRef _bossRef in timeLimitBossRefTable.Values)
        {
            _datas.Add(_bossRef);
        }

        return _datas;
    }
    #endregion
    #region 活动文本配置表
    public void InitActivityTextRefTable()
    {
        pendings += 1;
        activityTextRefTable.Clear();
        AssetMng.instance.LoadAsset<ActivityTextRefTable>(
            AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "activityTextConfig" + extension,
            delegate (ActivityTextRefTable x, EResult y)
            {
                pendings -= 1;
                if (y == EResult.Sucess)
                {
                    for (int i = 0; i < x.infoList.Count; i++)
                    {
                        activityTextRefTable[x.infoList[i].id] = x.infoList[i];
                    }
                }

            }
        );
    }
    /// <summary>
    /// Logs an error and returns null for an unknown id; otherwise returns the stored text row.
    /// </summary>
    public ActivityTextRef GetActivityTextRefTableRefData(int _id)
    {
        if (!activityTextRefTable.ContainsKey(_id))
        {
            Debug.LogError("timeLimitBossRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        ActivityTextRef _ref = activityTextRefTable[_id] as ActivityTextRef;
        return _ref;
    }

    #endregion
    #region 武魂

    public void InitEntourageRefTable()
    {
        pendings += 1;
        entourageRefTable.Clear();
        AssetMng.instance.LoadAsset<EntourageRefTable>(
            AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "Entourage" + extension,
            delegate (EntourageRefTable x, EResult y)
            {
                pendings -= 1;
                if (y == EResult.Sucess)
                {
                    for (int i = 0; i < x.infoList.Count; i++)
                    {
                        entourageRefTable[x.infoList[i].id] = x.infoList[i];
                    }
                }

            }
        );
    }
    /// <summary>
    /// A missing id returns null without logging.
    /// </summary>
    public EntourageRef GetEntourageRef(int _id)
    {
        if (entourageRefTable.ContainsKey(_id))
        {
            EntourageRef _data = entourageRefTable[_id] as EntourageRef;
            return _data;
        }
        return null;
    }
    /// <summary>
    /// Scans for the first entourage whose needSoulId equals the given id; null when none use it.
    /// </summary>
    public EntourageRef GetEntourageRefBySoulId(int _soulId)//通过武魂碎片表取武魂id
    {
        foreach (EntourageRef _refData in entourageRefTable.Values)
        {
            if (_refData.needSoulId == _soulId)
            {
                return _refData;
            }

        }
        return null;
    }

    public void InitEntourageAwakenRefTable()
    {
        pendings += 1;
        entourageAwakenRefTable.Clear();
        AssetMng.instance.LoadAsset<EntourageAwakenRefTable>(
            AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "awaken" + extension,
            delegate (EntourageAwakenRefTable x, EResult y)
            {
                pendings -= 1;
                if (y == EResult.Sucess)
                {
                    for (int i = 0; i < x.infoList.Count; i++)
                    {
                        entourageAwakenRefTable[x.infoList[i].id] = x.infoList[i];
                    }
                }

            }
        );
    }
    /// <summary>
    /// Matches a row on both its entourage field and its level; the table's own id key is not used.
    /// </summary>
    public EntourageAwakenRef GetEntourageAwakenRef(int _level, int _type)
    {
        foreach (EntourageAwakenRef _refData in entourageAwakenRefTable.Values)
        {
            if (_refData.entourage == _type && _refData.level == _level)
            {
                return _refData;
            }
        }
        return null;
    }

    public void InitEntourageFightStarRefTable()
    {
        pendings += 1;
        entourageFightStarRefTable.Clear();
        AssetMng.instance.LoadAsset<EntourageFightStarRefTable>(
            AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "starConfig" + extension,
            delegate (EntourageFightStarRefTable x, EResult y)
            {
                pendings -= 1;
                if (y == EResult.Sucess)
                {
                    for (int i = 0; i < x.infoList.Count; i++)
                    {
                        // Keyed by starLv, so GetEntourageFightStarRef takes a star level.
                        entourageFightStarRefTable[x.infoList[i].starLv] = x.infoList[i];
                    }
                }

            }
        );
    }
    public EntourageFightStarRef GetEntourageFightStarRef(int _id)
    {
        if (entourageFightStarRefTable.ContainsKey(_id))
        {

            EntourageFightStarRef _data = entourageFightStarRefTable[_id] as EntourageFightStarRef;
            return _data;
        }
        return null;
    }

    //宠物升级表
    public void InitEntourageExpRefTable()
    {
        pendings += 1;
        entourageExpRefTable.Clear();
        AssetMng.instance.LoadAsset<EntourageExpRefTable>(
            AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "EntourageExp" + extension,
            delegate (EntourageExpRefTable x, EResult y)
            {
                pendings -= 1;
                if (y == EResult.Sucess)
                {
                    for (int i = 0; i < x.infoList.Count; i++)
                    {
                        // Keyed by level, so GetEntourageExpRef takes a level and returns null for
                        // one the file lacks.
                        entourageExpRefTable[x.infoList[i].level] = x.infoList[i];
                    }
                }

            }
        );
    }
    public EntourageExpRef GetEntourageExpRef(int _lv)
    {
        if (entourageExpRefTable.ContainsKey(_lv))
        {

            EntourageExpRef _data = entourageExpRefTable[_lv] as EntourageExpRef;
            return _data;
        }
        return null;
    }

    //宠物对话表
    public void InitEntourageTalkRefTable()
    {
        pendings += 1;
        entourageTalkRefTable.Clear();
        AssetMng.instance.LoadAsset<EntourageTalkRefTable>(
            AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "EntourageTalk" + extension,
            delegate (EntourageTalkRefTable x, EResult y)
            {
                pendings -= 1;
                if (y == EResult.Sucess)
                {
                    for (int i = 0; i < x.infoList.Count; i++)
                    {
                        // InitData runs on each row before it is stored, so every row in the table
                        // has been through it before any lookup reads it.
                        x.infoList[i].InitData();
                        entourageTalkRefTable[x.infoList[i].id] = x.infoList[i];
                    }
                }

            }
        );
    }
    /// <summary>
    /// Returns null both for an unknown id and for a stored value that is not an EntourageTalkRef;
    /// otherwise the step choice by type is left to the row's own GetEntourageTalkStepRef.
    /// </summary>
    public EntourageTalkStepRef GetEntourageTalkStepRef(int _id, EntourageTalkType _type)
    {
        if (entourageTalkRefTable.ContainsKey(_id))
        {

            EntourageTalkRef _data = entourageTalkRefTable[_id] as EntourageTalkRef;
            if (_data != null)
            {
                return _data.GetEntourageTalkStepRef(_type);
            }
            return null;
        }
        return null;
    }
    #endregion
    #region 装备配置表
    public void InitEquipmentRefTable()
    {
        pendings += 1;
        equipmentRefTable.Clear();
        // The resource index is built from the same ItemConfig file, so it is cleared together
        // with the item table.
        resIDRefTable.Clear();
        AssetMng.instance.LoadAsset<EquipmentRefTable>(
            AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "ItemConfig" + extension,
            delegate (EquipmentRefTable x, EResult y)
            {
                pendings -= 1;
                if (y == EResult.Sucess)
                {
                    for (int i = 0; i < x.infoList.Count; i++)
                    {
                        equipmentRefTable[x.infoList[i].id] = x.infoList[i];

                        // The resource index keeps the first row seen for each serverResId and
                        // skips rows whose serverResId is 0, so later items sharing a resource id
                        // are found only by item id.
                        if (!resIDRefTable.ContainsKey(x.infoList[i].serverResId) && x.infoList[i].serverResId != 0)
                        {
                            resIDRefTable[x.infoList[i].serverResId] = x.infoList[i];
                        }
                    }
                }

            }
        );
    }
    public EquipmentRef GetEquipmentRef(int _id)
    {
        if (!equipmentRefTable.ContainsKey(_id))
        {
            Debug.LogError("equipmentRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return equipmentRefTable[_id] as EquipmentRef;
    }
    /// <summary>
    /// Returns null without logging when no item uses that resource id, including 0, which is never
    /// indexed.
    /// </summary>
    public EquipmentRef GetEquipByResIDRef(int _resID)
    {
        if (!resIDRefTable.ContainsKey(_resID))
        {
            return null;
        }

        return resIDRefTable[_resID] as EquipmentRef;
    }
    /// <summary>
    /// Scans all items and returns a new list of those in the given family, in enumeration order;
    /// an empty list when none match.
    /// </summary>
    public List<EquipmentRef> GetEntourageCollection(EquipmentFamily _type)
    {
        List<EquipmentRef> _refList = new List<EquipmentRef>();
        foreach (EquipmentRef _refData in equipmentRefTable.Values)
        {
            if (_refData.family == _type)
            {
                _refList.Add(_refData);
            }
        }
        return _refList;
    }
    #endregion
    #endregion
}
