/*
 * Builds UI objects: CreateItemUIGame loads the ItemUI prefab via exResources, returns null when
 * it is missing, and clones it under the parent with CreateGameObject.
 */
using UnityEngine;

/// <summary>
/// 界面物体生成
/// </summary>
public static class UIUtil
{
    /// <summary>
    /// 在_parent下生成一个物品格子（带ItemUI）
    /// </summary>
    public static GameObject CreateItemUIGame(GameObject _parent)
    {
        Object prefab = exResources.GetResource(ResourceType.GUI, "ItemUI");
        if (prefab == null)
        {
            Debug.LogError("找不到物品格子预制 ItemUI");
            return null;
        }
        GameObject go = CreateGameObject(_parent, prefab as GameObject);
        go.name = prefab.name;
        return go;
    }

    /// <summary>
    /// 在_parent下复制一个_prefab
    /// </summary>
    public static GameObject CreateGameObject(GameObject _parent, GameObject _prefab)
    {
        GameObject go = Object.Instantiate(_prefab) as GameObject;
        if (_parent != null)
        {
            go.transform.parent = _parent.transform;
        }
        // Setting the parent keeps the world transform, so local position and scale are reset here
        // to sit at the parent's origin.
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        return go;
    }
}
