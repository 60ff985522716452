/*
 * Defines guild red packet kinds: a name, an amount, a linked item entry, and what sending one
 * spends and how much. GuildRedBoxRefTable holds them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class GuildRedBoxRef
{  
	public Int32 id;//唯一标示
    
    public String redName;//红包名称
    
    public Int32 giveNumVal;//红包金额
    
    public Int32 sendReward;//红包类型对应tableitem
    
    public Int32 spendItem;//消耗钻石还是道具
    
    public Int32 spend;//消耗数量
  
}

public class GuildRedBoxRefTable : AssetTable
{
	public List<GuildRedBoxRef> infoList = new List<GuildRedBoxRef>();
}
