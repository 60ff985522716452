using UnityEngine;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class ActivityTextRefTable : AssetTable 
{
    public List<ActivityTextRef> infoList = new List<ActivityTextRef>();
}
