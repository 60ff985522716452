using UnityEngine;
using System;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class ChargeSwitchRefTable : AssetTable 
{
    public List<ChargeSwitchRef> infoList = new List<ChargeSwitchRef>();
}
[Serializable]
public class ChargeSwitchRef 
{
	public int id;
	public string chargeName; //充值档名字
	public string namePic; //名字图片
	public string titlePic; //标题背景图片名
	public string chargePic; //列表背景图片名
	public string titleLabel; //角标文字
	public string titleLabelBefore; //角标文字
	public int sort; //排序
	public int chargeAmount; //充值额度(元)
	public int chargeDiamond; //赠送钻石或者司源宝数量
	public int indexId; //充值渠道返回id
	public int chargeChannel; //充值渠道
    public CurrencyType currencyType; //充值类型(台服)
    public List<int> fistChargePrize = new List<int>(); //首充额外赠送物品
}
