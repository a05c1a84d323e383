// Shows the main calls of LanteRen.LoggerStandard: the batched Logger, the synchronous WebLogger
// and ClsThemisDataLogger, then prints the files they wrote beside the program.
using System;
using System.IO;
using System.Threading;
using LanteRen.LoggerStandard;

var logger = new Logger();
logger.LogInformation("Example", "Logger information line");
logger.LogError("Example", "while reading a position", new InvalidOperationException("terminal not found"));
using (var webLogger = new WebLogger())
    webLogger.LogWarning("Example", "WebLogger warning line");
ClsThemisDataLogger.WriteAprData("APR,123456,51.5,-0.125");

// Logger and ClsThemisDataLogger write from a timer about once a second.
Thread.Sleep(2000);
foreach (var file in Directory.GetFiles(AppContext.BaseDirectory, "*", SearchOption.AllDirectories))
{
    string relative = Path.GetRelativePath(AppContext.BaseDirectory, file);
    if (!relative.StartsWith("Logs") && !relative.StartsWith("ClsThemisData")) continue;
    Console.WriteLine(relative);
    foreach (var line in File.ReadAllLines(file))
        Console.WriteLine("    " + line);
}
