/*
 * Serializable config row of an adventure; AdventureAccessUI shows its name and opendes and passes
 * the row back on click.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class AdventureRef
{
    public int id;
    public int function;
    public string name = string.Empty;
    public string opendes = string.Empty;
    public string pic = string.Empty;
    public int hurtType;
    public int swapItemId;
}
