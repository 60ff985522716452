/*
 * Serializable config row that maps a skill id to an ordered list of strings in processEffectList.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class SkillPerformanceRef
{
    public int skillId;
    public List<string> processEffectList = new List<string>();
}
