/*
 * Gives each passive skill id a display name and description, stored in
 * PassiveSkillRefTable.infoList.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class PassiveSkillRef
{  
    public Int32 id;//唯一标示
	
    public String name;//被动名字
	
    public String des;//被动描述
}

public class PassiveSkillRefTable : AssetTable
{
	public List<PassiveSkillRef> infoList = new List<PassiveSkillRef>();
}
