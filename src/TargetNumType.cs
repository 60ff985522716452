/*
 * Four target-count types, TARGETSINGLE 0 through NOEFFECT 3.
 */
using UnityEngine;
using System.Runtime.CompilerServices;
public enum TargetNumType
{
    TARGETSINGLE = 0,
    AOEALL = 1,//所有目标
    AOERANDOM = 2,//随机目标 
    NOEFFECT = 3,//无效目标
}
