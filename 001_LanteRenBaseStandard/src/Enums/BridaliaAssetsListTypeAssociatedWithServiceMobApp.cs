/*
 * Short-backed codes selecting which asset list to return, chosen by tracking or AIS service
 * status or by user.
 */
namespace LanteRen.BaseStandard.Enums
{
    public enum BridaliaAssetsListTypeAssociatedWithServiceMobApp : short
    {
        EnabledTrackingService = 1,

        AisAndTrackingService = 2,

        DisabledTrackingService = 3,

        AllAssetListAssociatedWithUser = 4
    }
}
