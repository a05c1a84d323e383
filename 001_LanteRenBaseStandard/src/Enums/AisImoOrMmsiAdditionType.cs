/*
 * Whether an asset's AIS tracking was added by IMO (1) or by MMSI (2).
 */
namespace LanteRen.BaseStandard.Enums
{
    public enum AisImoOrMmsiAdditionType : short
    {
        IMO = 1,
        MMSI = 2
    }
}
