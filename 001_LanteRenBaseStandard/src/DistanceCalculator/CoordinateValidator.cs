/*
 * Checks that a latitude and longitude lie in range. Both ends are inclusive, so 90 and -180 pass
 * but 90.1 fails.
 */
namespace LanteRen.BaseStandard.DistanceCalculator
{
    internal static class CoordinateValidator
    {
        public static bool Validate(double latitude, double longitude)
        {
            if (latitude < -90 || latitude > 90)
                return false;
            if (longitude < -180 || longitude > 180)
                return false;

            return true;
        }
    }
}
