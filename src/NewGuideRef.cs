using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 指引表
/// </summary>
[Serializable]
public class NewGuideRef
{	
	public Int32 id;//唯一标示
	
	public Int32 islock;//指引开启
	
	public Int32 guildstep;//指引到达步骤
	
	/// <summary>
	/// Links to another row by id; nothing here stops a chain from looping back on itself.
	/// </summary>
	public Int32 nextId;//下一个指引
	
	public Int32 type;//指引拍照类型 1直接执行 2引导NPC寻找 3提示条
	
	public Int32 widgetID;//LoaderManager IDelete(typeof(UI指引预设ID)) 调出指引
	
	public Int32 expression;//对话指引表情
	
	public Int32 direction;//对话指引指向  0右 1左
	
	public Int32 eType;//指引箭头方向0右1下
	
	public String text;//提示条内容
	
	public Int32 level;//等级
	
	public Int32 taskID;//任务ID
	
	public Int32 monsterNum;//怪数量	
	
	public Int32 taskStep;//任务完成满足阶段 用于拦截不需要指引 0 表示强制指引 >0 任务显示未完成时指引
	
	/// <summary>
	/// SubGUIType can carry a number with no named member.
	/// </summary>
	public SubGUIType subWndType;//提进入那个优先级窗体
	
	public float times;//每次寻路 重复 0 默认 3s 
	
	public Boolean tureClick;//点击底层触发区
	
	public String sound;//音效
	
	public String pic;//防空
	
	public String picOne;
	
	public String textOne;
	
	public Int32 slide;//加粗右上角,0否,1上2，下
}

public class NewGuideRefTable : AssetTable
{
	public List<NewGuideRef> infoList = new List<NewGuideRef>();
}
