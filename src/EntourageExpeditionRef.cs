/*
 * An asset table whose rows carry just an id field.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EntourageExpeditionRefTable : AssetTable
{
    public List<EntourageExpeditionRef> infoList = new List<EntourageExpeditionRef>();
}

[Serializable]
public class EntourageExpeditionRef
{
    public int id;
}
