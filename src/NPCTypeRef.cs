/*
 * Serializable config row pairing an id with two function numbers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class NPCTypeRef
{
    public int id;
    public int function1;
    public int function2;
}
