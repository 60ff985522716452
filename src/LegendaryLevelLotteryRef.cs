/*
 * Sets the single and ten-pull prices and the item ids on display for one lottery entry; both
 * prices are created non-null on construction.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class LegendaryLevelLotteryRef
{
	public Int32 id;//唯一标示

    public ItemValue onePrice = new ItemValue();//单抽价格

    public ItemValue tenPrice = new ItemValue();//十连抽价格

    public List<Int32> exhibition = new List<Int32>();//展示物品
}

public class LegendaryLevelLotteryRefTable : AssetTable
{
	public List<LegendaryLevelLotteryRef> infoList = new List<LegendaryLevelLotteryRef>();
}
