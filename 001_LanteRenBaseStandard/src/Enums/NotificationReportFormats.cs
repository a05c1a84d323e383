/*
 * Short-backed report format codes from 1 to 11; value 8 has no member, so the values jump from
 * API to StandardSMS.
 */
namespace LanteRen.BaseStandard.Enums
{
    public enum NotificationReportFormats : short
	{
		FullPositonReportWithMap = 1,
		SimplePositionreportWithMap = 2,
		FullPositionReportWithoutMap = 3,
		SimplePositionReportWithoutMap = 4,
		FullPositonInPlanText = 5,
		SimplePositionReportInPlanText = 6,
		API = 7,
		StandardSMS = 9,
		WhatsApp = 10,
		SimpleTextReport = 11

	}
}
