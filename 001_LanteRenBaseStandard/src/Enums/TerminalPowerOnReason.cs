namespace LanteRen.BaseStandard.Enums
{
    /// <summary> This enumeration uses just in mobile app's data storage  = EntityDataModel_live ;in table [TerminalReportings]        
    /// </summary>
    public enum TerminalPowerOnReason : short
    {
        /// <summary>
        /// Undefined (-1) is kept apart from Unknown (0).
        /// </summary>
        Undefined = -1,
        Unknown = 0,
        External = 1,
        Swtich = 2,
        Battery = 3,
        Timer = 4
    }

}
