/*
 * Describes one guild feature entry: its display name, text, tooltip and image, the system, NPC
 * and reward ids it can open or pay out, and a GuildFunctionType category. GuildFunctionRefTable
 * keeps the rows in infoList.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class GuildFunctionRef
{  
	public Int32 id;//唯一标示	
    
    public String functionName;//功能名字
    
    public String text;//显示内容
    
    public String tips;//tip提示内容
    
    public String pic;//左侧图片资源
    
    public Int32 sysId;//打开对应tableuser的side类型系统
    
    public Int32 sysIdTwo;//打开对应tableuser的side类型备用系统
    
    public Int32 npcId;//打开NPC对话ID
    
    public Int32 rewardId;//发奖励ID
    
    public GuildFunctionType type;//取GuildFunctionType枚举中的值
  
}

public class GuildFunctionRefTable : AssetTable
{
	public List<GuildFunctionRef> infoList = new List<GuildFunctionRef>();
}
