/*
 * Defines each mail entry by id with a title, icon and body text, gathered in
 * MailRefTable.infoList.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class MailRef
{  
	public Int32 id;//唯一标示
    
    public String mailName;//邮件名称
    
    public String mailIcon;//邮件图标
    
    public String text;//邮件内容
}

public class MailRefTable : AssetTable
{
	public List<MailRef> infoList = new List<MailRef>();
}
