/*
 * Stores serializable farm rows keyed by level, each with a name, production type, two counts, a
 * rate, three numbered values, a time and text.
 */
using UnityEngine;
using System.Collections.Generic;

public class FarmRefTable : AssetTable
{
	public List<FarmRef> infoList = new List<FarmRef>();
}

[System.Serializable]
public class FarmRef
{
	public int lev;
	public string name;
	public int production_type;
	public int warehouse_num;
	public int storage_num;
	public int production_rate;
    public int one_jg;
    public int two_jg;
    public int three_jg;

	public int jg_time;
	public string pic;
    public string des;
}
