/*
 * Ties an achievement id to a star soul value and description text; HeroStarRewardRefTable holds
 * the rows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class HeroStarRewardRef
{  
	public Int32 id;//唯一标示	
    
    public Int32 attachAchievement;//关联成就ID
    
    public Int32 reward;//星魂值
    
    public String des;//文本说明,   
}

public class HeroStarRewardRefTable : AssetTable
{
	public List<HeroStarRewardRef> infoList = new List<HeroStarRewardRef>();
}
