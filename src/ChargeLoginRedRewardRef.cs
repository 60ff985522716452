using UnityEngine;
using System;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class ChargeLoginRedRewardRefTable : AssetTable 
{
    public List<ChargeLoginRedRewardRef> infoList = new List<ChargeLoginRedRewardRef>();
}
[Serializable]
public class ChargeLoginRedRewardRef 
{
	public int id;
	public int preId; //上一档id
	public int nextId; //下一档id
	public int day; //天数
	public string des; //描述
	public int dropContentId; //掉落内容
}
