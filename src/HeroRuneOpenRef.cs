/*
 * For each rune quality, sets how many slots start open, the slot caps for two upgrade condition
 * groups, and the attributes rewarded on upgrade. Rows live in HeroRuneOpenRefTable.infoList.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class HeroRuneOpenRef
{  
	public Int32 id;//唯一标示	
    
    public Int32 quality;//升级的圣徽颜色(GamePropertyQualityType)
    
    public Int32 open  ;//初始开启的孔位数
    
    public Int32 upgradelimitOne;//升级第一类条件允许最大开孔孔位数（破损，粉碎，生锈）（0无限制）
    
    public Int32 upgradelimitTwo;//升级第二类条件允许最大开孔孔位数（闪耀，凝固，混合）（0无限制）

	public List<AttributePair> atrrList = new List<AttributePair>();//圣徽升级奖励属性
}

public class HeroRuneOpenRefTable : AssetTable
{
	public List<HeroRuneOpenRef> infoList = new List<HeroRuneOpenRef>();
}
