/*
 * Describes one NPC action keyed by actionId: a TypeAction sort, a TargetType, and the target
 * config id, scene id, Vector3 position and spawn point; the comments say the client table writes
 * 0 for three of these.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class NPCActionRef
{  
	public Int32 actionId;//唯一标示
    
    public TypeAction sort;
    
    public TargetType targetType;//	移动目标类型------  	1:地图坐标点;2:NPC功能ID2任务列表抓取;3抓取入口ID（具有判断是否可使用）;4抓取入口ID对话
    
    public Int32 targetConfigId;//目标configId---客户端表格写0入口通过填写入口ID抓取     任务NPC通过任务ID+抓取TAG配置       .
    
    public Int32 targetScene;//目标sceneId-----客户端表格写0入口通过填写入口ID抓取      任务NPC通过任务ID+抓取TAG配置       .
    
    public Vector3 targetPos;//地图位置
    
    public Int32 targetPoint;//地图出生点------客户端表格写0入口通过填写入口ID抓取      任务NPC通过任务ID+抓取TAG配置
}

public class NPCActionRefTable : AssetTable
{
	public List<NPCActionRef> infoList = new List<NPCActionRef>();
}
