using UnityEngine;
using System;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class DiamondRefTable : AssetTable 
{
    public List<DiamondRef> infoList = new List<DiamondRef>();
}
[Serializable]
public class DiamondRef 
{
	public int id;
	public string diamonName; //水晶名称
	public string picture; //UI图标
	public int diamondPosition; //水晶孔位置（1左2右）
	public int order; //水晶排序
	public int openItem; //开孔物品
	public int upgradeLimit; //需求等级
	public float upgrade; //进阶消耗物
	public int property; //属性类型（1刚攻2法攻3副
	public int PropertyValue; //初始属性值
	public int growth; //属性成长提高值
	public int gs;
	public int openLev; //开孔等级
	public int ItemNum; //开孔消耗
    public List<int> upgradeQuantityList = new List<int>(); //进阶物品刷新（4-8级）
}
