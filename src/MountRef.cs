/*
 * Each row defines a mount level with names, model, item and feed ids, upgrade experience, attach
 * points, preview scales and a MountProp list; MountProp pairs an ActorPropertyTag with an
 * integer.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class MountRef
{  
    public Int32 id;//唯一标示

    public Int32 sailNum;//销售数量

    public Int32 level;//坐骑等级

    public Int32 mountId;

    public String mountName;

    public String text;

    public String mountModel;

    public Int32 itemID;

    public Int32 feedID;

    public Int32 explain;//升级所需经验

    public RecastType recastType;

    public Vector3 frontPoint;//坐骑上前挂点

    /// <summary>
    /// Named behindPoint here while MountIllusionRef uses backPoint; serialized data is matched by
    /// field name, so each must keep its own spelling.
    /// </summary>
    public Vector3 behindPoint;//坐骑上后挂点

    public Vector3 ridePoint;//乘坐点

    public float centerHeight;//中心点高度

    public float addNameHigh;

    public Vector3 previewPscale = Vector3.zero;

    public Vector3 previewRscale = Vector3.zero;
	
	public List<MountProp> propList = new List<MountProp>();  

}

[Serializable]
public class MountProp
{
    public ActorPropertyTag tag;//属性类型

    public Int32 value;//属性数值
}

public class MountRefTable : AssetTable
{
	public List<MountRef> infoList = new List<MountRef>();
}
