/*
 * Holds one consumption ItemValue per id, stored in MazeGameOverAwardRefTable.infoList.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class MazeGameOverAwardRef
{  
	public Int32 id;//唯一标示
    
    public ItemValue consumption;//消耗
}

public class MazeGameOverAwardRefTable : AssetTable
{
	public List<MazeGameOverAwardRef> infoList = new List<MazeGameOverAwardRef>();
}
