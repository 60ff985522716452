using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class NPCAIRef
{  
	public Int32 id;//唯一标示
    
    public Int32 npcId;//选取NPCTable表中的Id
    
    public Int32 scene;//出生地图ID
    
    /// <summary>
    /// sceneX and sceneY are Int32, so spawn coordinates take whole units only, unlike the Vector3
    /// positions in other tables.
    /// </summary>
    public Int32 sceneX;//座标X
    
    public Int32 sceneY;//座标Y
    
    public Int32 scenePoint;//切换地图出生点-如果sceneX Y都填写则本列写0 没有切图构建则本列写0
    
    /// <summary>
    /// Declared Boolean, so the 0 and 1 named above have to arrive as false and true.
    /// </summary>
    public Boolean isSmart;//是否智能随机移动（0不是，1是）
    
    /// <summary>
    /// ActionType can hold a number outside its named members.
    /// </summary>
    public ActionType sort;//游走类型：1固定位置停留，2每日移动到指定地点行动，3服务器时间点移动到指定地点，4创角随机摆放,5.每日移动到指定地点停留
    
    public Int32 actionData;//游走数据客户端使用初始游走数据目前需求是天数 其他功能未定义
    
    public Int32 camp;//阵营
    
    public Int32 task;//触发任务开启（填写该任务ID开启对应任务 0为任务开启表示正常拉列表）
    
    public Int32 startStep;//触发步骤开启（任务ID为0或大于1或客户端写到任务2以上步骤都需要填写该任务到哪步开启发送通知给服务端客户端不作为）
    
    public Int32 startStepTime;//自定义任务结束时间（任务步骤开启后设定的时间后自动消失）填写0表示不自动消失
    
    public Int32 overStep;//触发隐藏任务到指定步骤
    
    public Int32 overStepTime;//自定义任务步骤到达后自动消失时间上一步骤触发
    
    public Int32 moveSpeed;//行走速度
    
    public float paceSpeed;//行走变速
	
	public String desName;//NPC名称
	
	public List<Int32> npcAction = new List<Int32>();//行动表ID
}

public class NPCAIRefTable : AssetTable
{
	public List<NPCAIRef> infoList = new List<NPCAIRef>();
}
