/*
 * Holds per-star property rows: a star count, its list of EntourageProp bonuses, an effect name
 * and a gs value.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class StarPropertyRefTable : AssetTable
{
        public List<StarPropertyRef> infoList = new List<StarPropertyRef>();
}

[System.Serializable]
public class StarPropertyRef
{
        public int starNum;
        public List<EntourageProp> propList = new List<EntourageProp>();
	public string effect;
	public int gs;
}
