using UnityEngine;
using System;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class ArtifactTrainRefTable : AssetTable 
{
    public List<ArtifactTrainRef> infoList = new List<ArtifactTrainRef>();
}
[Serializable]
public class ArtifactTrainRef 
{
	public int id;
	public int type; //提升道具类型（1-进化2-等级3-技能1等级4-技能2等级）
	public int lev; //道具提升等级
	public int needlev; //提升下一等级需求
    public List<ItemValue> consume = new List<ItemValue>(); //所需物品价格和数量
	public int targetone; //提升目标1
	public int targettwo; //提升目标2
	public int powersort; //属性类型
	public int powerone; //属性加成1
	public int powertwo; //属性加成2
    public List<int> buff = new List<int>(); //附加buff
}
