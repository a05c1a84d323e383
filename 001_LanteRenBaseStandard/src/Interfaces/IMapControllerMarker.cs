namespace LanteRen.BaseStandard.Interfaces
{
    /// <summary>
    /// Marker type for a parameter of the server-side gateways; the caller hands in its implementation.
    /// </summary>
    public interface IMapControllerMarker
    {
    }
}
