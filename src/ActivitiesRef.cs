/*
 * Serializable config row that ActivityEveryDaysData wraps; it reads the id and camp.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class ActivitiesRef
{
    public int id;
    public int camp;
}
