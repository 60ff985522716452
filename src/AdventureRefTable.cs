using UnityEngine;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class AdventureRefTable : AssetTable 
{
    public List<AdventureRef> infoList = new List<AdventureRef>();
}
