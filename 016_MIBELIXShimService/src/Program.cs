/*
 * Creates a trace log file under the machine-wide application data folder and starts the shim
 * service in-process through RunAsExe. It then blocks the main thread forever, so the remoting
 * channel keeps serving requests until the process is killed.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using MIBELIX.ShimService;

namespace MIBELIX.ShimService
{
    public static class Program
    {
        private static void Main(string[] args)
        {
            // Each trace line is written out at once, so the log stays complete even when the
            // process is ended during its endless sleep.
            Trace.AutoFlush = true;

            string logFile = Path.Combine(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "Gardetec"), "Gardetec System Recovery");
            logFile += "\\Logs\\";
            if (!Directory.Exists(logFile))
                Directory.CreateDirectory(logFile);
            logFile = Path.Combine(logFile, @"ShimService.log");
            if (!File.Exists(logFile))
                File.Create(logFile).Close();

            Trace.Listeners.Add(new TextWriterTraceListener(logFile));
            Trace.WriteLine("-----------------------------------------------------------");
            Trace.WriteLine(string.Format("--- {0} ShimService launched ---", DateTime.Now.ToString()));

            ELNETECShimService service = new ELNETECShimService();
            service.RunAsExe(args);

            Trace.WriteLine("Startup complete, waiting for requests");
            // This never returns. Remoting calls are served on the channel's own threads while the
            // main thread stays parked here.
            Thread.Sleep(Timeout.Infinite);
        }
    }  //EOC
}
