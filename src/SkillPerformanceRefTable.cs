/*
 * Stores skill performance rows as a list, and declares two serializable helper types: a delayed
 * effect given by offset, name and timing, and a sound resource paired with a time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class SkillPerformanceRefTable : AssetTable
{

        public List<SkillPerformanceRef> infoList = new List<SkillPerformanceRef>();
}

[System.Serializable]
public class AbilityDelayEffectRefData{
	public Vector3 diffPos;
	public string effectName;
	public float duration;//特效持续时间（秒）
	public float startTIme;
}

[System.Serializable]
public class SkillSoundPair
{
    public string res;
    public float time;
}
