/*
 * AIS data providers as short values starting at 1, so zero matches no member.
 */
namespace LanteRen.BaseStandard.Enums
{
    public enum AisDataServiceProviders : short
    {
        OrbComm = 1,
        Spire = 2
    }
}
