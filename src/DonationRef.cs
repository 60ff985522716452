using UnityEngine;
using System;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class DonationRefTable : AssetTable 
{
    public List<DonationRef> infoList = new List<DonationRef>();
}
[Serializable]
public class DonationRef 
{
	public int id;
	public int donationItem; //捐献消耗物品
	public int donationVal; //消耗物品单个价格
	public int guildResNum; //获得个人公会资源
	public int number; //个人上限
	public string donationName; //名称
	public string pic; //icon
}
