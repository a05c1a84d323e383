/*
 * Short-backed return message kinds; Undefined is -1 and real kinds start at 1.
 */
namespace LanteRen.BaseStandard.Enums
{
    public enum BridaliaKnownTerminalReturnMessageType : short
    {
        Undefined = -1,
        PositionMessage = 1,
        VMail = 2,
        PowerMessage = 3
    }
}
