/*
 * Stores named numeric parameters: each id holds one float val with a name and description.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class ParaConfigRef
{
	public Int32 id;//配置ID
	
    public float val;//配置值
	
	public String name;//参数名
	
	public String des;//配置值
}

public class ParaConfigRefTable : AssetTable
{
	public List<ParaConfigRef> infoList = new List<ParaConfigRef>();
}
