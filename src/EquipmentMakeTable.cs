/*
 * Asset table that keeps every EquipmentMakePrice row in one serialized list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EquipmentMakeTable : AssetTable
{
    public List<EquipmentMakePrice> infoList = new List<EquipmentMakePrice>();
}
