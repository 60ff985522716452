using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class TrialsDiffRef
{
    public int trialId;
    public List<TrialsDiffStepRef> stepList = new List<TrialsDiffStepRef>();

    /// <summary>
    /// Built by InitData from stepList, keyed by diffID.
    /// </summary>
    protected Dictionary<int, TrialsDiffStepRef> stepDic = new Dictionary<int, TrialsDiffStepRef>();

    public void InitData()
    {
        foreach (TrialsDiffStepRef item in stepList)
        {
            stepDic[item.diffID] = item;
        }
    }

    /// <summary>
    /// Returns null when the difficulty is absent or InitData has not run yet.
    /// </summary>
    public TrialsDiffStepRef GetTrialsDiffStepRef(int _diffID)
    {
        TrialsDiffStepRef stepRef;
        return stepDic.TryGetValue(_diffID, out stepRef) ? stepRef : null;
    }
}
