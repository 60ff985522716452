/*
 * A serializable table row for a draw: an id, an open type, prices for one open and for ten, and
 * two integer lists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class DrawRef
{
    public int id;
    public int openType;
    public int openPrice;
    public int tenPrice;
    public List<int> desList = new List<int>();
    public List<int> expensiveList = new List<int>();
}
