using UnityEngine;
using System;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class BubbleRefTable : AssetTable 
{
    public List<BubbleRef> infoList = new List<BubbleRef>();
}
[Serializable]
public class BubbleRef 
{
	public int id;
	public int time; //消失时间
	public string content; //文字
}
