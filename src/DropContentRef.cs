/*
 * An asset table of drop rows. Each row gives a reward item id and count, plus a list of
 * profession values.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DropContentRefTable : AssetTable
{
    public List<DropContentRef> infoList = new List<DropContentRef>();
}

[Serializable]
public class DropContentRef
{
    public int dropContentId;
    public List<int> profNeededList = new List<int>();
    public int rewardItemId;
    public int rewardNum;
}
