/*
 * An asset table pairing a star level with a float propTimes value.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EntourageFightStarRefTable : AssetTable
{
    public List<EntourageFightStarRef> infoList = new List<EntourageFightStarRef>();
}

[Serializable]
public class EntourageFightStarRef
{
    public int starLv;
    public float propTimes;
}
