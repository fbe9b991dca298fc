/*
 * Gives water quality levels explicit values 0 to 2, so higher quality compares greater.
 */
using UnityEngine;

namespace UnityStandardAssets.Water
{
    public enum WaterQuality
    {
        High = 2,
        Medium = 1,
        Low = 0,
    }
}
