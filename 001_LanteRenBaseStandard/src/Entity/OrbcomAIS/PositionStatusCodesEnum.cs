/*
 * Two short-backed AIS enums, one for how a position was collected and one for the special
 * manoeuvre indicator. Both start at 1.
 */
namespace LanteRen.BaseStandard.Entity.OrbcomAIS
{
    public enum PositionCollectionType : short
    {
        TERRESTRIAL = 1,
        SATELLITE = 2,
        DYNAMIC = 3
    }

    public enum AisManeuverIndicator : short
    {
        NOT_AVAILABLE = 1,
        NOT_ENGAGED_IN_SPECIAL_MANEUVER = 2,
        ENGAGED_IN_SPECIAL_MANEUVER = 3
    } 
}
