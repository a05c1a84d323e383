/*
 * Checks the LanteRen loggers by writing lines tagged with a fresh GUID and reading them back from
 * per-day files under the app's base directory. Lines written through Logger and
 * ClsThemisDataLogger are found by polling the file. WebLogger's lines must already be in the file
 * once the call returns or the logger is disposed.
 */
using LanteRen.LoggerStandard;
using Xunit;

namespace GalvoZo.Tests;

public class LoggerStandardTests
{
    static string Today => DateTime.UtcNow.ToString("yyyy-MM-dd");
    /// <summary>
    /// Log files live at Logs/&lt;yyyy-MM-dd&gt;/&lt;type&gt;_&lt;yyyy-MM-dd&gt;.txt, with the date
    /// taken in UTC.
    /// </summary>
    static string LogFile(string type) => Path.Combine(AppContext.BaseDirectory, "Logs", Today, $"{type}_{Today}.txt");

    static bool WaitForLine(string file, string text)
    {
        // Forty polls 100 ms apart give a line about four seconds to appear before the check
        // fails.
        for (int i = 0; i < 40; i++)
        {
            if (File.Exists(file) && File.ReadAllText(file).Contains(text)) return true;
            Thread.Sleep(100);
        }
        return false;
    }

    [Fact]
    public void LoggerWritesBatchedLinesIntoTheDaysFolder()
    {
        string id = Guid.NewGuid().ToString();
        new Logger().LogWarning("LoggerTest", id);
        // One LogError call must land in two files: the context and message go to the Error file,
        // and the exception's full type name and message go to the Debug file.
        new Logger().LogError("LoggerTest", "context " + id, new InvalidOperationException("boom " + id));
        Assert.True(WaitForLine(LogFile("Warning"), "Warning  LoggerTest   " + id));
        Assert.True(WaitForLine(LogFile("Error"), "Additional Info: context " + id + ",Error: boom " + id));
        Assert.True(WaitForLine(LogFile("Debug"), "System.InvalidOperationException: boom " + id));
    }

    [Fact]
    public void WebLoggerWritesAtOnce()
    {
        string id = Guid.NewGuid().ToString();
        using (var logger = new WebLogger())
            logger.LogInformation("WebLoggerTest", id);
        // The file is read straight after the using block with no polling, so the line must
        // already be written by then.
        Assert.Contains("Information  WebLoggerTest   " + id, File.ReadAllText(LogFile("Information")));

        // Threads logging at once lose no line and write none twice.
        Parallel.For(0, 5000, n => new WebLogger().LogInformation("WebLoggerTest", id + " #" + n));
        // Comparing the line count with the distinct-line count catches both lost writes and
        // doubled writes from the 5000 parallel loggers.
        var lines = File.ReadLines(LogFile("Information")).Where(line => line.Contains(id + " #")).ToList();
        Assert.Equal(5000, lines.Count);
        Assert.Equal(5000, lines.Distinct().Count());
    }

    [Fact]
    public void ClsThemisDataLoggerAppendsTheDaysDataFile()
    {
        string id = Guid.NewGuid().ToString();
        ClsThemisDataLogger.WriteAprData(id);
        // APR data goes to a separate folder, in one CLS_<yyMMdd>.dat file per UTC day.
        Assert.True(WaitForLine(Path.Combine(AppContext.BaseDirectory, "ClsThemisData", $"CLS_{DateTime.UtcNow:yyMMdd}.dat"), id));
        // An empty payload makes WriteAprData throw a plain Exception.
        Assert.Throws<Exception>(() => ClsThemisDataLogger.WriteAprData(""));
    }
}
