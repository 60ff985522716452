/*
 * Declared high first, but Low is 0, so it is the default.
 */
using UnityEngine;
namespace UnityStandardAssets.Water
{
    public enum WaterQuality
    {
        High = 2,
        Medium = 1,
        Low = 0
    }
}
