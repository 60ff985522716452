using UnityEngine;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class DrawRefTable : AssetTable 
{
    public List<DrawRef> infoList = new List<DrawRef>();
}
