/*
 * Serializable level step of a bond: the property type and value it grants, and the target level,
 * star count and items that an upgrade needs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class FiliationLevelStepRef
{
    public int level;
    public int propType;
    public int propVal;
    public int requireTargetLevel;
    public int requireTargetStarNum;
    public int upgradeItemType;
    public int itemNum;
}
