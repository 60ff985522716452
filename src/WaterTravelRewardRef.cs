/*
 * Config table asset whose serializable rows each hold only a rank.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WaterTravelRewardRefTable : AssetTable
{
    public List<WaterTravelRewardRef> infoList = new List<WaterTravelRewardRef>();
}

[Serializable]
public class WaterTravelRewardRef
{
    public int rank;
}
