/*
 * An asset table of name parts. Each row has a prefix and separate male and female strings.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EnterNameRefTable : AssetTable
{
    public List<EnterNameRef> infoList = new List<EnterNameRef>();
}

[Serializable]
public class EnterNameRef
{
    public int id;
    public string prefix = string.Empty;
    public string male = string.Empty;
    public string female = string.Empty;
}
