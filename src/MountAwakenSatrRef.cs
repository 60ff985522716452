/*
 * One row per quality and star pair, giving the maximum attack, defense and life values and the
 * mount pieces needed for that star.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class MountAwakenSatrRef
{  
	public Int32 id; //唯一标示
    
    public Int32 quality; //品质
    
    public Int32 star; //星级
	
    public Int32 maxAtt; //最大攻击
    
    public Int32 maxDef;//最大防御
    
    public Int32 maxLife;//最大生命
    
    public Int32 needMountPiece;//需要坐骑碎片数
}

public class MountAwakenSatrRefTable : AssetTable
{
	public List<MountAwakenSatrRef> infoList = new List<MountAwakenSatrRef>();
}
