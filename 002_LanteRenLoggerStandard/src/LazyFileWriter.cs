/*
 * Batches entries and writes them roughly once a second on a timer thread, so callers pay only for
 * adding to a list. PushMessage appends to a static buffer under a mutex. A one-shot timer,
 * started when the instance is first created, swaps the buffer out under the mutex, appends each
 * entry to its file, then restarts itself. Entries with an empty path or empty data are dropped,
 * and failed writes are swallowed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Timers;
namespace LanteRen.LoggerStandard
{
    internal class LazyFileWriter
    {
        private static LazyFileWriter instance;
        private static List<LogEntry> bufferOfLines = new List<LogEntry>();
        private static Mutex bufferLock = new Mutex(false);
        private static TimeSpan intervalForLazyWriter;
        private static System.Timers.Timer timerForLazyWriter = new System.Timers.Timer();
        private LazyFileWriter()
        {
        }

        /// <summary>
        /// The first call also wires up and starts the timer; nothing is flushed until some caller
        /// has obtained the instance.
        /// </summary>
        public static LazyFileWriter GetInstance()
        {
            if (instance == null)
            {
                instance = new LazyFileWriter();
                intervalForLazyWriter = new TimeSpan(0, 0, 1);
                // With AutoReset false, Elapsed fires once per Start, and the handler restarts the
                // timer only after writing. Flushes therefore never overlap, and a slow flush
                // pushes the next one back rather than stacking.
                timerForLazyWriter.AutoReset = false;
                timerForLazyWriter.Interval = intervalForLazyWriter.TotalMilliseconds;
                timerForLazyWriter.Elapsed += timerForLazyWriter_Elapsed;
                timerForLazyWriter.Start();
                return instance;
            }
            else
            {
                return instance;
            }
        }

        public void PushMessage(LogEntry lineToWrite)
        {
            // A Mutex must be released by the thread that acquired it, which this WaitOne and
            // ReleaseMutex pair on the caller's thread keeps.
            bufferLock.WaitOne();
            bufferOfLines.Add(lineToWrite);
            bufferLock.ReleaseMutex();
        }

        private static void timerForLazyWriter_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Copying and clearing under the mutex, then writing outside it, keeps PushMessage
            // from waiting on disk I/O. Entries pushed during the write go out in the next flush.
            List<LogEntry> linesToWrite = new List<LogEntry>();
            bufferLock.WaitOne();
            linesToWrite.AddRange(bufferOfLines);
            bufferOfLines.Clear();
            bufferLock.ReleaseMutex();
            foreach (var entry in linesToWrite)
            {
                if (!string.IsNullOrEmpty(entry.FileNameToWrite) && !string.IsNullOrEmpty(entry.DataToWrite))
                {
                    try
                    {
                        using (StreamWriter w = File.AppendText(entry.FileNameToWrite))
                        {
                            w.WriteLine(entry.DataToWrite);
                            w.Flush();
                        }
                    }
                    catch
                    {
                        //Suppres exception
                    }
                }
            }
            // Restarts the one-shot timer, so the next batch flushes about one second after this
            // flush ends.
            timerForLazyWriter.Start();
        }
    }
}
