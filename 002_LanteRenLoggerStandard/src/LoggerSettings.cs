/*
 * A process-wide switch read by both loggers; debug lines are written unless it is set to false.
 */
namespace LanteRen.LoggerStandard
{
    internal static class LoggerSettings
    {
        public static bool ShouldLogDebug { get; set; } = true;
    }
}
