/*
 * Pairs an item that can be obtained with the ItemValue it costs; both id and row carry the
 * unique-identifier comment.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class ItemExchangeItemRef
{  
	public Int32 id;//唯一标示
    
    public ItemValue itemId;//可兑换的物品ID
    
    public ItemValue costId;//可兑换的物品消耗
    
    public Int32 row;//唯一标示
}

public class ItemExchangeItemRefTable : AssetTable
{
	public List<ItemExchangeItemRef> infoList = new List<ItemExchangeItemRef>();
}
