/*
 * Each row, keyed by uppercase ID, gives a probability value with a box and an extra item, both
 * created non-null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class OutLineRewardRef
{
	public Int32 ID;//唯一标示

    public Int32 pro;//概率

    public ItemValue item_box = new ItemValue();//宝箱

    public ItemValue extra_reward = new ItemValue();//额外物品
}

public class OutLineRewardRefTable : AssetTable
{
	public List<OutLineRewardRef> infoList = new List<OutLineRewardRef>();
}
