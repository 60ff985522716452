/*
 * Asset table that holds every GlorySword row as one serialized list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GlorySwordTable : AssetTable
{
    public List<GlorySword> infoList = new List<GlorySword>();
}
