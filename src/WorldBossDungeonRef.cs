/*
 * Config table asset whose serializable rows each hold only a bossId.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WorldBossDungeonRefTable : AssetTable
{
    public List<WorldBossDungeonRef> infoList = new List<WorldBossDungeonRef>();
}

[Serializable]
public class WorldBossDungeonRef
{
    public int bossId;
}
