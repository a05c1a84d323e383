/*
 * Short-backed codes naming the field a search is keyed on, valued 1 to 9.
 */
namespace LanteRen.BaseStandard.Enums
{
    public enum BridaliaSearchByKey : short
	{
		AssetName = 1,
		IMO = 2,
		MMSI = 3,
		CallSign = 4,
		MobileID = 5,
		IMN = 6,
		SerialNumber = 7,
		Idp_Vmail = 8,
		Internet_Vmail =9

	}
}
