/*
 * Gives each legendary attribute slot class an id, the slot name and an icon path, stored in
 * LegendaryLevelattributeClassRefTable.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class LegendaryLevelattributeClassRef
{  
	public Int32 id;//唯一标示	
    
    public String name;//部位

    public String icon;//图标
}

public class LegendaryLevelattributeClassRefTable : AssetTable
{
	public List<LegendaryLevelattributeClassRef> infoList = new List<LegendaryLevelattributeClassRef>();
}
