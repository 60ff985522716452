/*
 * An asset table of dungeon groups. Each row has a name, an icon, three level values (normal,
 * hard, hero) and a freeTimes count.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DungeonGroupRefTable : AssetTable
{
    public List<DungeonGroupRef> infoList = new List<DungeonGroupRef>();
}

[Serializable]
public class DungeonGroupRef
{
    public int id;
    public string name = string.Empty;
    public string icon = string.Empty;
    public int normalLev;
    public int hardLev;
    public int heroLev;
    public int freeTimes;
}
