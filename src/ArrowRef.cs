using UnityEngine;
using System;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class ArrowRefTable : AssetTable 
{
    public List<ArrowRef> infoList = new List<ArrowRef>();
}
[Serializable]
public class ArrowRef 
{
	public int arrowId;
	public string name; //名称
	public int speed; //起始速度
	public int add_speed; //加速度
	public int targetNum; //可攻击目标数量
	public int maxEffect; //最多触发次数,用于子弹和爆炸
	public int oneMaxEffect; //最多触发次数
	public int perTime; //触发间隔
	public int max_dis; //最大距离
    public string effect_res; //子弹资源
    public string soundArrowRes; //子弹音效
    public string finisheffect; //爆炸资源
	public int player; //攻击类型
	public int min_dis; //最小距离
	public ImpactArea impactArea; //影响区域类型
    public List<float> areaParaList = new List<float>(); //影响区域
    public float arrowFlyHeight; //子弹高度
    public ArrowFlyType arrowFlyType; //子弹表现类型
}
