using UnityEngine;
using System;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class ArtifactRefTable : AssetTable 
{
    public List<ArtifactRef> infoList = new List<ArtifactRef>();
}
[Serializable]
public class ArtifactRef 
{
	public int id;
	public string artifactName; //神器名称
	public string skillName; //技能名字
	public string skillDes; //技能简述
    public bool isChangePlayerModle;
    public ItemValue unlockItem; //解锁物品
	public int itemId; //解锁物品id
    public int range; //攻击范围
    public string effectone; //资源
	public string effecttwo; //爆炸特效
	public string effectthree; //地摊文件
	public int automatic; //连续攻击次数
	public int effectonetime; //播放时间
	public int effecttwotime; //播放时间
	public int effectthreetime; //播放时间
    public Vector3 shakedirection; //方向
	public int shakepower; //力度
	public string soundone; //音效资源
    public string soundtwo;
    public float damageTime; //攻击延迟
    public int maxLev; //等级上限
    public string pic; //图标
    public string getDes; //获取途径
    public List<int> powercd = new List<int>(); //攻击间隔
    public List<Vector2> pos = new List<Vector2>(); //每次攻击偏移量
    public List<float> damageTimeDistribution = new List<float>(); //伤害播放时间分布
    public List<int> damageDistribution = new List<int>(); //伤害分布百分比
}
