/*
 * Reads the trace level from the application settings, creates the text log handler that writes to
 * SRDCreatorUI.log, and registers that handler as the ILogger service. App calls these in that
 * order.
 */
using System;
using System.Diagnostics;
using System.Configuration;
using Framework.Types;
using UI.Common;

namespace SRDCreator
{
    internal class LogHelper
    {
        public static void LoadLoggerService(TextLogHandler logHandler)
        {
            ServiceContainer.Instance.AddService<ILogger>(logHandler);
        }

        public static TraceLevel GetTraceLevelFromAppConfig()
        {
            TraceLevel traceLevel = TraceLevel.Error;
            string traceLevelText = ConfigurationManager.AppSettings["TraceLevel"];

            if (string.IsNullOrEmpty(traceLevelText))
            {
                // A missing or empty TraceLevel setting aborts startup through App's catch rather
                // than falling back to a default level.
                throw new Exception("Could not read the TraceLevel information from application configuration file.");
            }

            // The text must match a TraceLevel name with its exact case, such as "Verbose".
            Enum.TryParse<TraceLevel>(traceLevelText, out traceLevel);

            return traceLevel;
        }

        public static TextLogHandler Initialize(TraceLevel traceLevel)
        {
            TextLogHandler log = new TextLogHandler(traceLevel);
            
            log.InitLogging("SRDCreatorUI.log");

            return log;
        }
    }
}
