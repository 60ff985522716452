/*
 * A serializable price row for an operation kind and a number of times.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class EquipmentMakePrice
{
    public int id;
    public int playType;
    public int times;
    public int price;
}
