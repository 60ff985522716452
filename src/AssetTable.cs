using UnityEngine;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class AssetTable : ScriptableObject 
{	
    public string guid = string.Empty;
    public string shortURL = string.Empty;
    public string dateTime = string.Empty;
}
