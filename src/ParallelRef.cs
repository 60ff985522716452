/*
 * Configures scene parallels: each row ties a scene and parallel id to an entry position, a
 * ParallelType for spawning rules and a PerformanceType.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
//分线表
[Serializable]
public class ParallelRef
{  
	public Int32 id;//配置ID

    public Int32 scene;//场景ID（每个场景按需求配置）

    public Int32 parallel;//分线ID（配置后根据人数超载进行生成）

    public Vector3 inpoint;//分线可进入位置
    
    public ParallelType type;//主线分线类型:进入对应主线场景的怪物NPC以及跑点与倍率生成方式
    
    public PerformanceType  performance;//分线性能:通过列表和选择功能选择进入或自定义切换时使用
}

public class ParallelRefTable : AssetTable
{
	public List<ParallelRef> infoList = new List<ParallelRef>();
}
