/*
 * Outcome of an operation; Successfull is 0, which is the default value of this type.
 */
namespace LanteRen.BaseStandard.Enums
{
    public enum OperationResult
    {
        Successfull,
        Failed,
        UnKnown
    }
}
