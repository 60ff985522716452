/*
 * Each row pairs a task id and completed step with a state code, and carries stageId and parallel
 * values.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
//分线触发表
[Serializable]
public class ParallelTriggerRef
{  
	public Int32 id;//配置ID

    public Int32 task;//任务ID

    public Int32 step;//完成步骤

    public Int32 state;//录屏触发功能状态:录屏触发功能状态（1录屏切分线2开始录屏3断开录屏）   

    public Int32 stageId;//生成分线触发分线生成配置（客户端写0）
    
    public Int32 parallel;//分线配置（客户端写0）   
}

public class ParallelTriggerRefTable : AssetTable
{
	public List<ParallelTriggerRef> infoList = new List<ParallelTriggerRef>();
}
