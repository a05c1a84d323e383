/*
 * Appends a non-empty data string as one line to a .dat file named after the current UTC date
 * (format yyMMdd) in the data folder. The line is queued on the lazy writer rather than written at
 * once, and null or empty input throws instead of being queued.
 */
using System;
using System.IO;

namespace LanteRen.LoggerStandard
{
    public static class ClsThemisDataLogger
    {
        public static void WriteAprData(string aprDataString)
        {
            if (!string.IsNullOrEmpty(aprDataString))
            {
                string dataFolder = Helper.GetClsThemisDataFolderPath;
                string todayDate = DateTime.UtcNow.ToString("yyMMdd");
                string fileName = $"CLS_{todayDate}.dat";
                string filePath = Path.Combine(dataFolder, fileName);

                // Only queues the line; it reaches disk on the writer's next timer flush, so the
                // call returns before the file is touched.
                LazyFileWriter.GetInstance().PushMessage(new LogEntry(filePath, aprDataString));
            }
            else
            {
                throw new Exception("ClsThemisDataLogger: Apr Data String not be empty or null");
            }
        }
    }
}
