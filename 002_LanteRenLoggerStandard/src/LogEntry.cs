/*
 * Holds one pending line and the path of the file it is appended to. Both are set once through the
 * constructor and only read by the writers.
 */
namespace LanteRen.LoggerStandard
{
    internal class LogEntry
    {
        private LogEntry()
        {
        }

        public LogEntry(string fileNameToWrite, string dataToWrite)
        {
            FileNameToWrite = fileNameToWrite;
            DataToWrite = dataToWrite;
        }

        public string FileNameToWrite { get; private set; }

        public string DataToWrite { get; private set; }
    }
}
