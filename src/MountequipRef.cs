/*
 * Defines mount equipment per position and quality, with upgrade material and count, combat power,
 * model, nextEquipment pointing to the following tier, and MountequipProp stat pairs, which share
 * the tag and value shape of MountProp.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class MountequipRef
{
	public Int32 id;//唯一标示

    public String mountequipmentName;//装备名字

    public Int32 position;//装备位置

    public Int32 quality;//装备品质

    public Int32 upGradeMaterial;//升级材料

    public Int32 number;//所需材料数量

    public Int32 itemID;//itemID

    public Int32 gs;//战力
	
	public Int32 nextEquipment;//下一级装备

    public String res;//模型
	
	public List<MountequipProp> mountequipPropList = new List<MountequipProp>();  

}

[Serializable]
public class MountequipProp
{
    public ActorPropertyTag tag;//属性类型

    public Int32 value;//属性数值
}

public class MountequipRefTable : AssetTable
{
	public List<MountequipRef> infoList = new List<MountequipRef>();
}
