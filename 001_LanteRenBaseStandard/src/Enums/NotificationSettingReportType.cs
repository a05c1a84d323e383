namespace LanteRen.BaseStandard.Enums
{
    //note Eaxh number is assigned by a third party
    //and it has to be in-sync with orbocomm        
    public enum NotificationSettingReportType : short
    {
        Undefined = -1,
        Automatic_Position_Report = 1,
        Asset_Not_Reporting_Warning = 2,
        Ship_Security_Alert = 3,
        SSAS_Reset_Acknowledgement = 4,
        SSAS_Test = 5,
        Power_Warning = 6,
        SSAS_Monthly_Test_Reminder = 7
    }

}
