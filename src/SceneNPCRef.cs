/*
 * Serializable config record pairing an NPC entry id with a function value.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class SceneNPCRef
{
    public int id;
    public int function;
}
