/*
 * Holds task rows whose step list InitData turns into a lookup by step number; GetTaskStepRef
 * finds nothing until InitData has run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class TaskConfigRefTable : AssetTable
{
        public List<TaskConfigRef> infoList = new List<TaskConfigRef>();
}

[System.Serializable]
public class TaskConfigRef
{
        public int id; // id
        public int task; // 任务序号
        public List<TaskStepRef> stepList = new List<TaskStepRef>();
	
	/// <summary>
	/// Unity does not serialize this dictionary, so it stays empty after load until InitData fills
	/// it.
	/// </summary>
	protected Dictionary<int, TaskStepRef> stepDic = new Dictionary<int, TaskStepRef>();
	
	public void InitData()
	{
		foreach(TaskStepRef item in stepList)
		{
			// Assigning through the indexer instead of calling Add means a repeated step number
			// keeps the last row instead of throwing.
			stepDic[item.step] = item;
		}
	}
	
	/// <summary>
	/// Returns the row for a step or null; with steps 1 and 2 loaded, a request for step 3 returns
	/// null.
	/// </summary>
	public TaskStepRef GetTaskStepRef(int _step)
	{
		if (stepDic.ContainsKey(_step))
		{
			return stepDic[_step];
		}
		
		return null;
	}
}

[System.Serializable]
public class TaskNpcQuestRef
{
        public int npcID; // npc表ID
        public string npcHeadIconName; // npc头像icon名
        public string text; // 文本
}

[System.Serializable]
public class TaskConditionRef
{
        public TaskConditionType sort; // 类型
        public int data; // 参数1
        public int number; // 参数2
}
