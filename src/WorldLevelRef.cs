/*
 * Config table asset holding serializable rows of an id and a barrier.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WorldLevelRefTable : AssetTable
{
    public List<WorldLevelRef> infoList = new List<WorldLevelRef>();
}

[Serializable]
public class WorldLevelRef
{
    public int id;
    public int barrier;
}
