/*
 * Event log kinds numbered implicitly from 0 in declaration order, so reordering members renumbers
 * them.
 */
namespace LanteRen.BaseStandard.Enums
{
    public enum BridaliaEventLogTypes
	{
		ResetSecurityAlert = 0,
		PollCurrentPosition,
		AutoRecovery,
		LowCreditsAlert,
		AlertAssetNotReporting,
		TrackingAsServiceExpiry
	}

}
