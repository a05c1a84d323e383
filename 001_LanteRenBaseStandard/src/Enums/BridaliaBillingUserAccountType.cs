/*
 * Short-backed billing account type codes; value 2 has no member and Unknown is -1.
 */
namespace LanteRen.BaseStandard.Enums
{
    public enum BridaliaBillingUserAccountType : short
	{
		FleetAccount = 1,
		Distributor = 3,
		Reseller = 4,
		Trial = 5,
		Unknown = -1
	}

}
