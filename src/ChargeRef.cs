using UnityEngine;
using System;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class ChargeRefTable : AssetTable 
{
    public List<ChargeRef> infoList = new List<ChargeRef>();
}
[Serializable]
public class ChargeRef 
{
	public int id;
	public string chargeName; //充值档名字
	public string namePic; //名字图片
	public string titlePic; //标题背景图片名
	public string titlePicThree; //标题背景图片名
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
	public int preview; //预览
	public bool isFirstCharge; //首次充值
	public int isIos; //是否ios版本
    public List<ItemValue> itemCollection = new List<ItemValue>(); //首充额外赠送物品
	public int rechargeGiftNeedLev; //是否显示专属礼包的角色主角等级要求,不填不判断
	public int rechargeGiftNeedBarrier; //是否显示专属礼包的角色主线关卡要求,不填不判断
}
