/*
 * Holds talent level rows, each tying a talent id and level to an ItemValue cost, an effect string
 * and type, gs and a description anchor; it also declares TalentEffectVal, a type and value pair.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class TalentLvRefTable : AssetTable
{
        public List<TalentLvRef> infoList = new List<TalentLvRef>();
}

[System.Serializable]
public class TalentLvRef
{
        public int id; // Id
        public int talentID; // 魔契Id
        public int lv; // 魔契等级
        public ItemValue talentnum; // 升至该等级需要魔契个数
        public string talenteffect; // 增加属性id
        public int talenteffectType; // 增加属性类型
        public int gs; // 战斗力
        public string desnum; // 属性描述内容锚点
}

[Serializable]
public class TalentEffectVal
{
	public int type;
	public string val;
	/// <summary>
	/// Stores id as type and effect as val; the class has no parameterless constructor.
	/// </summary>
	public TalentEffectVal(int id,string effect)
	{
		type = id;
		val = effect;
	}
}
