using UnityEngine;

/// <summary>
/// Small helpers shared by the windows and managers.
/// </summary>
public static class Utils
{
    /// <summary>
    /// Logs only when the player turned debug output on (GameCenter.DebugLogTag).
    /// </summary>
    public static void DebugLog(string _msg)
    {
        if (GameCenter.DebugLogTag)
        {
            Debug.Log(_msg);
        }
    }

    public static void DebugLog(bool _value)
    {
        DebugLog(_value.ToString());
    }

    /// <summary>
    /// Frees unused assets and memory.
    /// </summary>
    public static void TryGC()
    {
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

    /// <summary>
    /// Puts the object and all its children on a layer.
    /// </summary>
    public static void SetMaskLayer(this GameObject _obj, int _layer)
    {
        _obj.layer = _layer;
        for (int i = 0; i < _obj.transform.childCount; i++)
        {
            _obj.transform.GetChild(i).gameObject.SetMaskLayer(_layer);
        }
    }
}
