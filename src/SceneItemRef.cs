/*
 * Serializable config record for a scene item, holding its integer id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class SceneItemRef
{
    public int id;
}
