/*
 * Table rows for function notices: a system name, description, icon and plan text, a needDungeon
 * value and reward items. The strings default to empty.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FunctionNoticeRefTable : AssetTable
{
    public List<FunctionNoticeRef> infoList = new List<FunctionNoticeRef>();
}

[Serializable]
public class FunctionNoticeRef
{
    public int id;
    public string systemName = string.Empty;
    public string systemDes = string.Empty;
    public string icon = string.Empty;
    public string plan = string.Empty;
    public int needDungeon;
    public List<ItemValue> rewards = new List<ItemValue>();
}
