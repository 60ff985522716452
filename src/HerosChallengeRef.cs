/*
 * Describes one hero challenge: monster and dungeon ids, the level needed to claim its box, text,
 * and a list of item ids shown as a reward preview.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class HerosChallengeRef
{  
	public Int32 id;//唯一标示	
    
    public Int32 monsterId;//怪物ID
    
    public Int32 levelRequire;//领取奖励等级需求
    
    public Int32 boxId;//宝箱ID
    
    public Int32 dungeonID;//副本ID
    
    public String des;//文本说明
	
	public List<Int32> rewardShowList = new List<Int32>();//奖励预览ID  [4,5,6] 
}

public class HerosChallengeRefTable : AssetTable
{
	public List<HerosChallengeRef> infoList = new List<HerosChallengeRef>();
}
