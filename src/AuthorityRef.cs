using UnityEngine;
using System;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class AuthorityRefTable : AssetTable 
{
    public List<AuthorityRef> infoList = new List<AuthorityRef>();
}
[Serializable]
public class AuthorityRef 
{
	public int id;
	public string position; //职位
	public int invitation;
	public int kickOut;
	public int approval;
	public int dissolution;
	public int openRaid;
	public int quit;
	public int president; //会长
	public int vicepresident; //副会长
	public int member; //成员
	public int notice; //移动端-公会公告
	public int recruit; //移动端-公会招募
	public int rename; //移动端-公会改名
	public int accuse; //移动端-公会罢免
}
