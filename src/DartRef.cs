using UnityEngine;
using System;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class DartRefTable : AssetTable 
{
    public List<DartRef> infoList = new List<DartRef>();
}
[Serializable]
public class DartRef 
{
	public int id; //序号
	public string activitieName; //活动名称
	public string opentime; //第一段开始时间
	public string endtime; //第一段结束时间
	public string twoOpentime; //第二段开始时间
	public string twoEndtime; //第二段结束时间
	public int camp; //阵营转换规则
	public int times; //次数限制
	public int type; //挑战方类型（0玩家1护镖者）
	public int npcId; //挑战方id
    public List<int> uesTruckId = new List<int>(); //使用护镖者
    public List<int> killtruckId = new List<int>(); //截取护镖者
}
