/*
 * Activation flag stored as a short: 1 is Active and 0 NotActive, so a default value reads as
 * NotActive.
 */
namespace LanteRen.BaseStandard.Enums
{
    public enum BridaliaActivationStatus : short
    {
        Active = 1,
        NotActive = 0
    }
    
}
