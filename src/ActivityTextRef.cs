/*
 * Serializable config row that pairs an id and a function number with description and time texts.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class ActivityTextRef
{
    public int id;
    public int function;
    public string des = string.Empty;
    public string timeText = string.Empty;
}
