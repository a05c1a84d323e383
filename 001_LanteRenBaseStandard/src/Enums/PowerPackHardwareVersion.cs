/*
 * Power pack hardware versions; Not_Installed is 0, then HV1 to HV4 take 1 to 4.
 */
namespace LanteRen.BaseStandard.Enums
{
    public enum PowerPackHardwareVersion
    {
        Not_Installed = 0,
        HV1,
        HV2,
        HV3,
        HV4
    }

}
