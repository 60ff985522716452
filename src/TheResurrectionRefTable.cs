/*
 * Holds resurrection rows, each an id, a time value and a single ItemValue consumed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class TheResurrectionRefTable : AssetTable
{
        public List<TheResurrectionRef> infoList = new List<TheResurrectionRef>();
}

[System.Serializable]
public class TheResurrectionRef
{
        public int id;
        public int time;
        public ItemValue consumption;
}
