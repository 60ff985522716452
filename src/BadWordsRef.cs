using UnityEngine;
using System;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class BadWordsRefTable : AssetTable 
{
    public List<BadWordsRef> infoList = new List<BadWordsRef>();
}
[Serializable]
public class BadWordsRef 
{
    public List<string> content = new List<string>();
}
