/*
 * Serializable config row for one main skill: identity, display text, level cap, unlock
 * requirements, base rune, and the list of exclusive runes that SkillInfo reads.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class SkillMainConfigRef
{
    public int skillId;
    public int skillRole;
    public string skillName = string.Empty;
    public string skillIcon = string.Empty;
    public string skillDes = string.Empty;
    public int skillField;
    public int skillLevelLimit;
    public int unlockLvl;
    public int unlockCheckpoint;
    public int baseRune;
    public List<int> proRuneList = new List<int>();
}
