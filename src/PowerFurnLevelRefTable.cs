/*
 * Holds furn level data. Each PowerFurnLevelRef keeps its steps as a serialized list, and InitData
 * indexes them by level for direct lookup.
 */
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System;
using UnityEngine;

public class PowerFurnLevelRefTable : AssetTable 
{
	public List<PowerFurnLevelRef> infoList = new List<PowerFurnLevelRef>();
}

[Serializable()]
public class PowerFurnLevelRef
{
	public int furn;
	public List<PowerFurnLevelStepRef> stepList = new List<PowerFurnLevelStepRef>();

	/// <summary>
	/// Filled only by InitData, so it stays empty and every lookup returns null until InitData
	/// runs.
	/// </summary>
	protected Dictionary<int,PowerFurnLevelStepRef> stepDic = new Dictionary<int, PowerFurnLevelStepRef>();
	public void InitData()
	{
		for(int i = 0;i < stepList.Count;i++)
		{
			// Indexer assignment means a repeated level keeps the last step: levels 1, 2, 2 leave
			// key 2 on the third entry.
			stepDic[stepList[i].level] = stepList[i];
		}
	}
	/// <summary>
	/// A level with no step gives null instead of throwing.
	/// </summary>
	public PowerFurnLevelStepRef GetPowerFurnLevelStepRef(int _step)
	{
		if(stepDic.ContainsKey(_step))
		{
			return stepDic[_step];
		}
		return null;
	}
}

[Serializable()]

public class PowerFurnLevelStepRef
{
	public int furn;
	public int level;
	public float multiple;
	public int needItemNum;
	
	public int needCoin;
}
