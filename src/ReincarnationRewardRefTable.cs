/*
 * Table asset of serializable reincarnation reward rows. Each row describes one entry with job,
 * head icon, frame and badge names, description texts and a GS value. It also holds attribute and
 * skill lists that start empty, plus boss display fields.
 */
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System;
using UnityEngine;

public class ReincarnationRewardRefTable : AssetTable 
{
	public List<ReincarnationRewardRef> infoList = new List<ReincarnationRewardRef>();
	
}

[Serializable()]
public class ReincarnationRewardRef
{
	public int id;
	public int num;
	public int occupation;
	public string job;
	public string headicon;
	public string frame;
	public string badge;
	public int lev;
	public int show;
	public string job_description;
	public string reward_description;
	public int gs;
	public List<AttributePair> attribute = new List<AttributePair>();
	public List<int> skill = new List<int>();
	public int heronum;
	public int boss;
	public string bossname;
	public string bossIcon;
	public string bossDes;
	
}
