/*
 * Writes each pushed entry synchronously on the caller's thread. PushMessage adds the entry to a
 * static buffer and, still holding the same lock, drains the buffer and appends every entry to its
 * file as one line. Entries with an empty path or empty data are skipped, and any I/O failure is
 * swallowed, so callers never see write errors.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
namespace LanteRen.LoggerStandard
{
    internal class FileWriter
    {
        private static FileWriter instance;
        private static List<LogEntry> bufferOfLines = new List<LogEntry>();
        private static readonly object bufferLock = new object();
        private FileWriter()
        {
        }

        /// <summary>
        /// Returns the one shared instance, creating it on the first call.
        /// </summary>
        public static FileWriter GetInstance()
        {
            if (instance == null)
            {
                instance = new FileWriter();
                return instance;
            }
            else
            {
                return instance;
            }
        }

        /// <summary>
        /// The lock is held while the line is written, so concurrent callers take turns on the
        /// static list and the files.
        /// </summary>
        public void PushMessage(LogEntry lineToWrite)
        {
            lock (bufferLock)
            {
                bufferOfLines.Add(lineToWrite);
                writeToFile();
            }
        }

        private static void writeToFile()
        {
            // The buffer is copied and cleared before writing, so each entry is written once. It
            // is only reached from PushMessage under the lock, so here it holds just the entry
            // that was pushed.
            List<LogEntry> linesToWrite = new List<LogEntry>();
            linesToWrite.AddRange(bufferOfLines);
            bufferOfLines.Clear();
            foreach (var entry in linesToWrite)
            {
                if (!string.IsNullOrEmpty(entry.FileNameToWrite) && !string.IsNullOrEmpty(entry.DataToWrite))
                {
                    try
                    {
                        // AppendText creates the file if it is missing and opens it anew for each
                        // entry, so the line is on disk once the using block closes it.
                        using (StreamWriter w = File.AppendText(entry.FileNameToWrite))
                        {
                            w.WriteLine(entry.DataToWrite);
                            w.Flush();
                        }
                    }
                    catch
                    {
                        //Suppress Exception 
                    }
                }
            }
        }
    }
}
