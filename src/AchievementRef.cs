/*
 * Serializable config row of one achievement: its type, name, target description, target type and
 * count, and a list of ItemValue entries.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class AchievementRef
{
    public int id;
    public int type;
    public string name = string.Empty;
    public string targetDes = string.Empty;
    public int targetType;
    public int targetNum;
    public List<ItemValue> itemID = new List<ItemValue>();
}
