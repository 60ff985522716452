using UnityEngine;
using System;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class BulidingRefTable : AssetTable 
{
    public List<BulidingRef> infoList = new List<BulidingRef>();
}
[Serializable]
public class BulidingRef 
{
	public int id;
	public BulidType type; //建筑类型
    public string name; //名称
    public int lev; //等级
	public int need1; //解锁关卡
	public int need2; //解锁等级
    public List<ItemValue> need3 = new List<ItemValue>(); //升级消耗
	public int time; //升级时间
    public List<float> power1 = new List<float>();
    public List<ItemValue> power3 = new List<ItemValue>(); //产生物品类型
	public int power2; //产生物品排名
    public List<LockProp> power5 = new List<LockProp>(); //增加解锁素材类型
    public List<BulidProp> power6 = new List<BulidProp>(); //主角属性类型
    public List<double> power7 = new List<double>();
	public int power4; //产生时间
	public int skill; //代币技能
    public List<int> work1 = new List<int>(); //工作派遣_时间
    public List<int> work2 = new List<int>(); //工作派遣_奖励
    public List<int> powerTime = new List<int>(); //建筑生产时间点
    public string image; //图标名
}

[Serializable]
public class BulidProp
{
    public ActorPropertyTag tag;
    public double growsValue;
}

[Serializable]
public class LockProp
{
    public int id;
    public int num;
    public int level;
}
