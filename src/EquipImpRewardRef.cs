using System;
using System.Collections.Generic;
using UnityEngine;

public class EquipImpRewardRefTable : AssetTable
{
    public List<EquipImpRewardRef> infoList = new List<EquipImpRewardRef>();
}

[Serializable]
public class EquipImpRewardRef
{
    public int id;
}
