/*
 * Holds attribute upgrade rows, each giving an attribute's level and type with its name, value and
 * icon, plus the coin cost and a single ItemValue item cost.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class WarFareAttributeUpgradeRefTable : AssetTable
{
        public List<WarFareAttributeUpgradeRef> infoList = new List<WarFareAttributeUpgradeRef>();
}

[System.Serializable]
public class WarFareAttributeUpgradeRef
{
        public int id; // id
        public int attributelev; // 属性等级
        public int attributetype; // 属性类型
        public string attributename; // 属性名称
        public int attributenum; // 属性数值
        public string attributeicon; // 属性图片
        public int coin; // 属性升级所需金币
        public ItemValue needitem; // 属性升级所需道具
}
