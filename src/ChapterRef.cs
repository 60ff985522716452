using UnityEngine;
using System;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class ChapterRefTable : AssetTable 
{
    public List<ChapterRef> infoList = new List<ChapterRef>();
}
[Serializable]
public class ChapterRef 
{
	public int id;
	public int guankaID; //关卡id
	public string des; //主题描述
    public List<ItemValue> boxreward = new List<ItemValue>();
}
