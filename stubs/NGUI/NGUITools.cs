// Stand-in for NGUI: NGUITools, helpers to add and remove child objects.
using UnityEngine;

public static class NGUITools
{
    /// <summary>
    /// Destroys every child of t. They leave t at once, so a layout done in the same frame no longer
    /// counts them.
    /// </summary>
    public static void DestroyChildren(Transform t)
    {
        for (int i = t.childCount - 1; i >= 0; i--)
        {
            Transform child = t.GetChild(i);
            child.parent = null;
            Object.Destroy(child.gameObject);
        }
    }

    /// <summary>
    /// A new object under parent, on its layer, at its origin with no rotation and a scale of one,
    /// carrying a new T.
    /// </summary>
    public static T AddChild<T>(GameObject parent) where T : Component
    {
        GameObject go = new GameObject(typeof(T).Name);
        go.layer = parent.layer;
        Transform t = go.transform;
        t.parent = parent.transform;
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
        return go.AddComponent<T>();
    }
}
