namespace LanteRen.BaseStandard.Enums
{
    /// <summary>
    /// Same values as BridaliaKnownTerminalReturnMessageType; keep both in step.
    /// </summary>
    public enum BridaliaKnwonTerminalReturnMessageType : short
    {
        Undefined = -1,
        PositionMessage = 1,
        VMail = 2,
        PowerMessage = 3
    }
}
