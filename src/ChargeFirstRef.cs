using UnityEngine;
using System;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class ChargeFirstRefTable : AssetTable 
{
    public List<ChargeFirstRef> infoList = new List<ChargeFirstRef>();
}
[Serializable]
public class ChargeFirstRef 
{
	public int id;
	public string des; //描述
	public int type; //类型
	public int sort; //排序
	public int rechargegradeone; //首次充值档次
	public int moneyone;
	public string textone;
	public int itemone;
    public List<ItemValue> warriorgoods = new List<ItemValue>(); //剑士赠送
	public int moneytwo; //限时era值
	public string texttwo;
	public int rechargegradetwo;
	public int itemtwo;
    public List<ItemValue> knightgoods = new List<ItemValue>(); //骑士赠送
	public int moneythree; //时装era值
	public string textthree;
	public int rechargegradethree;
	public int itemthree;
    public List<ItemValue> magiciangoods = new List<ItemValue>(); //法师赠送
    public List<int> eff = new List<int>(); //含抵扣券的档位
}
