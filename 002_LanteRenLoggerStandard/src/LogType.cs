/*
 * Log levels whose names become the level text in file names and lines.
 */
namespace LanteRen.LoggerStandard
{
    internal enum LogType
    {
        Error,
        Debug,
        Information,
        Warning
    }
}
