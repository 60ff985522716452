/*
 * Serializable monster config row: id, display name and resource name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class MonsterRef
{
    public int id;
    public string name = string.Empty;
    public string res = string.Empty;
}
