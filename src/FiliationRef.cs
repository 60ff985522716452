/*
 * Rows that pair an entourage with a target entourage and give a display name, a star value and a
 * maximum level. They are kept in a serialized list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FiliationRefTable : AssetTable
{
    public List<FiliationRef> infoList = new List<FiliationRef>();
}

[Serializable]
public class FiliationRef
{
    public int id;
    public int entourageId;
    public int targetEntourageId;
    public string friendlyName = string.Empty;
    public int star;
    public int maxLevel;
}
