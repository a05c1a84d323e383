/*
 * Short-backed mobile app notification kinds; values 9 and 10 have no member, as Billing_Alerts is
 * 11.
 */
namespace LanteRen.BaseStandard.Enums
{
    public enum MobileAppNotificationTypes : short
    {
        APR = 1,
        Not_Reporting = 2,
        DistanceMoved = 3,
        SSAS_Alert = 4,
        SSAS_Test = 5,
        SSAS_Reset = 6,
        SSAS_Test_Reminder = 7,
        Power_Alerts = 8,
        Billing_Alerts = 11
    }

}
