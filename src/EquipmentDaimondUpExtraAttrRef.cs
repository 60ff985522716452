/*
 * Holds serialized rows that pair an id and a level with a list of extra AttributePair bonuses,
 * and the asset table keeps them as one list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EquipmentDaimondUpExtraAttrRefTable : AssetTable
{
    public List<EquipmentDaimondUpExtraAttrRef> infoList = new List<EquipmentDaimondUpExtraAttrRef>();
}

[Serializable]
public class EquipmentDaimondUpExtraAttrRef
{
    public int id;
    public int lev;
    public List<AttributePair> extrAttr = new List<AttributePair>();
}
