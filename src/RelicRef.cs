/*
 * Serializable config row holding only an integer id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class RelicRef
{
    public int id;
}
