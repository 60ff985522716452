/*
 * A serializable talk step: a talk type, an interval and a group of bubble ids.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class EntourageTalkStepRef
{
    public EntourageTalkType talkType;
    public int intervalTime;
    public List<int> bubbleIdGroup = new List<int>();
}
