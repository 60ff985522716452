/*
 * Paces an entourage talk step: the constructor and Reset stamp startTime and pick a wait, CanTalk
 * compares elapsed Time.time against that wait, and CurTalkRefData draws a random bubble from the
 * step's group.
 */
using UnityEngine;
using System;

public class EntourageTalkCheck {

    protected EntourageTalkStepRef refData;
    public float curWaitTime;
    public float startTime;

    public EntourageTalkCheck( EntourageTalkStepRef _refData )
    {
        refData = _refData;
        // CALL steps start with zero wait so they can talk at once; after Reset they get a random
        // wait like other steps.
        if (_refData.talkType == EntourageTalkType.CALL)
        {
            curWaitTime = 0;
        }
        else
        {
            curWaitTime = UnityEngine.Random.Range(5, refData.intervalTime);
        }
        startTime = Time.time;
    }

    public bool CanTalk
    {
        get
        {
            return Time.time - startTime >= curWaitTime;
        }
    }

    public BubbleRef CurTalkRefData
    {
        get
        {
            if (refData.bubbleIdGroup.Count < 1)
                return null;

            // Every read draws again, so store the result if the same bubble is needed twice.
            int idx = UnityEngine.Random.Range(0, refData.bubbleIdGroup.Count);
            return ConfigMng.Instance.GetBubbleRef(refData.bubbleIdGroup[idx]);
        }
    }

    public void Reset()
    {
        startTime = Time.time;
        curWaitTime = UnityEngine.Random.Range(5, refData.intervalTime);
    }
}
