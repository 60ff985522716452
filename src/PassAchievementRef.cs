/*
 * Each row sets the point requirement, description and reward items for one pass achievement.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class PassAchievementRef
{  
	public Int32 id;//唯一标示
	
	public Int32 point;//完成要求
	
	
    public String des;//描述
	
	public List<ItemValue> reward = new List<ItemValue>();//奖励
}

public class PassAchievementRefTable : AssetTable
{
	public List<PassAchievementRef> infoList = new List<PassAchievementRef>();
}
