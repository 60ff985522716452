/*
 * Relic level skill data. Each RelicLevelSkillRef holds its steps as a serialized list, and
 * InitData must run before GetRelicLevelSkillStepRef so the steps are indexed by level.
 */
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System;
using UnityEngine;

public class RelicLevelSkillRefTable : AssetTable 
{
	public List<RelicLevelSkillRef> infoList = new List<RelicLevelSkillRef>();
}

[Serializable()]
public class RelicLevelSkillRef
{
	public int relicId;
	public List<RelicLevelSkillStepRef> stepList = new List<RelicLevelSkillStepRef>();

	/// <summary>
	/// Filled only by InitData, so it is empty and every lookup returns null until then.
	/// </summary>
	protected Dictionary<int,RelicLevelSkillStepRef> stepDic = new Dictionary<int, RelicLevelSkillStepRef>();
	public void InitData()
	{
		for(int i = 0;i < stepList.Count;i++)
		{
			// A repeated level keeps the last step in the list, and a null step throws here.
			stepDic[stepList[i].level] = stepList[i];
		}
	}
	public RelicLevelSkillStepRef GetRelicLevelSkillStepRef(int _step)
	{
		if(stepDic.ContainsKey(_step))
		{
			return stepDic[_step];
		}
		return null;
	}
}

[Serializable()]
public class RelicLevelSkillStepRef
{
	public int relicId;
	public int level;
	public int skillId;
	public int id;
}
