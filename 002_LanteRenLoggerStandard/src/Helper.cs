/*
 * Builds the folder paths the loggers write into and maps a log level to the text used in file
 * names and lines. Both path properties start from the application base directory and add a
 * separator only when it lacks one. They create the folder on every read and then return the path.
 */
using System;
using System.IO;
namespace LanteRen.LoggerStandard
{
    internal class Helper
    {
        public static string GetLogFolderPath
        {
            get
            {
                string folderPath = AppDomain.CurrentDomain.BaseDirectory;
                folderPath += folderPath.EndsWith(Path.DirectorySeparatorChar.ToString()) ? "" : Path.DirectorySeparatorChar.ToString();
                // Logs get one subfolder per UTC day, Logs plus yyyy-MM-dd, with no trailing
                // separator. Callers therefore add a separator before the file name.
                folderPath += "Logs" + Path.DirectorySeparatorChar + DateTime.UtcNow.ToString("yyyy-MM-dd");
                Directory.CreateDirectory(folderPath);
                return folderPath;
            }
        }

        public static string GetClsThemisDataFolderPath
        {
            get
            {
                string folderPath = AppDomain.CurrentDomain.BaseDirectory;
                folderPath += folderPath.EndsWith(Path.DirectorySeparatorChar.ToString()) ? "" : Path.DirectorySeparatorChar.ToString();
                // Unlike the log folder, this one has no date subfolder and ends with a separator.
                // Path.Combine in the data logger handles either form.
                folderPath += "ClsThemisData" + Path.DirectorySeparatorChar;
                Directory.CreateDirectory(folderPath);
                return folderPath;
            }
        }

        /// <summary>
        /// Any value outside the four named members, such as an int cast to LogType, falls back to
        /// the Error text.
        /// </summary>
        public static string GetMessageType(LogType logType)
        {
            if (logType == LogType.Debug)
            {
                return LogType.Debug.ToString();
            }
            else if (logType == LogType.Error)
            {
                return LogType.Error.ToString();
            }
            else if (logType == LogType.Information)
            {
                return LogType.Information.ToString();
            }
            else if (logType == LogType.Warning)
            {
                return LogType.Warning.ToString();
            }
            else
            {
                return LogType.Error.ToString();
            }
        }
    }
}
