/*
 * One serializable row of a level table: level, gs, an item and its count, a price, and a list of
 * GlorySwordProp entries. That class declares no fields.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class GlorySword
{
    public int level;
    public int gs;
    public int item;
    public int itemnum;
    public int price;
    public List<GlorySwordProp> valList = new List<GlorySwordProp>();
}

[Serializable]
public class GlorySwordProp
{

}
