/*
 * Collects MonsterRef rows in infoList as an AssetTable subclass.
 */
using System.Collections.Generic;
using UnityEngine;

public class MonsterRefTable : AssetTable
{
	public List<MonsterRef> infoList = new List<MonsterRef>();
}
