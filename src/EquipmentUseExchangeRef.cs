/*
 * Table rows that link an id to an equipmentId and to a list of ItemValue entries called
 * serviceConditions. The asset table keeps them as one list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EquipmentUseExchangeRefTable : AssetTable
{
    public List<EquipmentUseExchangeRef> infoList = new List<EquipmentUseExchangeRef>();
}

[Serializable]
public class EquipmentUseExchangeRef
{
    public int id;
    public int equipmentId;
    public List<ItemValue> serviceConditions = new List<ItemValue>();
}
