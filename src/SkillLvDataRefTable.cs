/*
 * Table asset of serializable per-level skill rows. Each row gives a learn level, two power values
 * with add terms, threaten, mp and cd, plus target and self buff lists. SkillLvBuff pairs each
 * float parameter and time with an int add value.
 */
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System;
using UnityEngine;

public class SkillLvDataRefTable : AssetTable 
{
	public List<SkillLvDataRef> infoList = new List<SkillLvDataRef>();
}

[Serializable()]
public class SkillLvDataRef 
{
	public int skillId;
	public int skillLv;
	public int learnLv;
	
	public float powerOne;
	public double powerOneAdd;
	
	public int powerTwoAdd;
	public float powerTwo;
	
	public float longSuffering;
	public int threaten;
	
	public int mp;
	
	public float cd;
	
	public List<SkillLvBuff> targetBuff = new List<SkillLvBuff>();
	public List<SkillLvBuff> selfBuff = new List<SkillLvBuff>();

}

[Serializable()]
public class SkillLvBuff
{
	public int buffId;
	public float buffPara;
	public int buffParaAdd;
	
	public float buffTime;
	public int buffTimeAdd;
}
