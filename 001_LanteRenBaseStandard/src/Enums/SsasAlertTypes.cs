namespace LanteRen.BaseStandard.Enums
{
    /// <summary>
    /// The kind of the last SSAS alert a terminal raised.
    /// </summary>
    public enum SsasAlertTypes : short
    {
        InPort = 1
    }
}
