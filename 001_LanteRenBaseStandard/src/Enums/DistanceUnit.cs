/*
 * Unit for a distance: kilometers (0, the default) or nautical miles (1).
 */
namespace LanteRen.BaseStandard.Enums
{
    public enum DistanceUnit
    {
        KM = 0,
        NM = 1
    }
}
