/*
 * Keyed by inspire count, each row lists cost items plus buff ids and buff texts; those two lists
 * are independent, so nothing here keeps their lengths equal.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class GuildWarInspireRef
{  
	public Int32 id;//唯一标示
	
    public Int32 inspireNumber;//已鼓舞次数
    
    public List<ItemValue> expend = new List<ItemValue>();//花费tableitem
    
    public List<Int32> buffId = new List<Int32>();//鼓舞战盟增益buffID
    
    public List<String> buffDes = new List<String>();//鼓舞战盟增益BUFF描述
}

public class GuildWarInspireRefTable : AssetTable
{
	public List<GuildWarInspireRef> infoList = new List<GuildWarInspireRef>();
}
