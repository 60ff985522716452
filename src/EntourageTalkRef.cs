using System;
using System.Collections.Generic;
using UnityEngine;

public class EntourageTalkRefTable : AssetTable
{
    public List<EntourageTalkRef> infoList = new List<EntourageTalkRef>();
}

[Serializable]
public class EntourageTalkRef
{
    public int id;
    public List<EntourageTalkStepRef> stepList = new List<EntourageTalkStepRef>();

    /// <summary>
    /// Built by InitData from stepList, keyed by talkType.
    /// </summary>
    protected Dictionary<EntourageTalkType, EntourageTalkStepRef> stepDic = new Dictionary<EntourageTalkType, EntourageTalkStepRef>();

    public void InitData()
    {
        foreach (EntourageTalkStepRef item in stepList)
        {
            stepDic[item.talkType] = item;
        }
    }

    /// <summary>
    /// Returns null when this pet has no talk of that type.
    /// </summary>
    public EntourageTalkStepRef GetEntourageTalkStepRef(EntourageTalkType _type)
    {
        EntourageTalkStepRef stepRef;
        return stepDic.TryGetValue(_type, out stepRef) ? stepRef : null;
    }
}
