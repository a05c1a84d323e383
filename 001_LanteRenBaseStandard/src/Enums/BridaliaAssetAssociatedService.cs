/*
 * Short-backed codes naming services an asset can have, numbered 1 to 5.
 */
namespace LanteRen.BaseStandard.Enums
{
    public enum BridaliaAssetAssociatedService : short
    {
        Tracking = 1,

        InternetVMail = 2,

        AIS = 3,

        NauticalCharts = 4,
        OG = 5
    }
}
