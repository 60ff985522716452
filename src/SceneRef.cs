/*
 * Serializable scene config: id, name, scene type, loading type and wave count.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class SceneRef
{
    public int id;
    public string name = string.Empty;
    public SceneType sort;
    public int loadingType;
    public int waveNum;
}
