/*
 * A second rune upgrade table per level; unlike the first, it costs a plain supplement count
 * instead of an item list and grants one attribute type.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class HeroRuneUpGradeTwoRef
{  
	public Int32 id;//唯一标示	
    
    public Int32 lev;//圣徽等级
    
    public Int32 needItemNumOne;//需要消耗的补充剂数量
    
    public float propRate ;//圣徽属性转化率　

	public Int32 attribute;//属性类型，跟圣徽升级奖励一样

    public Int32 gs;//增加的战力
}

public class HeroRuneUpGradeTwoRefTable : AssetTable
{
	public List<HeroRuneUpGradeTwoRef> infoList = new List<HeroRuneUpGradeTwoRef>();
}
