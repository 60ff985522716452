/*
 * Serializable config row that pairs a buff id with its name; the name defaults to an empty
 * string.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class SkillBuffRef
{
    public int id;
    public string name = string.Empty;
}
