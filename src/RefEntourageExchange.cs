/*
 * Stores exchange rows as a serializable list; each row has a sequence number, a quality, an item
 * id, a consumed amount and a sort value.
 */
using UnityEngine;
using System.Collections.Generic;
public class EntourageExchangeRefTable : AssetTable
{
    public List<EntourageExchangeRef> infoList = new List<EntourageExchangeRef>();

}

[System.Serializable]
public class EntourageExchangeRef
{
    public int sort_Id;//序列号    
    public int quality;//花魂品质
    public int itemId;//可以兑换的物品
    public int num;//消耗数量
    public int sort;//排序
}
