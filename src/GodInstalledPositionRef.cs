/*
 * Asset table of rows that pair a position id with a PositionLockType. That type holds an index
 * and a need value, both integers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GodInstalledPositionRefTable : AssetTable
{
    public List<GodInstalledPositionRef> infoList = new List<GodInstalledPositionRef>();
}

[Serializable]
public class GodInstalledPositionRef
{
    public int id;
    public PositionLockType lockType;
}

[Serializable]
public class PositionLockType
{
    public int index;
    public int need;
}
