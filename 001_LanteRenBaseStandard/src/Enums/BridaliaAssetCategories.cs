/*
 * Short-backed asset category codes: sea assets are 1, land assets 2.
 */
namespace LanteRen.BaseStandard.Enums
{
    public enum BridaliaAssetCategories : short
	{
		SeaAsset = 1,
		LandAsset = 2

	}

}
