/*
 * Declares the logging calls shared by the desktop and web loggers: errors from an exception or
 * text, debug lines, Themis debug lines, warnings and information. Each call is tagged with a
 * method name, and every implementer is disposable.
 */
using System;
namespace LanteRen.LoggerStandard
{
    public interface ILoggerProvider : IDisposable
    {
        void LogError(string methodName, Exception ex);

        void LogError(string methodName, string errorMessage);

        void LogError(string methodName, string additionalInformation, Exception ex);

        void LogDebug(string methodName, string message);

        void LogDebug(string methodName, string additionalInformation, string message);

        /// <summary>
        /// WebLogger accepts this call and writes nothing.
        /// </summary>
        void LogThemisDebug(string methodName, string additionalInformation, string message);

        void LogWarning(string methodName, string message);

        void LogInformation(string methodName, string message);
    }
}
