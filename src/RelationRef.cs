using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class RelationRef
{
    public int camp1;
    public List<RelationCompareRef> compareList = new List<RelationCompareRef>();

    /// <summary>
    /// Built by InitData from compareList (Unity does not serialize a Dictionary), keyed by scene
    /// type and the other camp.
    /// </summary>
    protected Dictionary<SceneType, Dictionary<int, RelationCompareRef>> compareDic = new Dictionary<SceneType, Dictionary<int, RelationCompareRef>>();

    public void InitData()
    {
        compareDic.Clear();
        foreach (RelationCompareRef item in compareList)
        {
            if (!compareDic.ContainsKey(item.sceneType))
                compareDic[item.sceneType] = new Dictionary<int, RelationCompareRef>();
            compareDic[item.sceneType][item.camp2] = item;
        }
    }

    /// <summary>
    /// Returns null when this scene type has no entry for the pair of camps.
    /// </summary>
    public RelationCompareRef GetCompareRelation(SceneType _sceneType, int _selfCamp, int _targetCamp)
    {
        Dictionary<int, RelationCompareRef> dic;
        if (!compareDic.TryGetValue(_sceneType, out dic))
            return null;
        RelationCompareRef compareRef;
        return dic.TryGetValue(_targetCamp, out compareRef) ? compareRef : null;
    }
}
