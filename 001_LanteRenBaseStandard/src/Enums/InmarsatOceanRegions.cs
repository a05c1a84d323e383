/*
 * Short-backed Inmarsat ocean region codes, numbered from 0 to 3.
 */
namespace LanteRen.BaseStandard.Enums
{
    public enum InmarsatOceanRegions : short
    {
        AOR_W = 0,
        AOR_E = 1,
        POR = 2,
        IOR = 3
    }
}
