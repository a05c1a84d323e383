namespace LanteRen.BaseStandard.Enums
{
    /// <summary>
    /// Used as a return value for method calls like ID1000.Terminal.chargerStateString(); ExecH7.Terminal().chargerStateString().
    /// Return value will be in "#TCS,0:Disabled#"  format
    /// </summary> 
    public enum TerminalBatteryChargerState : short
    {
        /// <summary>
        /// Undefined (-1) covers text that matches no known state.
        /// </summary>
        Undefined = -1,
        Disabled = 0,
        PreConditioning = 1,
        Charging = 2,
        TopOffCharge = 3,
        ChargeCmplete = 4,
        Suspended = 5,
        Fault = 6
    }

}
