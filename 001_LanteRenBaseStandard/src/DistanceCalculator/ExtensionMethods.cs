/*
 * Converts double values between degrees and radians. ToBearing turns radians into a compass
 * bearing: -π/2 gives -90 degrees, and adding 360 gives 270.
 */
using System;

namespace LanteRen.BaseStandard.DistanceCalculator
{
    internal static class ExtensionMethods
    {
        public static double DegreeToRadian(this double angle)
        {
            return Math.PI * angle / 180.0;
        }

        public static double RadianToDegree(this double angle)
        {
            return angle * 180.0 / Math.PI;
        }

        public static double ToBearing(this double r)
        {
            return (RadianToDegree(r) + 360) % 360;
        }
    }
}
