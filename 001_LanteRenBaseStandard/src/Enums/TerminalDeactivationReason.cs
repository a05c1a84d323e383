namespace LanteRen.BaseStandard.Enums
{
    //these values are inline with db version 19 and db: BridaliaContrl_LIVE
    //please update these correspondingly   
    public enum TerminalDeactivationReason : short
    {
        /// <summary>
        /// Starts at 1; there is no zero value.
        /// </summary>
        Unknown = 1,
        TerminalDamaged = 2,
        TerminalTransferred = 3,
        VesselScraped = 4,
        VesselNotInOperation = 5,
        LowBRIDALIABalance = 6,
        ServiceProvideChanged = 7,
        NotInterestedInTrackingService = 8,
        RMAReplaced = 9,
        ManagementChanged = 10,
        DemoPeriodCompleted = 11,
        FlagChanged = 12

    }

}
