/*
 * An asset table of awaken rows. Each row ties an entourage and a level to an icon, a description,
 * a passive skill and a list of needed ItemValue entries.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EntourageAwakenRefTable : AssetTable
{
    public List<EntourageAwakenRef> infoList = new List<EntourageAwakenRef>();
}

[Serializable]
public class EntourageAwakenRef
{
    public int id;
    public int entourage;
    public int level;
    public string icon = string.Empty;
    public string des = string.Empty;
    public int passiveSkill;
    public List<ItemValue> needItem = new List<ItemValue>();
}
