using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class MountRef
{  
    public Int32 id;//唯一标示

    public Int32 sailNum;//销售数量

    public Int32 level;//坐骑等级
	
	public List<MountProp> mountPropList = new List<MountProp>();  

}

/// <summary>
/// Same shape as MountequipProp but a distinct type, so a list of one cannot hold the other.
/// </summary>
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
