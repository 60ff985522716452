/*
 * Asset table of rows with an id, a multiple and a probability, all stored as plain integers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GodInstalledLotteryRefTable : AssetTable
{
    public List<GodInstalledLotteryRef> infoList = new List<GodInstalledLotteryRef>();
}

[Serializable]
public class GodInstalledLotteryRef
{
    public int id;
    public int multiple;
    public int probability;
}
