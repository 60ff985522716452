/*
 * Table asset of serializable per-level player rows holding exp plus daily reward, exp, coin and
 * reset-cost values.
 */
using System.Collections.Generic;

public class PlayerExpRefTable : AssetTable 
{
    public List<PlayerExpRef> infoList = new List<PlayerExpRef>();
}

[System.Serializable()]
public class PlayerExpRef
{
	public int level;
	public int exp;
	public int dailyReward;
	public int dailyExp;
	public int dailyCoin;
    public int resetDailyCost;
}
