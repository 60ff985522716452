/*
 * Configuration rows of fly points, where each id is paired with a scene number.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FlyPointRefTable : AssetTable
{
    public List<FlyPointRef> infoList = new List<FlyPointRef>();
}

[Serializable]
public class FlyPointRef
{
    public int id;
    public int scene;
}
