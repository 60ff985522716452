/*
 * Wraps a sword level and reads its GlorySword config for that level on every access, to decide
 * whether an upgrade is possible.
 */
using UnityEngine;
using System.Collections.Generic;

public class SwordInfo
{
	private int curLev;

	public SwordInfo(int lev)
	{
		curLev = lev;
	}

	public int CurLev
	{
		get
		{
			return curLev;
		}
	}

	public GlorySword Data
	{
		get
		{
			return ConfigMng.Instance.GetRubbishSwordRef(curLev);
		}
	}

	public int ItemId
	{
		get
		{
			return Data.item;
		}
	}

	public int ItemNum
	{
		get
		{
			return Data.itemnum;
		}
	}

	public int Price
	{
		get
		{
			return Data.price;
		}
	}

	public int Gs
	{
		get
		{
			return ConfigMng.Instance.GetRubbishSwordRef(curLev).gs;
		}
	}

	public int MaxLev
	{
		get
		{
			if(GameCenter.curMainPlayer !=  null)
			{
				// The level cap is the main player's level plus PeakLv. Without a main player it
				// is -1, so IsUp then fails its level check.
				return GameCenter.curMainPlayer.actorInfo.Level + GameCenter.curMainPlayer.actorInfo.PeakLv;
			}
			return -1;
		}
	}

	public List<GlorySwordProp> SwordProp
	{
		get
		{
			return ConfigMng.Instance.GetRubbishSwordRef(curLev).valList;
		}
	}

	public bool IsUp
	{
		get
		{
			// Needs enough gold for Price, at least ItemNum of the item in the inventory, and a
			// level below MaxLev.
			if((ulong)Price <= GameCenter.mainPlayerMng.MainPlayerInfo.GoldCount && ItemNum <= GameCenter.inventoryMng.GetNumberByType(new EquipmentInfo(ItemId, EquipmentBelongTo.PREVIEW, 0).EID) && CurLev < MaxLev)
			{
				return true;
			}
			return false;
		}
	}
}
