/*
 * Holds sound effect rows in a list, each with an integer id, a name and a description string.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class SounDeffectRefTable : AssetTable
{
        public List<SounDeffectRef> infoList = new List<SounDeffectRef>();
}

[System.Serializable]
public class SounDeffectRef
{
        public int id;
        public string name;
        public string des;
}
