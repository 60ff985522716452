/*
 * Keyed by level, each row maps that level to a drop content id and a des string.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class LevelRewardRef
{
	public Int32 level;//唯一标示

    public Int32 dropContentId;//掉落ID

    public String des;//图片资源
}

public class LevelRewardRefTable : AssetTable
{
	public List<LevelRewardRef> infoList = new List<LevelRewardRef>();
}
