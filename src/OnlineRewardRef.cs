/*
 * Pairs a time value with a box id and description text for each reward row.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class OnlineRewardRef
{  
	public Int32 id;//唯一标示
        
    public Int32 time;//挂机时间
    
    public Int32 boxId;//宝箱
    
    public String des;//文本说明
}

public class OnlineRewardRefTable : AssetTable
{
	public List<OnlineRewardRef> infoList = new List<OnlineRewardRef>();
}
