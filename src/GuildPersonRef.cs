/*
 * Pairs a guild member count with a construction experience value per row; GuildPersonRefTable
 * stores the rows in infoList.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class GuildPersonRef
{  
	public Int32 id;//唯一标示	
    
    public Int32 number;//公会人员数量
    
    public Int32 exp;//经验建设
  
}

public class GuildPersonRefTable : AssetTable
{
	public List<GuildPersonRef> infoList = new List<GuildPersonRef>();
}
