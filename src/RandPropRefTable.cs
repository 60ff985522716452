/*
 * Table asset of serializable random property rows. Each row pairs a property level and type with
 * its value, GS gain, rank and quality.
 */
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System;
using UnityEngine;

public class RandPropRefTable : AssetTable 
{
	public List<RandPropRef> infoList = new List<RandPropRef>();
}

[Serializable()]
public class RandPropRef 
{
	public int id;
	public int propLv;
	public int propType;//属性类型
	public int propVal;//属性值
	public int gs;//战力增量
	public int propRank;//属性品阶
	public int quality;//属性品质
}
