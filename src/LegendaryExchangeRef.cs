/*
 * Each row spends one consumeItem to add furnace experience, capped at maxTimes exchanges per day.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class LegendaryExchangeRef
{
	public Int32 id;//唯一标示
	    
    public ItemValue consumeItem;//消耗道具
    
    public Int32 addExp;//加的自己的熔炉经验
    
    public Int32 maxTimes;//每日最大兑换次数
}

public class LegendaryExchangeRefTable : AssetTable
{
	public List<LegendaryExchangeRef> infoList = new List<LegendaryExchangeRef>();
}
