using UnityEngine;
using System;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class DebrisRefTable : AssetTable 
{
    public List<DebrisRef> infoList = new List<DebrisRef>();
}
[Serializable]
public class DebrisRef 
{
	public int debrisId;
	public int debrisItemId;
	public int targetItemId;
	public int debrisNum;
}
