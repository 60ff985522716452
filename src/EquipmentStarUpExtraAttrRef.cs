/*
 * Serialized rows that give, for an id and a level, the extra AttributePair bonuses. The asset
 * table lists them all.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EquipmentStarUpExtraAttrRefTable : AssetTable
{
    public List<EquipmentStarUpExtraAttrRef> infoList = new List<EquipmentStarUpExtraAttrRef>();
}

[Serializable]
public class EquipmentStarUpExtraAttrRef
{
    public int id;
    public int lev;
    public List<AttributePair> extrAttr = new List<AttributePair>();
}
