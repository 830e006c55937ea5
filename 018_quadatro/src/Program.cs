/*
 * Entry point that configures log4net, tags the run with a new transaction id and stops when
 * ProcessAlreadyExecuting.isExecuting reports another run. Otherwise it builds QUADATRO from the
 * arguments and logger and returns the result of GatherData as the exit code, or 1 after an
 * exception.
 */
using _quadatro;
using _quadatro.Helpers;
using log4net;
using log4net.Config;
using System;
using System.IO;
using System.Reflection;

namespace quadatro
{
    class Program
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(Program));

        static int Main(string[] args)
        {

            XmlConfigurator.Configure(LogManager.GetRepository(Assembly.GetEntryAssembly()), new FileInfo("log4net.config"));

            // The GUID goes into the logical thread context so that this run's log entries can
            // carry one TransactionId.
            log4net.LogicalThreadContext.Properties["TransactionId"] = System.Guid.NewGuid();

            log.InfoFormat("{0} process starting.", AppDomain.CurrentDomain.FriendlyName);

            if (ProcessAlreadyExecuting.isExecuting())
            {
                log.WarnFormat("Process terminating ... another execution of process is currently executing.");
                // Kill ends the process here, so the code below never runs.
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }

            try
            {
                QUADATRO quadatro = new QUADATRO(args, log);
                return quadatro.GatherData();
            }
            catch (Exception ex)
            {
                // The message is written only to the console, not to the log.
                Console.WriteLine(ex.Message);
            }

            return 1;
        }
    }
}
