/*
 * Describes one maze event: its appearance probability, trigger condition and type, price, monster
 * ids, a list of success rewards and one failure reward value, plus two descriptions and an icon.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class MazeGameAffairRef
{  
	public Int32 id;//唯一标示
    
    public Int32 probability;//出现概率
    
    public Int32 condition;//触发条件
    
    public Int32 type;//触发类型
    
    public ItemValue price;//价格
    
    public Int32 awardTwo;//失败奖励
    
    public String desOne;//描述_1
    
    public String icon;//图标
    
    public String desTwo;//描述_2
	
	public List<Int32> monster = new List<Int32>();//怪物
	
	public List<ItemValue> awardOne = new List<ItemValue>();//成功奖励  
}

public class MazeGameAffairRefTable : AssetTable
{
	public List<MazeGameAffairRef> infoList = new List<MazeGameAffairRef>();
}
