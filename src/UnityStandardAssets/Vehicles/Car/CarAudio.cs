/*
 * Declares internal enums for a car's driven wheels and speed unit, visible only inside this
 * assembly.
 */
using UnityEngine;
using UnityStandardAssets.Utility;

#pragma warning disable 618, 169
namespace UnityStandardAssets.Vehicles.Car
{
    internal enum CarDriveType
    {
        FrontWheelDrive,
        RearWheelDrive,
        FourWheelDrive
    }

    internal enum SpeedType
    {
        MPH,
        KPH
    }
}
