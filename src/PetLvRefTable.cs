/*
 * Collects PetLvRef rows in infoList as an AssetTable subclass.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 宠物等级
/// </summary>
public class PetLvRefTable : AssetTable
{
	public List<PetLvRef> infoList = new List<PetLvRef>();
}
