/*
 * One row per peak level: the experience for that stage, the points it unlocks and the point
 * allocation cap.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 巅峰等级
/// </summary>
[Serializable]
public class PeakLevelRef
{
	public Int32 peakLevel;//巅峰等级
	
	public Int32 exp;//当前进度经验

    public Int32 newPeakPoint;//解锁巅峰点数
	
    public Int32 propPointLimit;//加点上限
}

public class PeakLevelRefTable : AssetTable
{
	public List<PeakLevelRef> infoList = new List<PeakLevelRef>();
}
