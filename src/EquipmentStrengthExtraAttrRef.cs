/*
 * Holds per-level extra attribute rows: each id and level carries its own AttributePair list, and
 * they are gathered in one asset table.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EquipmentStrengthExtraAttrRefTable : AssetTable
{
    public List<EquipmentStrengthExtraAttrRef> infoList = new List<EquipmentStrengthExtraAttrRef>();
}

[Serializable]
public class EquipmentStrengthExtraAttrRef
{
    public int id;
    public int lev;
    public List<AttributePair> extrAttr = new List<AttributePair>();
}
