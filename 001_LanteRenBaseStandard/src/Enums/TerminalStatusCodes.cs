/*
 * Short-backed terminal status codes 1 to 6; no member has the value 0.
 */
namespace LanteRen.BaseStandard.Enums
{
    public enum TerminalStatusCodes : short
    {
        Online = 1,
        Deactivated = 2,
        Dormant = 3,
        OnlyB_DeActive = 4,
        DeletedFromSystem = 5,
        RMAReplaced = 6
    }

}
