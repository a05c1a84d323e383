/*
 * Two short-backed codes choosing between unit-based and absolute service expiry.
 */
namespace LanteRen.BaseStandard.Enums
{
    public enum BridaliaAssetsAssociatedServiceExpiryType : short
	{
		BridaliaUnitsBased = 1,
		AbsoluteExpiry = 2
	}
}
