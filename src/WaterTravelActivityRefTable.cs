/*
 * Holds water travel activity rows in a list of WaterTravelActivityRef.
 */
using System.Collections.Generic;
using UnityEngine;


public class WaterTravelActivityRefTable : AssetTable
{
        public List<WaterTravelActivityRef> infoList = new List<WaterTravelActivityRef>();
}
