/*
 * Config table asset holding a list of serializable rows, each with id, barrier and mutiple.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WaterTravelConstantRefTable : AssetTable
{
    public List<WaterTravelConstantRef> infoList = new List<WaterTravelConstantRef>();
}

[Serializable]
public class WaterTravelConstantRef
{
    public int id;
    public int barrier;
    public int mutiple;
}
