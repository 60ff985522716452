/*
 * Each row is one advancement step: it needs a level, experience, combat power and legendary
 * score, then grants power, a higher equipment cap, a skill, attributes and dress ids.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class LegendaryLevelRef
{
	public Int32 id;//唯一标示

    public Int32 needLv;//达到等级

    public Int32 needExp;//需要的进阶经验

    public Int32 needGs;//需要达到的战力
    
    public Int32 needLegendaryPoint;//需要达到的神装分数
    
    public Int32 gs;//提升的战力

    public Int32 addMaxLv;//装备上限提升

    public String des;//进阶描述
	
	public String peakPic;//图片
	
	public Int32 skillId;//上的技能
	
	/// <summary>
	/// A list of ints kept alongside the single needLegendaryPoint score.
	/// </summary>
	public List<Int32> needLegendaryEquList = new List<Int32>();//需要达到的神装分数
	
	public List<AttributePair> propList = new List<AttributePair>();//属性Id

    public List<Int32> dressId = new List<Int32>();//穿着
}

public class LegendaryLevelRefTable : AssetTable
{
	public List<LegendaryLevelRef> infoList = new List<LegendaryLevelRef>();
}
