/*
 * Holds technology rows whose step list InitData indexes by level; GetMasteryStepRef then looks up
 * a row by that level.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class TechnologyExpRefTable : AssetTable
{
        public List<TechnologyExpRef> infoList = new List<TechnologyExpRef>();
}

[System.Serializable]
public class TechnologyExpRef
{
        public int technologyId;
        public List<TechnologyStepRef> stepList = new List<TechnologyStepRef>();
	
	protected Dictionary<int, TechnologyStepRef> stepDic = new Dictionary<int, TechnologyStepRef>();
	
	public void InitData()
	{
		foreach(TechnologyStepRef item in stepList)
		{
			// The key is the level, not the id; a repeated level keeps the last row.
			stepDic[item.level] = item;
		}
	}
	
	/// <summary>
	/// _step is matched against level: with levels 1 to 5 loaded, 3 returns that row, while 6, or
	/// any call made before InitData, returns null.
	/// </summary>
	public TechnologyStepRef GetMasteryStepRef(int _step)
	{
		if (stepDic.ContainsKey(_step))
		{
			return stepDic[_step];
		}
		
		return null;
	}
}

[System.Serializable]
public class TechnologyStepRef
{
        public int id; // Technology-ID
        public int technologyId; // 科技大Id
        public int level; // 科技等级
        public int propid; // 属性类型
        public int propVal; // 属性值
        public int needexp; // 提升至此等级所需消耗的经验概率
}
