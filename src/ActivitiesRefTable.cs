using UnityEngine;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class ActivitiesRefTable : AssetTable 
{
    public List<ActivitiesRef> infoList = new List<ActivitiesRef>();
}
