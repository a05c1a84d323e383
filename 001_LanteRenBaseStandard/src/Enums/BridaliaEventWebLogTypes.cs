/*
 * Short-backed codes for kinds of logged web events, numbered explicitly from 1 to 36. Because
 * every value is written out, reordering or inserting members does not change any existing number,
 * so a new kind can take the next free value.
 */
namespace LanteRen.BaseStandard.Enums
{
    public enum BridaliaEventWebLogTypes : short
	{
		UpdateCusomterAccountEmail =1,
		PollPositionReport = 2,
		SetAssetFrequency = 3,
		SSAS_Reset_Alert = 4,
		SSAS_WebTestON = 5,
		DeletedNotification = 6,
		/// <summary>
		/// Value 7 has no member, so a raw 7 cast to this type matches no named value.
		/// </summary>
		NotificationStatusChanged = 8,
		SatelliteTeminalRegistration=9,
		SatelliteTerminalActivationStatusChange = 10,
		PollPowerTest = 11,
		BridaliaUserDeleted = 12,
		DeleteBillingProfileContact = 13,
		UpdateHardwareVersion = 14,
		TrackingAsServiceRenewed = 15,
		UpdateTransceiverModel = 16,
		ManageUserAddtionClaim = 17,
		ManageSsasService = 18,
		ChangeIdpShoreToVesselDailyMessageLimit = 19,
		TerminalDeactivationReason = 20,
		UpdateBridaliaTerminalModel = 21,
		CustomSignature = 22,
		AssetTerminalTransfer = 23,
        ChangeAlertType = 24,
        EnabledNotificationsForAsset = 25,
        DisabledNotificationForAsset = 26,
		EnableNauticalChartService = 27,
		DisableNauticalChartService = 28,
		EnableNauticalChartsDemo = 29,
		FixedBillingTrackingSubscription = 30,
		ChangeEdgeSolarBillingPlan = 31,
		DeleteVMailAddress = 32,
		EnableAisService = 33,
		DisableAisService = 34,
		DemoAisService = 35,
		RenewAisService = 36
	}
}
