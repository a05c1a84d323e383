/*
 * Formats log lines and queues them on the lazy writer, so logging calls return before anything
 * reaches disk. Each level goes to its own file per UTC day in the dated log folder, named as the
 * level, an underscore, yyyy-MM-dd and .txt. Themis debug lines go to a separate Themis_ file and
 * ignore the debug switch. Exception overloads log the message as an error and the full exception
 * text as a debug line.
 */
using System;
using System.IO;
namespace LanteRen.LoggerStandard
{
    public class Logger : ILoggerProvider

    {
        #region METHODS_FOR_WINDOW_TRADING_APP

        private void WriteMessage(string methodName, LogType logType, string errorMessage, string additionalInformation)
        {
            // For LogType.Warning this gives Warning_ followed by the UTC date as yyyy-MM-dd and
            // .txt.
            string fileName = string.Format("{0}_{1}.txt", Helper.GetMessageType(logType), DateTime.UtcNow.ToString("yyyy-MM-dd"));
            var filePath = Helper.GetLogFolderPath + Path.DirectorySeparatorChar + fileName;
            WriteMessage(filePath, methodName, logType, errorMessage, additionalInformation);
        }

        private void WriteMessage(string fileNameToWrite,string methodName, LogType logType, string errorMessage, string additionalInformation)
        {
            // hh with tt is a 12-hour clock followed by an AM or PM marker, taken from UTC.
            string dateString = DateTime.UtcNow.ToString("yyyy-MM-dd hh:mm:ss tt");
            string message = string.Empty;
            // Empty additional information gives date, level, method and message separated by runs
            // of spaces. Otherwise the message follows an Additional Info part and an Error:
            // label, even on debug lines.
            if (string.IsNullOrEmpty(additionalInformation))
            {
                message = dateString + "    " + Helper.GetMessageType(logType) + "  " + methodName + "   " + errorMessage;
            }
            else
            {
                message = dateString + "    " + Helper.GetMessageType(logType) + "  " + methodName + "   Additional Info: " + additionalInformation + ",Error: " + errorMessage;
            }

            try
            {
                // Any exception from getting the writer or queueing the entry is swallowed here
                // and does not reach the caller.
                LazyFileWriter.GetInstance().PushMessage(new LogEntry(fileNameToWrite, message));
            }
            catch (Exception)
            {
                //Supress Exception 
            }
        }

        #endregion METHODS_FOR_WINDOW_TRADING_APP

        public void LogError(string methodName, Exception ex)
        {
            WriteMessage(methodName, LogType.Error, ex.Message, string.Empty);
            // The debug copy carries the full ex.ToString() text, including the stack trace.
            // LogDebug skips it when debug logging is off.
            LogDebug(methodName, string.Empty, ex.ToString());
        }

        public void LogError(string methodName, string errorMessage)
        {
            WriteMessage(methodName, LogType.Error, errorMessage, string.Empty);
        }

        public void LogDebug(string methodName, string message)
        {
            if (LoggerSettings.ShouldLogDebug)
            {
                WriteMessage(methodName, LogType.Debug, message, string.Empty);
            }
        }

        public void LogThemisDebug(string methodName, string additionalInformation, string message)
        {
            // Uses the same dated folder but its own file, and is written whether or not debug
            // logging is on.
            string fileName = string.Format("Themis_{0:yyyy-MM-dd}.txt", DateTime.UtcNow);
            var filePath = Helper.GetLogFolderPath + Path.DirectorySeparatorChar + fileName;
            WriteMessage(filePath, methodName, LogType.Debug, message, additionalInformation);
        }

        public void LogError(string methodName, string additionalInformation, Exception ex)
        {
            WriteMessage(methodName, LogType.Error, ex.Message, additionalInformation);
            LogDebug(methodName, additionalInformation, ex.ToString());
        }

        public void LogDebug(string methodName, string additionalInformation, string message)
        {
            if (LoggerSettings.ShouldLogDebug)
            {
                WriteMessage(methodName, LogType.Debug, message, additionalInformation);
            }
        }

        public void LogWarning(string methodName, string message)
        {
            WriteMessage(methodName, LogType.Warning, message, string.Empty);
        }

        public void LogInformation(string methodName, string message)
        {
            WriteMessage(methodName, LogType.Information, message, string.Empty);
        }

        /// <summary>
        /// Nothing to release, because the writer is a shared static.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
