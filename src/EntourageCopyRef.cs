/*
 * An asset table whose rows hold only an id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EntourageCopyRefTable : AssetTable
{
    public List<EntourageCopyRef> infoList = new List<EntourageCopyRef>();
}

[Serializable]
public class EntourageCopyRef
{
    public int id;
}
