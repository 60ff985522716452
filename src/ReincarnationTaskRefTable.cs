/*
 * Table asset of serializable reincarnation task rows. Each row holds a type and value, a text,
 * and the GUI type, sub-GUI type and function id it links to.
 */
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System;
using UnityEngine;

public class ReincarnationTaskRefTable : AssetTable 
{
	public List<ReincarnationTaskRef> infoList = new List<ReincarnationTaskRef>();
	
}

[Serializable()]
public class ReincarnationTaskRef
{
	public int id;
	public int num;
	public int typeId;
	public int val;
	public string text;
	public int action;
	public GUIType uitype;
	public SubGUIType subuitype;
	public int slider;
	public int functionId;
}
