using System;
using System.Collections.Generic;
using UnityEngine;

public class FiliationLevelRefTable : AssetTable
{
    public List<FiliationLevelRef> infoList = new List<FiliationLevelRef>();
}

[Serializable]
public class FiliationLevelRef
{
    public int filiationId;
    public List<FiliationLevelStepRef> stepList = new List<FiliationLevelStepRef>();

    /// <summary>
    /// Built by InitData from stepList, keyed by level.
    /// </summary>
    protected Dictionary<int, FiliationLevelStepRef> stepDic = new Dictionary<int, FiliationLevelStepRef>();

    public void InitData()
    {
        foreach (FiliationLevelStepRef item in stepList)
        {
            stepDic[item.level] = item;
        }
    }

    /// <summary>
    /// Returns null when the bond has no such level.
    /// </summary>
    public FiliationLevelStepRef GetFiliationLevelStepRef(int _lv)
    {
        FiliationLevelStepRef stepRef;
        return stepDic.TryGetValue(_lv, out stepRef) ? stepRef : null;
    }
}
