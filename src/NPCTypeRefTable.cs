/*
 * Collects NPCTypeRef rows in infoList as an AssetTable subclass.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// npc类型
/// </summary>
public class NPCTypeRefTable : AssetTable
{
	public List<NPCTypeRef> infoList = new List<NPCTypeRef>();
}
