using UnityEngine;
using System;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class DailyRewardRefTable : AssetTable 
{
    public List<DailyRewardRef> infoList = new List<DailyRewardRef>();
}
[Serializable]
public class DailyRewardRef 
{
	public int day; //第0天为活动外奖励，依次类推
	public int dropContentId; //掉落内容
	public string des; //描述
    public string daysTips; //第几天
    public string icon; //显示头像
    public SevenLoginReward pic; //显示背景
}
