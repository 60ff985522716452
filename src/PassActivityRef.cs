/*
 * Like PassAchievementRef, but each row adds an amount alongside the point requirement,
 * description and reward list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class PassActivityRef
{  
	public Int32 id;//唯一标示
	
	public Int32 point;//完成要求
	
	public Int32 amount;//数量
	
    public String des;//描述
	
	public List<ItemValue> reward = new List<ItemValue>();//奖励
}

public class PassActivityRefTable : AssetTable
{
	public List<PassActivityRef> infoList = new List<PassActivityRef>();
}
