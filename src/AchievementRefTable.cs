using UnityEngine;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class AchievementRefTable : AssetTable 
{
    public List<AchievementRef> infoList = new List<AchievementRef>();
}
