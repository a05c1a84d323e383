/*
 * Short-backed codes for message networks, numbered 1 to 7.
 */
namespace LanteRen.BaseStandard.Enums
{
    public enum BridaliaMessageNetworkType : short
    {
        IDP = 1,
        MTWS = 2,
        MTBP = 3,
        SATC = 4,
        AIS = 5,
        GSM = 6,
        Iridium = 7
    }
}
