using UnityEngine;
using System;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class AwakenRefTable : AssetTable 
{
    public List<AwakenRef> infoList = new List<AwakenRef>();
}
[Serializable]
public class AwakenRef 
{
	public int id;
	public string name; //军衔名称
    public ItemValue awakeningitems; //突破所需物品
	public int talent; //星级上限
	public int gs; //所需战力
    public List<AttributePair> attribute = new List<AttributePair>();
}
