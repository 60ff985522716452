/*
 * Maps a luck value to a drop bag id, a description and a reward item list; the list field is
 * named areardOne.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class MazeGameLuckyAwardRef
{  
	public Int32 id;//唯一标示
    
    public Int32 lucky;//幸运值
    
    public Int32 bagId;//掉落包ID
    
    public String des;//描述
	
	public List<ItemValue> areardOne = new List<ItemValue>();//奖励      
}

public class MazeGameLuckyAwardRefTable : AssetTable
{
	public List<MazeGameLuckyAwardRef> infoList = new List<MazeGameLuckyAwardRef>();
}
