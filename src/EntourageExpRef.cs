/*
 * An asset table pairing each level with an exp value.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EntourageExpRefTable : AssetTable
{
    public List<EntourageExpRef> infoList = new List<EntourageExpRef>();
}

[Serializable]
public class EntourageExpRef
{
    public int level;
    public int exp;
}
