/*
 * Reads both counts from the BossTimeLimitData held in od, returning 0 when od is null or of
 * another type.
 */
using UnityEngine;

public class BossTimeLimitInfo : ActorInfo
{
	protected BossTimeLimitData serverData
	{
		get{ return od as BossTimeLimitData; }
		set{ od = value; }
	}
	
	public int GetTimes
	{
		get{return serverData != null ? serverData.times : 0;}
	}
	public int GetBuyTimes
	{
		get{return serverData != null ? serverData.buyTimes : 0;}
	}
	
	public BossTimeLimitInfo(BossTimeLimitData _data)
	{
		serverData = _data;
	}
}
