/*
 * Schedule kinds for starting a service, numbered implicitly 0 to 3 with Daily first.
 */
namespace LanteRen.BaseStandard.Enums
{
    public enum WindowServiceStartType
    {
        Daily,
        Minutes,
        Weekly,
        Monthly

    }

}
