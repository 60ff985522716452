/*
 * Describes a guild war strategy: its type, the strategy id it counters through restrain, its
 * text, and one buff id with its description.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class GuildWarStrategyRef
{
	public Int32 id;//唯一标示
	
    public Int32 strategyType;//战略类型
    
    public Int32 restrain;//克制的战略Id
    
    public String strategyDes;//战略描述
    
    public Int32 buff;//战盟增益buffID
    
    public String buffDes;//增益BUFF描述
}

public class GuildWarStrategyRefTable : AssetTable
{
	public List<GuildWarStrategyRef> infoList = new List<GuildWarStrategyRef>();
}
