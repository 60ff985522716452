/*
 * One row per rune level on the first upgrade path: a float attribute conversion rate, the combat
 * power gained, an item cost list and a conditions value.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class HeroRuneUpGradeOneRef
{  
	public Int32 id;//唯一标示	
    
    public Int32 lev;//圣徽等级
    
    public float propRate ;//圣徽属性转化率　
    
    public Int32 conditions;//升级条件，圣徽补充剂的条件，跟HeroRuneRef里面limit关联
	
	public Int32 gs ;//增加的战力
	
	public List<ItemValue> itemList = new List<ItemValue>();//升级消耗
	
}

public class HeroRuneUpGradeOneRefTable : AssetTable
{
	public List<HeroRuneUpGradeOneRef> infoList = new List<HeroRuneUpGradeOneRef>();
}
