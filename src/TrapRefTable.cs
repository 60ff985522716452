/*
 * Holds trap rows: total and effect durations, a target count and effect caps, a period, effect
 * and sound resources, and an ImpactArea with a list of float parameters.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class TrapRefTable : AssetTable
{
        public List<TrapRef> infoList = new List<TrapRef>();
}

[System.Serializable]
public class TrapRef
{
        public int trapId;
        public string name;
        public int trapAllTime;
        public int trapEffectTime;
        public int targetNum;
        public int maxEffect;
        public int oneMaxEffect;
        public int perTime;
        public string effectRes;
        public string soundTrapRes;
        public ImpactArea impactArea;
        public List<float> areaParaList = new List<float>();
}
