/*
 * An asset table of elements. Each row has a name, an icon, a passive skill id and the ItemValue
 * needed to activate it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ElementRefTable : AssetTable
{
    public List<ElementRef> infoList = new List<ElementRef>();
}

[Serializable]
public class ElementRef
{
    public int id;
    public string name = string.Empty;
    public string icon = string.Empty;
    public int passiveSkill;
    public ItemValue activation;
}
