/*
 * One task step's configuration row as the serializer fills it; sort decides the TaskType that
 * TaskMng groups the task under.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class TaskStepRef
{
    public int task;
    public int step;
    public TaskType sort;
    public string name = string.Empty;
    public string des = string.Empty;
    public string target = string.Empty;
    public int lev;
    public int exp;
    public int coin;
    public List<ItemValue> reward = new List<ItemValue>();
    public TaskNpcQuestRef takeFromNpc;
}
