using UnityEngine;
using System;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class AttributeTypeRefTable : AssetTable 
{
    public List<AttributeTypeRef> infoList = new List<AttributeTypeRef>();
}
[Serializable]
public class AttributeTypeRef 
{
	public int id;
	public string stats; //属性名称
	public string explain; //属性说明
	public ActorPropertyTagType propType; //属性类型
	public int weight; //属性权重（用于计算GS值）
	public int index; //排序
}
