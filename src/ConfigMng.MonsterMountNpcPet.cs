/*
 * Loads a set of configuration tables asynchronously and answers lookups against them. Each Init
 * method increments the shared pendings counter and clears its dictionaries. It then asks AssetMng
 * to load a table asset from the Config/ folder under the persistent data path, named by the file
 * stem plus the shared extension. The load callback decrements pendings and, only on success,
 * fills the dictionaries from the asset's infoList, each keyed by one field of the row. Getters
 * read those dictionaries afterwards, so a lookup made before its callback has run finds the table
 * cleared or empty.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class ConfigMng
{
        #region //monster
    /// <summary>
    /// The rows are keyed by id through indexer assignment. A later row with the same id overwrites
    /// an earlier one, so the last one in infoList wins. If the load fails, the table stays empty
    /// after the Clear.
    /// </summary>
    public void InitMonsterTable()
    {
        // The count goes up before the request is issued, so it already covers this load when the
        // callback decrements it.
        pendings++;
        monsterTable.Clear();
        AssetMng.instance.LoadAsset<MonsterRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "MonsterConfig" + extension,
            (x, y) =>
        {
            // The decrement comes before the result check, so a failed load still releases its
            // count and the counter stays balanced.
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    monsterTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// A missing id logs an error and returns null. This includes any id asked for before
    /// InitMonsterTable's callback has filled the table.
    /// </summary>
    public MonsterRef GetMonsterRef(int _id)
    {
        if (!monsterTable.ContainsKey(_id))
        {
            Debug.LogError("monsterTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return monsterTable[_id] as MonsterRef;
    }

    /// <summary>
    /// 配置加载
    /// </summary>
    public void InitMonsterDistributionRef()
    {
        // Two tables are rebuilt from the same rows: one keyed by row id and one that groups the
        // rows into per-scene lists keyed by sceneId.
        pendings++;
        monsterDistributionTable.Clear();
        sceneMonsterDistributionRefTable.Clear();
        AssetMng.instance.LoadAsset<MonsterDistributionRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "MonsterDistributionConfig" + extension,
            (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                // The first pass collapses duplicate ids, keeping the last row for each id.
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    monsterDistributionTable[x.infoList[i].id] = x.infoList[i];
                }
                // The second pass is separate and does not deduplicate. Two rows sharing an id but
                // listed twice are both appended to their scene's list, in infoList order.
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    List<MonsterDistributionRef> monsterList = null;
                    if (!sceneMonsterDistributionRefTable.ContainsKey(x.infoList[i].sceneId))
                    {
                        monsterList = new List<MonsterDistributionRef>();
                        sceneMonsterDistributionRefTable[x.infoList[i].sceneId] = new List<MonsterDistributionRef>();
                    }
                    // The list is always read back from the table, so each row lands in the list
                    // stored for its scene. For example, rows with sceneId 3, 3, 7 leave scene 3
                    // with two entries and scene 7 with one.
                    monsterList = sceneMonsterDistributionRefTable[x.infoList[i].sceneId] as List<MonsterDistributionRef>;
                    monsterList.Add(x.infoList[i]);
                }
            }
        });
    }

    /// <summary>
    /// 单个怪物配置信息
    /// </summary>
    public MonsterDistributionRef GetMonsterDistributionRef(int _id)
    {
        // Looks the row up by its id and logs an error, returning null, when it is absent.
        if (!monsterDistributionTable.ContainsKey(_id))
        {
            Debug.LogError("monsterDistributionTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return monsterDistributionTable[_id] as MonsterDistributionRef;
    }

    /// <summary>
    /// 指定场景怪物列表
    /// </summary>
    public List<MonsterDistributionRef> GetMonsterDistributionRefByScene(int _sceneID)
    {
        // The list returned is the same instance stored in the table, so changes a caller makes to
        // it show up in later lookups for that scene.
        if (sceneMonsterDistributionRefTable.ContainsKey(_sceneID))
        {
            return sceneMonsterDistributionRefTable[_sceneID] as List<MonsterDistributionRef>;
        }
        // An unknown scene gets a fresh empty list rather than null, and nothing is logged.
        // Callers can iterate the result without a null check.
        return new List<MonsterDistributionRef>();
    }


    #endregion
        #region //mail
    /// <summary>
    /// Mail rows are keyed by id from the "mail" asset, with the same overwrite-on-duplicate
    /// behaviour as the other tables.
    /// </summary>
    public void InitMailRefTable()
    {
        pendings++;
        mailTable.Clear();
        AssetMng.instance.LoadAsset<MailRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "mail" + extension,
            (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    mailTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// A missing mail id logs an error and returns null.
    /// </summary>
    public MailRef GetMailRef(int _id)
    {
        if (!mailTable.ContainsKey(_id))
        {
            Debug.LogError("mailTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return mailTable[_id] as MailRef;
    }


    #endregion
    #region//坐骑
    /// <summary>
    /// Mount rows are keyed by their level field, not by an id. A duplicate level keeps the last
    /// row.
    /// </summary>
    public void InitMountRefTable()
    {
        pendings++;
        mountRefTable.Clear();
        AssetMng.instance.LoadAsset<MountRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "MOUNT" + extension,
            (x, y) =>
            {
                pendings--;
                if (y == EResult.Success)
                {
                    for (int i = 0; i < x.infoList.Count; i++)
                    {
                        mountRefTable[x.infoList[i].level] = x.infoList[i];
                    }
                }
            });
    }

    /// <summary>
    /// The argument is matched against the level key used in InitMountRefTable. A miss returns null
    /// without logging.
    /// </summary>
    public MountRef GetMountRef(int _id)
    {
        if (mountRefTable.ContainsKey(_id))
        {
            MountRef monut = mountRefTable[_id] as MountRef;
            return monut;
        }
        return null;
    }

    /// <summary>
    /// Returns the number of distinct levels loaded. This is 0 before the load completes, after a
    /// failed load, or when the field is null.
    /// </summary>
    public int GetMountCount()
    {
        if (mountRefTable != null)
        {
            return mountRefTable.Count;
        }
        return 0;
    }
    /// <summary>
    /// Equipment rows are keyed by id.
    /// </summary>
    public void InitMountEqRefTable()
    {
        pendings++;
        mountEqRefTable.Clear();
        AssetMng.instance.LoadAsset<MountequipRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "monutequipment" + extension,
            (x, y) =>
            {
                pendings--;
                if (y == EResult.Success)
                {
                    for (int i = 0; i < x.infoList.Count; i++)
                    {
                        mountEqRefTable[x.infoList[i].id] = x.infoList[i];
                    }
                }
            });
    }


    /// <summary>
    /// A miss returns null without logging.
    /// </summary>
    public MountequipRef GetMountEqRef(int _id)
    {
        if (mountEqRefTable.ContainsKey(_id))
        {
            MountequipRef monut = mountEqRefTable[_id] as MountequipRef;
            return monut;
        }
        return null;
    }
    /// <summary>
    /// Hands out the live dictionary rather than a copy. A later InitMountEqRefTable clears and
    /// refills the same object the caller is holding.
    /// </summary>
    public FDictionary GetMountEqRefTable()
    {
        return mountEqRefTable;
    }

    /// <summary>
    /// Each illusion row is indexed twice, by id and by hechengID. This lets GetMountIllusionRef
    /// and GetMountPieceRef reach the same row through either key.
    /// </summary>
    public void InitMountIllusionRefTable()
    {
        pendings++;
        mountIllusionRefTable.Clear();
        mountPieceRefTable.Clear();
        AssetMng.instance.LoadAsset<MountIllusionRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "Illusion" + extension,
            (x, y) =>
            {
                pendings--;
                if (y == EResult.Success)
                {
                    for (int i = 0; i < x.infoList.Count; i++)
                    {
                        mountIllusionRefTable[x.infoList[i].id] = x.infoList[i];
                        // A duplicate hechengID overwrites, so only the last row with that value
                        // can be found through GetMountPieceRef.
                        mountPieceRefTable[x.infoList[i].hechengID] = x.infoList[i];
                    }
                }
            });
    }
    /// <summary>
    /// The argument is a hechengID value, not an illusion id. A miss returns null silently.
    /// </summary>
    public MountIllusionRef GetMountPieceRef(int _id)
    {
        if (mountPieceRefTable.ContainsKey(_id))
        {
            MountIllusionRef piece = mountPieceRefTable[_id] as MountIllusionRef;
            return piece;
        }
        return null;
    }

    /// <summary>
    /// Looks the row up by illusion id and returns null without logging on a miss.
    /// </summary>
    public MountIllusionRef GetMountIllusionRef(int _id)
    {
        if (mountIllusionRefTable.ContainsKey(_id))
        {
            MountIllusionRef monut = mountIllusionRefTable[_id] as MountIllusionRef;
            return monut;
        }
        return null;
    }

    /// <summary>
    /// Scans every row for one whose illusionltem equals the argument and returns the first match
    /// in the table's key enumeration order. When none matches, it logs an error and returns null.
    /// </summary>
    public MountIllusionRef GetMountIllusionRefByItemID(int _itemId)
    {
        foreach (int key in mountIllusionRefTable.Keys)
        {
            MountIllusionRef info = mountIllusionRefTable[key] as MountIllusionRef;
            if (info.illusionltem == _itemId)
            {
                return info;
            }
        }
        Debug.LogError("mountIllusionRefTable表中没有物品id为 " + _itemId + "的幻化");
        return null;
    }

    /// <summary>
    /// Returns the live id-keyed illusion table, not the hechengID index.
    /// </summary>
    public FDictionary GetMountIllusionRefTabel()
    {
        return mountIllusionRefTable;
    }

        #endregion
    #region//货源坐标
    /// <summary>
    /// Source rows are keyed by id.
    /// </summary>
    public void InitSourceRefTable()
    {
        pendings++;
        sourceRefTable.Clear();
        AssetMng.instance.LoadAsset<SourceRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "sourceConfig" + extension,
            (x, y) =>
            {
                pendings--;
                if (y == EResult.Success)
                {
                    for (int i = 0; i < x.infoList.Count; i++)
                    {
                        sourceRefTable[x.infoList[i].id] = x.infoList[i];
                    }
                }
            });
    }

    /// <summary>
    /// A missing id logs an error and returns null.
    /// </summary>
    public SourceRef GetSourceRef(int _id)
    {
        if (!sourceRefTable.ContainsKey(_id))
        {
            Debug.LogError("sourceRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return sourceRefTable[_id] as SourceRef;
    }

    #endregion
    #region//用预览材料可熏香解锁时间

    /// <summary>
    /// Rows from "lightBathConfig" are keyed by their item field, so lookups take an item id.
    /// </summary>
    public void InitMainCityHangUpRefTable()
    {
        pendings++;
        mainCityHangUpRefTable.Clear();
        AssetMng.instance.LoadAsset<MainCityHangUpRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "lightBathConfig" + extension,
            (x, y) =>
            {
                pendings--;
                if (y == EResult.Success)
                {
                    for (int i = 0; i < x.infoList.Count; i++)
                    {
                        mainCityHangUpRefTable[x.infoList[i].item] = x.infoList[i];
                    }
                }
            });
    }

    /// <summary>
    /// The argument must be an item value as stored in the row's item field. A miss logs an error
    /// and returns null.
    /// </summary>
    public MainCityHangUpRef GetMainCityHangUpRef(int _itemId)
    {
        if (!mainCityHangUpRefTable.ContainsKey(_itemId))
        {
            Debug.LogError("mainCityHangUpRefTable 中找不到索引为" + _itemId + "的配置!");
            return null;
        }
        return mainCityHangUpRefTable[_itemId] as MainCityHangUpRef;
    }

    #endregion
    #region  坐骑还有些觉醒逻辑
    /// <summary>
    /// Rows are stored by id, but the getter below does not use that key.
    /// </summary>
    public void InitMountAwakenSatrRefTable()
    {
        pendings++;
        mountAwakenSatrRefTable.Clear();
        AssetMng.instance.LoadAsset<MountAwakenSatrRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "starLev" + extension,
            (x, y) =>
            {
                pendings--;
                if (y == EResult.Success)
                {
                    for (int i = 0; i < x.infoList.Count; i++)
                    {
                        mountAwakenSatrRefTable[x.infoList[i].id] = x.infoList[i];
                    }
                }
            });
    }
    /// <summary>
    /// Scans all rows for the first one matching both quality and star. For example, quality 4 and
    /// star 2 returns the first row the enumeration yields with exactly those two values. With no
    /// match, it logs both values and returns null.
    /// </summary>
    public MountAwakenSatrRef GetMountAwakenSatrRef(int _quality, int _star)
    {
        foreach (MountAwakenSatrRef info in mountAwakenSatrRefTable.Values)
        {
            if (info.quality == _quality && info.star == _star)
            {
                return info;
            }
        }
        Debug.LogError("坐骑觉醒中找不到品质为" + _quality + " ,星级为" + _star + "的配置!");
        return null;
    }
    #endregion
    #region//NPC

    /// <summary>
    /// NPC rows are keyed by id.
    /// </summary>
    public void InitNPCRefTable()
    {
        pendings++;
        npcRefTable.Clear();
        AssetMng.instance.LoadAsset<SceneNPCRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "SceneNPCConfig" + extension,
            (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    npcRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// A missing id logs an error and returns null.
    /// </summary>
    public SceneNPCRef GetNPCRef(int _id)
    {
        if (!npcRefTable.ContainsKey(_id))
        {
            Debug.LogError("npcRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return npcRefTable[_id] as SceneNPCRef;
    }
    /// <summary>
    /// Returns the live NPC table object, which is emptied and refilled by any later
    /// InitNPCRefTable.
    /// </summary>
    public FDictionary GetNpcRefTable()
    {
        return npcRefTable;
    }

    /// <summary>
    /// NPC type rows are keyed by id.
    /// </summary>
    public void InitNPCTypeRefTable()
    {
        pendings++;
        npcTypeRefTable.Clear();
        AssetMng.instance.LoadAsset<NPCTypeRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "NpcType" + extension,
        (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    npcTypeRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// A missing id logs an error and returns null.
    /// </summary>
    public NPCTypeRef GetNPCTypeRef(int _id)
    {
        if (!npcTypeRefTable.ContainsKey(_id))
        {
            Debug.LogError("npcTypeRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return npcTypeRefTable[_id] as NPCTypeRef;
    }

    /// <summary>
    /// Action rows are keyed by actionId, not id. Lookups through GetNPCActionRef therefore take an
    /// action id.
    /// </summary>
    public void InitNPCActionRefTable()
    {
        pendings++;
        npcActionRefTable.Clear();
        AssetMng.instance.LoadAsset<NPCActionRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "NPCActionConfig" + extension,
        (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    npcActionRefTable[x.infoList[i].actionId] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// A missing action id logs an error and returns null.
    /// </summary>
    public NPCActionRef GetNPCActionRef(int _id)
    {
        if (!npcActionRefTable.ContainsKey(_id))
        {
            Debug.LogError("npcActionRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return npcActionRefTable[_id] as NPCActionRef;
    }

    /// <summary>
    /// AI rows are keyed by id.
    /// </summary>
    public void InitNPCAIRefTable()
    {
        pendings++;
        npcAIRefTable.Clear();
        AssetMng.instance.LoadAsset<NPCAIRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "NPCAIConfig" + extension,
        (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    npcAIRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// A missing id logs an error and returns null.
    /// </summary>
    public NPCAIRef GetNPCAIRef(int _id)
    {
        if (!npcAIRefTable.ContainsKey(_id))
        {
            Debug.LogError("npcAIRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return npcAIRefTable[_id] as NPCAIRef;
    }
    /// <summary>
    /// Compares the argument with each row's npcId field rather than the table key. It returns the
    /// first match in enumeration order, or logs and returns null.
    /// </summary>
    public NPCAIRef GetNPCAIRefByType(int _type)
    {
        foreach (NPCAIRef info in npcAIRefTable.Values)
        {
            if (info.npcId == _type)
            {
                return info;
            }
        }
        Debug.LogError("npcAIRefTable 中找不到索引为" + _type + "的配置!");
        return null;
    }

    #endregion
    #region//
    /// <summary>
    /// Guide rows are keyed by id.
    /// </summary>
    public void InitNewguideRefTable()
    {
        pendings++;
        newguideRefTable.Clear();
        AssetMng.instance.LoadAsset<NewGuideRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "newbeeguild" + extension,
            (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    newguideRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// A missing id logs an error and returns null.
    /// </summary>
    public NewGuideRef GetNewGuideRef(int _id)
    {
        if (!newguideRefTable.ContainsKey(_id))
        {
            Debug.LogError("newguideRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return newguideRefTable[_id] as NewGuideRef;
    }

    /// <summary>
    /// Builds a new list on every call, in the table's value enumeration order. Callers may change
    /// it without affecting the table.
    /// </summary>
    public List<NewGuideRef> NewGuideList()
    {
        List<NewGuideRef> newGuideList = new List<NewGuideRef>();
        foreach (object ref1 in newguideRefTable.Values)
        {
            newGuideList.Add(ref1 as NewGuideRef);
        }
        return newGuideList;
    }
    /// <summary>
    /// 主线任务步骤新手引导
    /// </summary>
    /// <param name="_taskStep"></param>
    /// <returns></returns>
    public List<int> GetTaskGuideType(int _taskStep)
    {
        // Holds the taskStep values collected from the matching guide rows.
        List<int> taskGuideType = new List<int>();
        // Every guide id in the table is probed, in ascending id order.
        List<int> guideIds = new List<int>();
        // The keys are copied into a separate list before sorting.
        foreach (int key in newguideRefTable.Keys)
        {
            guideIds.Add(key);
        }
        // Sorting makes the result follow ascending guide id rather than dictionary order.
        guideIds.Sort();
        for (int i = 0; i < guideIds.Count; i++)
        {
            // Checked so that only ids present in the table are read.
            if (newguideRefTable.ContainsKey(guideIds[i]))
            {
                NewGuideRef guideRef = newguideRefTable[guideIds[i]] as NewGuideRef;
                // The row's taskID is compared with the argument, and its taskStep is what gets
                // collected. For example, guide 4 (taskID 10, taskStep 2) and guide 2 (taskID 10,
                // taskStep 1) yield [1, 2] for argument 10.
                if (guideRef.taskID == _taskStep)
                {
                    taskGuideType.Add(guideRef.taskStep);
                }
            }
        }
        // With no matches the list is empty, never null.
        return taskGuideType;
    }
    #endregion
    #region//
    /// <summary>
    /// Counts the distinct ids loaded into the name table. It is 0 before the load finishes or
    /// after a failure.
    /// </summary>
    public int NameNumb
    {
        get
        {
            return nameRefTable.Count;
        }
    }

    public void InitNameRefTable()
    {
        pendings++;
        nameRefTable.Clear();
        AssetMng.instance.LoadAsset<EnterNameRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "EnternameConfig" + extension,
            (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                // Rows are keyed by id with overwrite on duplicates, the same as the for-loop
                // loaders.
                foreach (EnterNameRef info in x.infoList)
                {
                    nameRefTable[info.id] = info;
                }
            }
        });
    }

    /// <summary>
    /// A missing id logs an error and returns null.
    /// </summary>
    public EnterNameRef GetNameRef(int _id)
    {
        if (!nameRefTable.ContainsKey(_id))
        {
            Debug.LogError("nameRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return nameRefTable[_id] as EnterNameRef;
    }

    #endregion
    #region  //onlinereward


    /// <summary>
    /// Online reward rows are keyed by id.
    /// </summary>
    public void InitOnlineRewardRefTable()
    {
        pendings++;
        onlineRefTable.Clear();
        AssetMng.instance.LoadAsset<OnlineRewardRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "onlineReward" + extension,
            (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    onlineRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// A missing id logs an error and returns null.
    /// </summary>
    public OnlineRewardRef GetOnlineRef(int _id)
    {
        if (!onlineRefTable.ContainsKey(_id))
        {
            Debug.LogError("onlineRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return onlineRefTable[_id] as OnlineRewardRef;
    }
    /// <summary>
    /// Returns the live online reward table.
    /// </summary>
    public FDictionary GetOnlineRewardTable()
    {
        return onlineRefTable;
    }

    #endregion
    #region  竞技场赛季奖励

    /// <summary>
    /// Arena season reward rows are keyed by id. This table is reached only through
    /// GetArenaSeasonRewardTable, with no single-row getter.
    /// </summary>
    public void InitArenaSeasonRewardsRefTable()
    {
        pendings++;
        arenaSeasonRewardsRefTable.Clear();
        AssetMng.instance.LoadAsset<ArenaSeasonRewardsRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "arenaseasonawards" + extension,
             (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    arenaSeasonRewardsRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// Returns the live dictionary, which a later init clears and refills.
    /// </summary>
    public FDictionary GetArenaSeasonRewardTable()
    {
        return arenaSeasonRewardsRefTable;
    }
    #endregion
    #region// 离线奖励
    /// <summary>
    /// Offline reward rows are keyed by their ID field.
    /// </summary>
    public void InitOutlineRewardRefTable()
    {
        pendings++;
        outlineRefTable.Clear();
        AssetMng.instance.LoadAsset<OutLineRewardRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "OutLineReward" + extension,
            (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    outlineRefTable[x.infoList[i].ID] = x.infoList[i];
                }
            }
        });
    }
    /// <summary>
    /// Returns the live offline reward table.
    /// </summary>
    public FDictionary GetOutlineRewardTable()
    {
        return outlineRefTable;
    }
    #endregion
   #region//
    /// <summary>
    /// Player config rows are keyed by id.
    /// </summary>
    public void InitPlayerConfigRefTable()
    {
        pendings++;
        playerConfigRefTable.Clear();
        AssetMng.instance.LoadAsset<PlayerConfigRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "PlayerCharConfig" + extension,
            (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    playerConfigRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// A missing id logs an error and returns null.
    /// </summary>
    public PlayerConfig GetPlayerConfig(int _id)
    {
        if (!playerConfigRefTable.ContainsKey(_id))
        {
            Debug.LogError("PlayerConfigRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return playerConfigRefTable[_id] as PlayerConfig;
    }
   #endregion
    #region  
    /// <summary>
    /// Experience rows are keyed by level, so each level has at most one row, the last in the list.
    /// </summary>
    public void InitPlayerExpRefTable()
    {
        pendings++;
        playerExpRefTable.Clear();
        AssetMng.instance.LoadAsset<PlayerExpRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "playerExpConfig" + extension,
            (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    playerExpRefTable[x.infoList[i].level] = x.infoList[i];
                }
            }
        });
    }


    /// <summary>
    /// The argument is a level. A missing level logs an error and returns null.
    /// </summary>
    public PlayerExpRef GetPlayerExpRef(int _Lv)
    {
        if (!playerExpRefTable.ContainsKey(_Lv))
        {
            Debug.LogError("PlayerExpRefTable 中找不到索引为" + _Lv + "的配置!");
            return null;
        }
        return playerExpRefTable[_Lv] as PlayerExpRef;
    }

    /// <summary>
    /// Returns the number of distinct levels stored, which is 0 until the load succeeds.
    /// </summary>
    public int GetPlayerExpRefTableCount()
    {
        return playerExpRefTable.Count;
    }
    #endregion
    #region//氛围泡泡

    /// <summary>
    /// Bubble rows are keyed by id.
    /// </summary>
    public void InitBubbleRefTable()
    {
        pendings++;
        bubbleRefTable.Clear();
        AssetMng.instance.LoadAsset<BubbleRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "PopoConfig" + extension,
        (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    bubbleRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// A missing id logs an error and returns null.
    /// </summary>
    public BubbleRef GetBubbleRef(int _id)
    {
        if (!bubbleRefTable.ContainsKey(_id))
        {
            Debug.LogError("bubbleRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return bubbleRefTable[_id] as BubbleRef;
    }

    #endregion
    #region//pet
    /// <summary>
    /// Pet rows are keyed by id.
    /// </summary>
    public void InitPetRefTable()
    {
        pendings++;
        petRefTable.Clear();

        AssetMng.instance.LoadAsset<PetRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "pet" + extension,
            (x, y) =>
            {
                pendings--;
                if (y == EResult.Success)
                {
                    for (int i = 0; i < x.infoList.Count; i++)
                    {
                        petRefTable[x.infoList[i].id] = x.infoList[i];
                    }
                }
            });
    }

    /// <summary>
    /// A miss returns null without logging.
    /// </summary>
    public PetRef GetPetRef(int _id)
    {
        if (petRefTable.ContainsKey(_id))
        {
            PetRef monut = petRefTable[_id] as PetRef;
            return monut;
        }
        return null;
    }

    /// <summary>
    /// Scans the rows for the first whose item_id equals the argument. It returns null silently
    /// when none does.
    /// </summary>
    public PetRef GetPetRefByItemId(int _itemId)
    {
        foreach (int key in petRefTable.Keys)
        {
            PetRef petRef = petRefTable[key] as PetRef;
            if (petRef.item_id == _itemId)
            {
                return petRef;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the live pet table.
    /// </summary>
    public FDictionary GetPetRefTabel()
    {
        return petRefTable;
    }
    #endregion
    #region  //petLv

    /// <summary>
    /// Pet level rows are keyed by id, which is distinct from the petlv field.
    /// </summary>
    public void InitPetLvRefTable()
    {
        pendings++;
        petLvRefTable.Clear();
        AssetMng.instance.LoadAsset<PetLvRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "petlv" + extension,
            (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    petLvRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// Searches by the petlv field, not by key, returning the first match in enumeration order or
    /// null.
    /// </summary>
    public PetLvRef GetPetLvRef(int _lv)
    {
        foreach (object info in petLvRefTable.Values)
        {
            PetLvRef t = info as PetLvRef;
            if (t.petlv == _lv)
            {
                return t;
            }
        }
        return null;
    }
    /// <summary>
    /// Uses a direct key lookup by row id, unlike GetPetLvRef's scan by petlv.
    /// </summary>
    public PetLvRef GetUnLockPetLvRef(int _id)
    {
        if (petLvRefTable.ContainsKey(_id))
        {

            return petLvRefTable[_id] as PetLvRef;

        }
        return null;
    }

    /// <summary>
    /// Returns the live pet level table.
    /// </summary>
    public FDictionary GetPetLvRefTabel()
    {
        return petLvRefTable;
    }

    #endregion

    #region 
    /// <summary>
    /// Parameter rows are indexed both by id and by their des string. Once filled, the loader also
    /// sets the camera type from one of these rows.
    /// </summary>
    public void InitParaRefTable()
    {
        pendings++;
        paraRefTable.Clear();
        paraDesRefTable.Clear();
        AssetMng.instance.LoadAsset<ParaConfigRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "paraConfig" + extension,
            (x, y) =>
            {
                pendings--;
                if (y == EResult.Success)
                {
                    for (int i = 0; i < x.infoList.Count; i++)
                    {
                        paraRefTable[x.infoList[i].id] = x.infoList[i];
                        // A duplicate des value overwrites, leaving only the last row reachable by
                        // that string.
                        paraDesRefTable[x.infoList[i].des] = x.infoList[i];
                    }
                    // This runs only inside the success branch, after both indexes are complete,
                    // so the lookup sees this load's rows.
                    ParaConfigRef info = Instance.GetParaRef(1026);
                    // The config value is applied only when PlayerPrefs holds nothing under the
                    // CAMERA_TYPE key. A stored value is left alone.
                    if (!PlayerPrefs.HasKey(SystemSettingMng.CAMERA_TYPE))
                    {
                        // The row's val is cast to int, then reduced by one. For example, a val of
                        // 3 gives camera type 2.
                        GameCenter.systemSettingMng.CameraType = (int)info.val - 1;
                    }


                }

            });
    }

    /// <summary>
    /// A miss returns null without logging.
    /// </summary>
    public ParaConfigRef GetParaRef(int _id)
    {
        if (paraRefTable.ContainsKey(_id))
        {
            ParaConfigRef monut = paraRefTable[_id] as ParaConfigRef;
            return monut;
        }
        return null;
    }

    /// <summary>
    /// Looks the row up by its des string. A miss returns null without logging.
    /// </summary>
    public ParaConfigRef GetParaDesRef(string _string)
    {
        if (paraDesRefTable.ContainsKey(_string))
        {
            ParaConfigRef monut = paraDesRefTable[_string] as ParaConfigRef;
            return monut;
        }
        return null;
    }

    #endregion
    #region//被动技能
    /// <summary>
    /// Passive skill rows are keyed by id.
    /// </summary>
    public void InitPassiveSkillRefTable()
    {
        pendings++;
        passiveSkillRefTable.Clear();
        AssetMng.instance.LoadAsset<PassiveSkillRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "passiveSkillConfig" + extension,
        (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    passiveSkillRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// A missing id logs an error and returns null.
    /// </summary>
    public PassiveSkillRef GetPassiveSkillRef(int _id)
    {
        if (!passiveSkillRefTable.ContainsKey(_id))
        {
            Debug.LogError("passiveSkillRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return passiveSkillRefTable[_id] as PassiveSkillRef;
    }
    #endregion
    #region//行军令
    /// <summary>
    /// Rows from the "passActivity" asset are keyed by id.
    /// </summary>
    public void InitPassActivityRefTable()
    {
        pendings++;
        passActivityRefTable.Clear();
        AssetMng.instance.LoadAsset<PassActivityRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "passActivity" + extension,
        (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    passActivityRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// A missing id logs an error and returns null.
    /// </summary>
    public PassActivityRef GetPassActivityRef(int _id)
    {
        if (!passActivityRefTable.ContainsKey(_id))
        {
            Debug.LogError("passActivityRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return passActivityRefTable[_id] as PassActivityRef;
    }

    /// <summary>
    /// Returns the live table, which is emptied and refilled by a later InitPassActivityRefTable.
    /// </summary>
    public FDictionary GetPassActivityRefTable()
    {
        return passActivityRefTable;
    }
    #endregion

    #region//苍璃成就
    /// <summary>
    /// Rows from the "passAchievement" asset are keyed by id.
    /// </summary>
    public void InitPassAchievementRefTable()
    {
        pendings++;
        passAchievementRefTable.Clear();
        AssetMng.instance.LoadAsset<PassAchievementRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "passAchievement" + extension,
        (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    passAchievementRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// A missing id logs an error and returns null.
    /// </summary>
    public PassAchievementRef GetPassAchievementRef(int _id)
    {
        if (!passAchievementRefTable.ContainsKey(_id))
        {
            Debug.LogError("passAchievementRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return passAchievementRefTable[_id] as PassAchievementRef;
    }

    /// <summary>
    /// Returns the live achievement table, not a copy.
    /// </summary>
    public FDictionary GetPassAchievementRefTable()
    {
        return passAchievementRefTable;
    }
    #endregion
}
