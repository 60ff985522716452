/*
 * Config table asset holding serializable rows, each with an id, lev and mutiple.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WorldLevelMutipleRefTable : AssetTable
{
    public List<WorldLevelMutipleRef> infoList = new List<WorldLevelMutipleRef>();
}

[Serializable]
public class WorldLevelMutipleRef
{
    public int id;
    public int lev;
    public int mutiple;
}
