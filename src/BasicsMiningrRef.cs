using UnityEngine;
using System;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class BasicsMiningrRefTable : AssetTable 
{
    public List<BasicsMiningrRef> infoList = new List<BasicsMiningrRef>();
}
[Serializable]
public class BasicsMiningrRef 
{
	public int id;
	public int time; //掠夺倒计时（s）
	public int timeOut; //掠夺保护时间
	public int guardTime; //掠夺保护时间
	public int maxMining; //最大开采量
	public int robMining; //每次掠夺数量
	public int robNumber; //可掠夺次数
	public int robRatio; //时间倍率（按小时计）
}
