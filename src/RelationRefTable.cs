/*
 * Declares a table asset listing RelationRef rows. It also declares a serializable record mapping
 * a pair of camps in a scene type to a relation and two colors.
 */
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System;
using UnityEngine;

public class RelationRefTable : AssetTable 
{
	public List<RelationRef> infoList = new List<RelationRef>();
}

[Serializable()]
public class RelationCompareRef
{
	public int camp1;
	public int camp2;
	public RelationType relation;
	public SceneType sceneType;
	public Color color;
	public Color colSide;
}
