/*
 * Formats log lines the same way as the desktop logger but writes them synchronously through the
 * locked FileWriter. Each call returns only after its line is appended or the write has failed
 * silently. Lines go to per-level, per-UTC-day files in the dated log folder, and exception
 * overloads add a debug copy with the full exception text. Themis debug calls are accepted and
 * ignored.
 */
using System;
using System.IO;
namespace LanteRen.LoggerStandard
{
    public class WebLogger : ILoggerProvider
    {
        /// <summary>
        /// Only Dispose reads or sets this; WriteMessage never checks it, so logging still works
        /// after disposal.
        /// </summary>
        bool disposed = false;
        FileWriter fileWriter;
        private void WriteMessage(string methodName, LogType logType, string errorMessage, string additionalInformation)
        {
            string dateString = DateTime.UtcNow.ToString("yyyy-MM-dd hh:mm:ss tt");
            string message = string.Empty;
            if (string.IsNullOrEmpty(additionalInformation))
            {
                // With level Warning, method Save and message x, this gives the date, four spaces,
                // Warning, two spaces, Save, three spaces, x.
                message = string.Format("{0}    {1}  {2}   {3}", dateString, Helper.GetMessageType(logType), methodName, errorMessage);
            }
            else
            {
                message = string.Format("{0}    {1}  {2}   Additional Info: {3},Error: {4}", dateString, Helper.GetMessageType(logType), methodName, additionalInformation, errorMessage);
            }

            string fileName = string.Format("{0}_{1}.txt", Helper.GetMessageType(logType), DateTime.UtcNow.ToString("yyyy-MM-dd"));
            // Reading GetLogFolderPath creates the dated folder if needed before the write.
            var filePath = Helper.GetLogFolderPath + Path.DirectorySeparatorChar + fileName;
            try
            {
                // The field holds the shared writer only for this call and is cleared in finally;
                // the push goes through a local, so another thread's finally cannot clear it first.
                FileWriter writer = fileWriter = FileWriter.GetInstance();
                writer.PushMessage(new LogEntry(filePath, message));
                return;
            }
            catch
            {
                // Write failures are swallowed so the logging call returns normally.
                return;
            }
            finally
            {
                if (fileWriter != null)
                    fileWriter = null;
            }
        }

        public void LogError(string methodName, Exception ex)
        {
            // The error file gets only ex.Message. The debug file gets ex.ToString() if debug
            // logging is on.
            WriteMessage(methodName, LogType.Error, ex.Message, string.Empty);
            LogDebug(methodName, string.Empty, ex.ToString());
        }

        public void LogError(string methodName, string errorMessage)
        {
            WriteMessage(methodName, LogType.Error, errorMessage, string.Empty);
        }

        public void LogDebug(string methodName, string message)
        {
            if (LoggerSettings.ShouldLogDebug)
                WriteMessage(methodName, LogType.Debug, message, string.Empty);
        }

        public void LogError(string methodName, string additionalInformation, Exception ex)
        {
            WriteMessage(methodName, LogType.Error, ex.Message, additionalInformation);
            LogDebug(methodName, additionalInformation, ex.ToString());
        }

        public void LogDebug(string methodName, string additionalInformation, string message)
        {
            if (LoggerSettings.ShouldLogDebug)
                WriteMessage(methodName, LogType.Debug, message, additionalInformation);
        }

        public void LogWarning(string methodName, string message)
        {
            WriteMessage(methodName, LogType.Warning, message, string.Empty);
        }

        public void LogInformation(string methodName, string message)
        {
            WriteMessage(methodName, LogType.Information, message, string.Empty);
        }

        public void Dispose()
        {
            // Only the disposing path is used here, since no finalizer calls Dispose(false).
            Dispose(true);
        }

        // Protected implementation of Dispose pattern.
        protected virtual void Dispose(bool disposing)
        {
            // Later calls do nothing once the flag is set.
            if (!disposed)
            {
                if (disposing)
                {
                    if (fileWriter != null)
                    {
                        fileWriter = null;
                    }
                }
                disposed = true;           
            }

        }

        /// <summary>
        /// Accepts the call and writes nothing, unlike Logger, which writes to a Themis file.
        /// </summary>
        public void LogThemisDebug(string methodName, string additionalInformation, string message)
        {
        }
    }
}
