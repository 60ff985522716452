/*
 * Table asset of serializable furn rows carrying profession and quality requirements, unlock
 * values and price, base attribute and GS, and an equipment slot.
 */
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System;
using UnityEngine;

public class PowerFurnRefTable : AssetTable 
{
	public List<PowerFurnRef> infoList = new List<PowerFurnRef>();
}

[Serializable()]

public class PowerFurnRef
{
	public int id;
	public int furn;
	public int req_prof;//职业需求
	public int quality;//颜色需求
	public int reqLv;
	public int unlock;
	public int unlockNum;
	public int unPrice;
	public int furnace;
	
	public int baseatt;
	public int baseGS;
	
	public EquipSlot equipment;
	
	public string name;
}
