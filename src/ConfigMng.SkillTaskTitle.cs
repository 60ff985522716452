/*
 * Loads game configuration tables from files under Config/ in the persistent data path and answers
 * lookups against them, covering skills, runes, buffs, stars, store, mall, server messages,
 * sign-ins, tasks, system unlocks, traps, titles, guild technology, tips and trials. Every Init
 * method raises pendings, clears its table and asks AssetMng to load a typed table. The load
 * callback lowers pendings whatever the result, and only on success fills the table. Most tables
 * are keyed by one field of each row, so a later row with the same key replaces an earlier one;
 * tips are instead appended to a list in file order. Some loads also build second indexes: runes
 * by performance id, star properties as a list for threshold queries, and tasks as daily
 * kill-monster steps and first steps grouped by NPC and by type. Until a table's callback has run,
 * the table stays empty after its Clear, so lookups return null or empty results.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using System;

/// <summary>
/// 配置文件管理器
/// </summary>
public partial class ConfigMng
{
    //技能数据
    //-----------------------------
    public SkillMainConfigRef GetSkillMainConfigRef(int _id)
    {
        // Lookups check ContainsKey first so a missing id logs and returns null instead of
        // throwing; the as cast also yields null if the stored value is another type.
        if (!skillMainRefTable.ContainsKey(_id))
        {
            Debug.LogError("skillMainRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return skillMainRefTable[_id] as SkillMainConfigRef;
    }
    //获得指定职业的类型id列表按id排序
    public List<SkillMainConfigRef> GetProfSkillList(int _prof)
    {
        // A profession with no entry returns null rather than an empty list.
        if (skillProfRefTable.ContainsKey(_prof))
        {
            // The list is the one stored in the table, so the sort below reorders the cached list
            // in place and every later caller sees it sorted.
            var _reat = skillProfRefTable[_prof] as List<SkillMainConfigRef>;

            SkillMainConfigRef _tempRef = null;

            int _listCount = _reat.Count;
            // Bubble sort ascending by skillField: pass i pushes the largest remaining value to
            // index j - i, so the tail grows sorted. Rows swap only on strictly greater, so equal
            // skillField values keep their stored order; for example fields 3,1,3 become 1,3,3
            // with the two 3s in their original order. An empty or single-element list makes j at
            // most 0, so no pass runs.
            for (int i = 0, j = _listCount - 1; i < j; i++)
            {
                for (int k = 0; k < j - i; k++)
                {
                    if (_reat[k].skillField > _reat[k + 1].skillField)
                    {
                        _tempRef = _reat[k];
                        _reat[k] = _reat[k + 1];
                        _reat[k + 1] = _tempRef;
                    }
                }
            }
            return _reat;
        }

        return null;
    }
    //---------------------------
    public void InitSkillPerformanceRefTable()
    {
        // pendings counts loads whose callback has not run yet; it is lowered in the callback on
        // both success and failure, so a failed file still lets the count return to zero.
        pendings++;
        // Clearing before the load means a failed load leaves this table empty, not holding the
        // previous data.
        skillPerformanceRefTable.Clear();
        AssetMng.instance.LoadAsset<SkillPerformanceRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "skillPerformanceConfig" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Keyed by skillId with indexer assignment, so a duplicate skillId keeps the
                    // last row in the file.
                    skillPerformanceRefTable[x.infoList[i].skillId] = x.infoList[i];
                }
            }
        });
    }

    public SkillPerformanceRef GetSkillPerformanceRef(int _id)
    {
        if (!skillPerformanceRefTable.ContainsKey(_id))
        {
            Debug.LogError("skillPerformanceRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return skillPerformanceRefTable[_id] as SkillPerformanceRef;
    }
    //-----------------------
    public void InitSkillRuneRefTable()
    {
        pendings++;
        // Only skillRuneRefTable is cleared here; entries in skillRuneRefDic from an earlier load
        // stay unless a row with the same performanceID replaces them.
        skillRuneRefTable.Clear();
        AssetMng.instance.LoadAsset<SkillRuneRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "skillRuneConfig" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    skillRuneRefTable[x.infoList[i].runeId] = x.infoList[i];

                    // Both branches store the row, so when several runes share a performanceID the
                    // last one in the file is the one returned by
                    // GetSkillRuneRefAlongPerformanceID.
                    if (!skillRuneRefDic.ContainsKey(x.infoList[i].performanceID))
                    {
                        skillRuneRefDic.Add(x.infoList[i].performanceID, x.infoList[i]);
                    }
                    else
                    {
                        skillRuneRefDic[x.infoList[i].performanceID] = x.infoList[i];
                    }
                }
            }
        });
    }

    /// <summary>
    /// Reads the second rune index built during loading, keyed by performanceID rather than runeId;
    /// no cast is needed because values are stored typed.
    /// </summary>
    public SkillRuneRef GetSkillRuneRefAlongPerformanceID(int _performanceID)
    {
        if (!skillRuneRefDic.ContainsKey(_performanceID))
        {
            Debug.LogError("skillRuneRefDic 中找不到索引为" + _performanceID + "的配置!");
            return null;
        }
        return skillRuneRefDic[_performanceID];
    }

    public SkillRuneRef GetSkillRuneRef(int _id)
    {
        if (!skillRuneRefTable.ContainsKey(_id))
        {
            Debug.LogError("skillRuneRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return skillRuneRefTable[_id] as SkillRuneRef;
    }

    //技能等级配置---------------------
    public void InitSkillMainLvRefTable()
    {
        pendings++;
        skillMainLvRefTable.Clear();
        AssetMng.instance.LoadAsset<SkillMainLvRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "skillMainLvlConfig" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    skillMainLvRefTable[x.infoList[i].skillId] = x.infoList[i];
                }
            }
        });
    }
    public SkillMainLvRef GetSkillMainLvRef(int _skillID)
    {
        if (!skillMainLvRefTable.ContainsKey(_skillID))
        {
            Debug.LogError("SkillMainLvRef 中找不到索引为" + _skillID + "的配置!");
            return null;
        }
        return skillMainLvRefTable[_skillID] as SkillMainLvRef;
    }

    //武魂星级配置-------------------
    public void InitStarLevelRefTable()
    {
        pendings++;
        starLevelRefTable.Clear();
        AssetMng.instance.LoadAsset<StarLevelRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "starLevelConfig" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                foreach (var item in x.infoList)
                {
                    // Star level rows are keyed by starNum, so GetStarLevelRef takes a star count,
                    // not a row id.
                    starLevelRefTable[item.starNum] = item;
                }
            }
        });
    }

    public StarLevelRef GetStarLevelRef(int _id)
    {
        if (!starLevelRefTable.ContainsKey(_id))
        {
            Debug.LogError("starLevelRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return starLevelRefTable[_id] as StarLevelRef;
    }

    //技能buff配置--------------------

    public void InitSkillBuffRefTable()
    {
        pendings++;
        skillBuffRefTable.Clear();
        AssetMng.instance.LoadAsset<SkillBuffRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "buffConfig" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    skillBuffRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    public SkillBuffRef GetSkillBuffRef(int _id)
    {
        if (!skillBuffRefTable.ContainsKey(_id))
        {
            Debug.LogError("SkillBuffRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return skillBuffRefTable[_id] as SkillBuffRef;
    }

    //技能升级配置----------------------------------
    public void InitSkillLvDataRefTable()
    {
        pendings++;
        skillLvDataRefTable.Clear();
        AssetMng.instance.LoadAsset<SkillLvDataRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "skillLevelDataConfig" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    skillLvDataRefTable[x.infoList[i].skillId] = x.infoList[i];
                }
            }
        });
    }
    public SkillLvDataRef GetSkillLvDataRef(int _skillID)
    {
        if (!skillLvDataRefTable.ContainsKey(_skillID))
        {
            Debug.LogError("skillLvDataRef 中找不到索引为" + _skillID + "的配置!");
            return null;
        }
        return skillLvDataRefTable[_skillID] as SkillLvDataRef;
    }

    //商店格子配置------------------
    public void InitStoreCellRefTable()
    {
        pendings++;
        storeCellRefTable.Clear();
        AssetMng.instance.LoadAsset<StoreCellRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "storeCells" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    storeCellRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    public StoreCellRef GetStoreCellRef(int _id)
    {
        // Unlike most getters here, a missing store cell returns null without logging an error.
        if (storeCellRefTable.ContainsKey(_id))
        {
            StoreCellRef _ref = storeCellRefTable[_id] as StoreCellRef;
            return _ref;
        }
        return null;
    }

    //商城物品配置------------------
    public void InitMallRefTable()
    {
        pendings++;
        mallRefTable.Clear();
        AssetMng.instance.LoadAsset<StoreRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "storeConfig" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    mallRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    public StoreRef GetMallRef(int _id)
    {
        // A missing mall id returns null silently, matching GetStoreCellRef rather than the
        // logging getters.
        if (mallRefTable.ContainsKey(_id))
        {
            StoreRef _ref = mallRefTable[_id] as StoreRef;
            return _ref;
        }
        return null;
    }

    //服务器信息配置----------------
    public void InitServerMSGRefTable()
    {
        pendings++;
        serverMSGRefTable.Clear();
        // The server message table is read from the ErrorCodeConfig file and keyed by each row's
        // id.
        AssetMng.instance.LoadAsset<ServerMSGRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "ErrorCodeConfig" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    serverMSGRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    public ServerMSGRef GetServerMSGRef(int _id)
    {
        if (!serverMSGRefTable.ContainsKey(_id))
        {
            Debug.LogError("ServerMSGRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return serverMSGRefTable[_id] as ServerMSGRef;
    }

    //每日签到配置---------------
    public void InitSignsRefTable()
    {
        pendings++;
        signsRefTable.Clear();
        AssetMng.instance.LoadAsset<SignsRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "signs" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    signsRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }
    /// <summary>
    /// Returns the live sign-in table itself, so changes made by a caller are seen by every other
    /// reader.
    /// </summary>
    public FDictionary GetDailyCheckTable()
    {
        return signsRefTable;
    }
    public SignsRef GetDailyCheckRef(int _id)
    {
        if (!signsRefTable.ContainsKey(_id))
        {
            Debug.LogError("signsRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return signsRefTable[_id] as SignsRef;
    }

    //限时任务配置-------------
    public void InitLimitTaskRefTable()
    {
        pendings++;
        limitTaskRefTable.Clear();
        // The table is typed as RandomTaskRefTable and read from timelimittask, keyed by row id.
        AssetMng.instance.LoadAsset<RandomTaskRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "timelimittask" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    limitTaskRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    public RandomTaskRef GetLimitTaskRef(int _id)
    {
        if (!limitTaskRefTable.ContainsKey(_id))
        {
            Debug.LogError("limitTaskRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return limitTaskRefTable[_id] as RandomTaskRef;
    }

    //系统开启配置-------------------------
    public void InitSysOpenRefTable()
    {
        pendings++;
        sysOpenRefTable.Clear();
        AssetMng.instance.LoadAsset<SysOpenRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "sysOpen" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                foreach (var item in x.infoList)
                {
                    sysOpenRefTable[item.id] = item;
                }
            }
        });
    }

    public SysOpenRef GetSysOpenRef(int _id)
    {
        if (!sysOpenRefTable.ContainsKey(_id))
        {
            Debug.LogError("sysOpenRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return sysOpenRefTable[_id] as SysOpenRef;
    }
    /// <summary>
    /// Matches by sysId, not by table key, comparing against the enum's integer value. SysOpenList
    /// is rebuilt on every call, and the first matching row in the table's enumeration order wins;
    /// null when nothing matches.
    /// </summary>
    public SysOpenRef GetSysOpenRef(FunctionType type)
    {
        List<SysOpenRef> _sysopenList = Instance.SysOpenList();
        foreach (var item in _sysopenList)
        {
            if (item.sysId == (int)type)
            {
                return item;
            }
        }
        return null;
    }
    /// <summary>
    /// Unlike the FunctionType overload, this scan keeps going after a match, so when several rows
    /// share a sysID the last one in enumeration order is returned.
    /// </summary>
    public SysOpenRef GetSysOpenRefBySysID(int sysID)
    {
        SysOpenRef sysOpenRef = null;
        foreach (var item in sysOpenRefTable.Values)
        {
            if ((item as SysOpenRef).sysId == sysID)
            {
                sysOpenRef = item as SysOpenRef;
            }
        }
        return sysOpenRef;
    }
    /// <summary>
    /// Builds a new list on each call, so callers may change it without touching the table.
    /// </summary>
    public List<SysOpenRef> SysOpenList()
    {
        List<SysOpenRef> _items = new List<SysOpenRef>();
        foreach (var item in sysOpenRefTable.Values)
        {
            _items.Add(item as SysOpenRef);
        }
        return _items;
    }
    //获取因任务而开启的功能
    public List<int> GetTaskOpenSystemType(int _taskStep)
    {
        // The result is never null; a task step that opens nothing gives an empty list.
        List<int> _Systemlist = new List<int>();

        // Every row of the table is examined, whatever its id.
        foreach (var item in sysOpenRefTable.Values)
        {
            SysOpenRef _sysOpenRef = item as SysOpenRef;

            // A row may be added for any task step equal to its openTask, so several system ids
            // can come back for one step.
            if (_sysOpenRef.openTask == _taskStep)
            {
                _Systemlist.Add(_sysOpenRef.sysId);
            }
        }

        return _Systemlist;
    }

    //傀儡配置-------------
    public void InitSoulLinkRefTable()
    {
        pendings++;
        soulLinkRefTable.Clear();
        AssetMng.instance.LoadAsset<SoulLinkRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "soulLinkConfig" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    soulLinkRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    public SoulLinkRef GetSoulLinkRef(int _id)
    {
        // A missing soul link id returns null without logging.
        if (soulLinkRefTable.ContainsKey(_id))
        {
            return soulLinkRefTable[_id] as SoulLinkRef;
        }
        else { return null; }
    }

    public FDictionary GetSoulLinkRefTable()
    {
        return soulLinkRefTable;
    }

    //星级属性配置-------------------
    public void InitStarPropertyRefTable()
    {
        pendings++;
        starPropertyRefTable.Clear();
        // The sorted list is cleared together with the table so threshold queries never mix rows
        // from two loads.
        starPropertyRefList.Clear();

        AssetMng.instance.LoadAsset<StarPropertyRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "starProperty" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    starPropertyRefTable[x.infoList[i].starNum] = x.infoList[i];
                    // Each row is kept both in the table keyed by starNum and in
                    // starPropertyRefList, which the threshold queries below scan.
                    starPropertyRefList.Add(x.infoList[i]);
                }
            }
        });

        starPropertyRefList.Sort(SortRef);
    }

    public StarPropertyRef GetStarPropertyRef(int _star)
    {
        if (starPropertyRefTable.ContainsKey(_star))
        {
            return starPropertyRefTable[_star] as StarPropertyRef;
        }
        else
        {
            Debug.LogError("starPropertyRefTable 中找不到索引为" + _star + "的配置!");
            return null;
        }
    }

    /// <summary>
    /// Builds one line per property of the highest configured star threshold reached, as stat name,
    /// a plus sign and growth value, each ending in a newline; for example two properties give two
    /// lines. Below the lowest threshold the result is an empty string.
    /// </summary>
    public string GetStarAttri(int _starNum)
    {
        int _curlvNum = GetCurStarNumLv(_starNum);
        string _attriTypeName = string.Empty;

        if (_curlvNum > 0)
        {
            // GetCurStarNumLv only returns starNum values taken from starPropertyRefList, and the
            // table holds the same rows keyed by starNum, so this lookup finds a row when both
            // come from the same load.
            var _StarPropertyRef = GetStarPropertyRef(_curlvNum);
            for (int j = 0; j < _StarPropertyRef.propList.Count; j++)
            {
                // The stat name comes from the attribute type table via the property's tag.
                string _attriName = Instance.GetAttributeTypeRef(_StarPropertyRef.propList[j].tag).stats;
                string _attriValue = _StarPropertyRef.propList[j].growsValue.ToString();
                _attriTypeName += _attriName + "+" + _attriValue + "\n";
            }
        }

        return _attriTypeName;
    }

    /// <summary>
    /// Returns the largest configured starNum not above _starNum, or 0 if none qualifies. The check
    /// _curLvNum &lt;= starNum only lets the result move upward, so list order does not matter.
    /// Example with rows 5, 10, 20 and _starNum 12: row 5 sets 5, row 10 sets 10, row 20 fails 12
    /// &gt;= 20, result 10.
    /// </summary>
    public int GetCurStarNumLv(int _starNum)
    {
        int _curLvNum = 0;

        for (int i = 0; i < starPropertyRefList.Count; i++)
        {
            if (_starNum >= starPropertyRefList[i].starNum && _curLvNum <= starPropertyRefList[i].starNum)
            {
                _curLvNum = starPropertyRefList[i].starNum;
            }
        }

        return _curLvNum;
    }

    /// <summary>
    /// Finds the smallest configured starNum strictly above _curStarNum and returns its row, or
    /// null when none is higher. _curLvNum == 0 lets the first candidate in, and _curLvNum &gt;=
    /// starNum then keeps only smaller candidates. Example with rows 5, 10, 20 and _curStarNum 10:
    /// 5 and 10 are not above 10, so 20 is chosen.
    /// </summary>
    public StarPropertyRef GetNextStartRef(int _curStarNum)
    {
        StarPropertyRef _starProperRef = null;

        int _curLvNum = 0;

        for (int i = 0; i < starPropertyRefList.Count; i++)
        {
            if (_curStarNum < starPropertyRefList[i].starNum)
            {
                if (_curLvNum >= starPropertyRefList[i].starNum || _curLvNum == 0)
                    _curLvNum = starPropertyRefList[i].starNum;
            }
        }

        if (_curLvNum > 0 && _curStarNum != _curLvNum)
        {
            _starProperRef = GetStarPropertyRef(_curLvNum);
        }

        return _starProperRef;
    }



    /// <summary>
    /// Comparison for List.Sort giving ascending starNum: a negative result puts _ref1 first.
    /// </summary>
    protected int SortRef(StarPropertyRef _ref1, StarPropertyRef _ref2)
    {
        return _ref1.starNum - _ref2.starNum;
    }

    //功能预览配置-------------
    public void InitStoryRewardRefTable()
    {
        pendings++;
        functionRewardRefTable.Clear();
        AssetMng.instance.LoadAsset<StoryRewardRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "functionTrailerReward" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    functionRewardRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    public StoryRewardRef GetFunctionRewardRef(int _id)
    {
        if (functionRewardRefTable.ContainsKey(_id))
        {
            // The single-id overload returns null silently when the id is missing.
            return functionRewardRefTable[_id] as StoryRewardRef;
        }
        return null;
    }
    //重载
    public StoryRewardRef GetFunctionRewardRef(int _sort, int _step)
    {
        List<StoryRewardRef> _list = new List<StoryRewardRef>();

        foreach (StoryRewardRef _ref in functionRewardRefTable.Values)
        {
            if (_ref.sort == _sort)
            {
                _list.Add(_ref);
            }
        }
        for (int i = 0, j = _list.Count; i < j; i++)
        {
            if (_list[i].step == _step)
            {
                return _list[i];
            }
        }
        return null;
    }
    public FDictionary GetFunctionRewardRefTable()
    {
        return functionRewardRefTable;
    }

    //任务库配置---------------
    public void InitTaskConfigTable()
    {
        pendings++;
        taskConfigTable.Clear();
        dailyTaskRefList.Clear();
        startTaskDic.Clear();
        startTaskDicByType.Clear();
        // Four structures are cleared before the load because the callback fills all of them from
        // the same rows.
        AssetMng.instance.LoadAsset<TaskConfigRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "TaskConfig" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // InitData is run on each row before it is stored, so that row's step data is
                    // ready before stepList and GetTaskStepRef are read below.
                    x.infoList[i].InitData();
                    taskConfigTable[x.infoList[i].task] = x.infoList[i];

                    //单独整理每日任务表
                    for (int j = 0; j < x.infoList[i].stepList.Count; j++)
                    {
                        // Only KillMonster steps go into dailyTaskRefList, keyed by the step's own
                        // task field, so a later step with the same task value replaces an earlier
                        // one.
                        if (x.infoList[i].stepList[j].sort == TaskType.KillMonster)
                        {
                            dailyTaskRefList[x.infoList[i].stepList[j].task] = x.infoList[i].stepList[j];
                        }
                    }

                    // Step 1 is the step a player takes from an NPC; a task with no step 1 is left
                    // out of both start indexes.
                    TaskStepRef _first = x.infoList[i].GetTaskStepRef(1);

                    if (_first != null)
                    {
                        int _npcID = _first.takeFromNpc.npcID;
                        TaskType _type = _first.sort;

                        // Creates the NPC's list on first use, so each NPC id collects every first
                        // step given from that NPC, in file order.
                        if (!startTaskDic.ContainsKey(_npcID))
                        {
                            startTaskDic[_npcID] = new List<TaskStepRef>();
                        }

                        var _reat = startTaskDic[_npcID] as List<TaskStepRef>;

                        if (!startTaskDicByType.ContainsKey(_type))
                        {
                            startTaskDicByType[_type] = new List<TaskStepRef>();
                        }
                        // This assignment replaces the list put in place just above, so
                        // startTaskDicByType ends up holding a single TaskStepRef per type: the
                        // first step of the last task of that type in the file. TaskNpcID reads it
                        // that way.
                        startTaskDicByType[_type] = _first;

                        _reat.Add(_first);
                    }
                }
            }
        });
    }
    public TaskConfigRef GetTaskConfigRef(int _task)
    {
        if (!taskConfigTable.ContainsKey(_task))
        {
            Debug.LogError("taskConfigTable 中找不到索引为" + _task + "的配置!");
            return null;
        }
        return taskConfigTable[_task] as TaskConfigRef;
    }
    public TaskStepRef GetTaskStepRef(int _task, int _step)
    {
        if (!taskConfigTable.ContainsKey(_task))
        {
            Debug.LogError("taskConfigTable 中找不到索引为" + _task + "的配置!");
            return null;
        }
        // The null check covers a stored value that is not a TaskConfigRef, which the as cast
        // turns into null.
        TaskConfigRef _info = taskConfigTable[_task] as TaskConfigRef;
        if (_info == null)
        {
            return null;
        }
        // Step resolution is left to TaskConfigRef, which may itself return null for an unknown
        // step.
        return _info.GetTaskStepRef(_step);
    }
    /// <summary>
    /// 根据NPC获取接任务列表
    /// </summary>
    public List<TaskStepRef> GetStartTaskListFromNPC(int _npcID)
    {
        // An NPC that gives no starting task returns null, not an empty list, so callers must
        // check for null.
        if (!startTaskDic.ContainsKey(_npcID))
        {
            return null;
        }
        return startTaskDic[_npcID] as List<TaskStepRef>;
    }

    //临时的Npc任务建议
    public int TaskNpcID(TaskType _type)
    {
        TaskStepRef taskStepRef = null;
        // 0 stands for no NPC, both when the type has no entry and when the stored value is not a
        // TaskStepRef.
        if (!startTaskDicByType.ContainsKey(_type))
        {
            return 0;
        }
        taskStepRef = startTaskDicByType[_type] as TaskStepRef;

        return taskStepRef != null ? taskStepRef.takeFromNpc.npcID : 0;
    }

    /// <summary>
    /// Returns the live daily task index built during task loading, keyed by step task id and
    /// holding only KillMonster steps.
    /// </summary>
    public FDictionary GetDailyTaskRefList()
    {
        return dailyTaskRefList;
    }

    //陷阱配置表-------------
    public void InitTrapRefTable()
    {
        pendings++;
        trapRefTable.Clear();
        AssetMng.instance.LoadAsset<TrapRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "TrapConfig" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Traps are keyed by trapId rather than a general id field.
                    trapRefTable[x.infoList[i].trapId] = x.infoList[i];
                }
            }
        });
    }

    public TrapRef GetTrapRef(int _id)
    {
        if (!trapRefTable.ContainsKey(_id))
        {
            Debug.LogError("trapRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return trapRefTable[_id] as TrapRef;
    }

    //称号道具
    public void InitTitleRefTable()
    {
        pendings++;
        titleRefTable.Clear();
        AssetMng.instance.LoadAsset<TitlesRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "title" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    titleRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }
    public TitlesRef GetTitlesRef(int _id)
    {
        if (!titleRefTable.ContainsKey(_id))
        {
            Debug.LogError("titleRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return titleRefTable[_id] as TitlesRef;
    }
    /// <summary>
    /// Returns the live title table itself, not a copy.
    /// </summary>
    public FDictionary GetTitlesRefTable()
    {
        return titleRefTable;
    }

    //称号升级
    public void InitTitleLevRefTable()
    {
        pendings++;
        titleLevRefTable.Clear();
        AssetMng.instance.LoadAsset<TitleLevRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "titlelv" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Title upgrade rows are keyed by lev, so GetTitleLevRef expects a level, not
                    // a row id.
                    titleLevRefTable[x.infoList[i].lev] = x.infoList[i];
                }
            }
        });
    }
    public TitleLevRef GetTitleLevRef(int _id)
    {
        if (!titleLevRefTable.ContainsKey(_id))
        {
            Debug.LogError("titleLevRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return titleLevRefTable[_id] as TitleLevRef;
    }

    //军团科技经验配置
    public void InitGuildTecExpRefTable()
    {
        pendings++;
        guildTecExpRefTable.Clear();
        AssetMng.instance.LoadAsset<TechnologyExpRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "technologyExp" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {

                    // InitData is called on each row before storing it, so its step lookups are
                    // ready before GetTechnologyExpRef reads them.
                    x.infoList[i].InitData();
                    guildTecExpRefTable[x.infoList[i].technologyId] = x.infoList[i];
                }
            }
        });

    }
    /// <summary>
    /// Two-step lookup: the technology id picks a row, then the row resolves the level through
    /// GetMasteryStepRef. A missing id logs and returns null, and a stored value of another type
    /// also gives null.
    /// </summary>
    public TechnologyStepRef GetTechnologyExpRef(int _id, int _lev)
    {
        if (!guildTecExpRefTable.ContainsKey(_id))
        {
            Debug.LogError("没有找到配置为" + _id + "的配置！");
            return null;
        }
        TechnologyExpRef _technologyExpRef = guildTecExpRefTable[_id] as TechnologyExpRef;

        if (_technologyExpRef != null)
        {
            return _technologyExpRef.GetMasteryStepRef(_lev);

        }
        return null;

    }

    //军团科技配置
    public void InitGuildTecRefTable()
    {
        pendings++;
        guildTecRefTable.Clear();
        AssetMng.instance.LoadAsset<TechnologyRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "technology" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    guildTecRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }
    public TechnologyRef GetTechnologyRef(int _id)
    {
        // A missing technology id returns null without logging.
        if (guildTecRefTable.ContainsKey(_id))
        {
            TechnologyRef _ref = guildTecRefTable[_id] as TechnologyRef;
            return _ref;
        }
        return null;
    }
    public FDictionary GetTechnologyRefTable()
    {
        return guildTecRefTable;
    }


    /// <summary>
    /// Tips配置文件加载
    /// </summary>
    public void InitTipsRefTable()
    {
        pendings++;
        tipsRefTable.Clear();
        AssetMng.instance.LoadAsset<TipsRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "tips" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Tips go into a list in file order rather than a keyed table, so duplicates
                    // are kept and position matters: index 0 is the one GetOnCreateTip uses.
                    tipsRefTable.Add(x.infoList[i]);
                }
            }
        });
    }

    /// <summary>
    /// 获取第一条Tip
    /// </summary>
    public string GetOnCreateTip()
    {
        // The null test guards a list that may not exist; an empty list also returns null so
        // callers must check before showing text.
        if (tipsRefTable == null || tipsRefTable.Count == 0)
            return null;

        return tipsRefTable[0].tips;
    }

    /// <summary>
    /// 随机获取一条Tip
    /// </summary>
    /// <returns>memebr tips</returns>
    public string GetRandomTipsRef()
    {
        if (tipsRefTable ==null || tipsRefTable.Count == 0)
            return null;

        // maxCount is the last valid index. When it is above 1, Next(1, maxCount + 1) picks from 1
        // to maxCount inclusive, leaving out index 0, which GetOnCreateTip returns. Example: 5
        // tips give maxCount 4 and an index from 1 to 4; with 1 or 2 tips maxCount is at most 1,
        // so index stays 0.
        int maxCount = tipsRefTable.Count -1;
        int index = 0;
        // A new Random is created on each call rather than kept as a field.
        System.Random rd = new System.Random();
        if(maxCount>1)
        {
            index = rd.Next(1, maxCount + 1);
        }
        return tipsRefTable[index].tips;
    }

    /// <summary>
    /// 试炼塔配置
    /// </summary>
    public void InitTrialsGroupRefTable()
    {
        pendings++;
        trialsGroupRefTable.Clear();
        AssetMng.instance.LoadAsset<TrialsRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "trialsConfig" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Trial rows are keyed by trialId.
                    trialsGroupRefTable[x.infoList[i].trialId] = x.infoList[i];
                }
            }
        });
    }
    public TrialsRef GetTrialsGroupRef(int _id)
    {
        if (!trialsGroupRefTable.ContainsKey(_id))
        {
            Debug.LogError("trialsGroupRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return trialsGroupRefTable[_id] as TrialsRef;
    }
    public FDictionary GetTrialsGroupRefTable()
    {
        return trialsGroupRefTable;
    }

    /// <summary>
    /// Counts distinct trialId keys, so duplicate trial rows in the file are counted once.
    /// </summary>
    public int GetTrialsGroupRefTableLength()
    {
        return trialsGroupRefTable.Count;
    }
}
