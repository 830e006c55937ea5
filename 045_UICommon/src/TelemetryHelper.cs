/*
 * Sends one telemetry string. It caches a logger, drops empty input and logs the data. It passes
 * the data to TelemetrySendClass only when the product registry's TelemetryStatus value reads
 * TRUE. Every step runs inside the try, so the method does not throw; failures are logged when a
 * logger exists.
 */
using System;
using Framework.Types;
using VProTelemetrySend;

namespace UI.Common
{
    public static class TelemetryHelper
    {
        private const string TELEMETRY_INTERNALSERVERSITE = "stats-internal.example";
        private const string TELEMETRY_INTERNALSERVERURL = "/internal/stats.php?";
        private const string TELEMETRY_EXTERNALSERVERSITE = "stats.example";
        private const string TELEMETRY_EXTERNALSERVERURL = "/n/p?";

        private static ILogger logger;

        public static void SendTelemetryData(string data)
        {
            try
            {
                // The logger is looked up lazily and cached; if the lookup throws, nothing is logged.
                if (logger == null)
                {
                    logger = ServiceContainer.Instance.GetService<ILogger>();
                }

                if (string.IsNullOrEmpty(data))
                {
                    if (logger != null)
                    {
                        // Null and empty input are both reported here and then dropped without
                        // sending.
                        logger.WriteToLog("Parameter \"data\" cannot be null.", MessageType.Information);
                    }
                    return;
                }

                if (logger != null)
                {
                    // The data is logged before the enabled check, so it appears in the log even
                    // when sending is turned off.
                    logger.WriteToLog(String.Format("Telemetry={0}", data));
                }

                if (IsTelemetryEnabled())
                {
                    TelemetrySendClass telemetrySend = new TelemetrySendClass();

                    // A new sender per call with RetryCount set to 0; the internal and external
                    // site and path pairs and the final 0 are passed as given.
                    telemetrySend.RetryCount = 0;
                    telemetrySend.SendDataToServer(data, TELEMETRY_INTERNALSERVERSITE, TELEMETRY_INTERNALSERVERURL, TELEMETRY_EXTERNALSERVERSITE, TELEMETRY_EXTERNALSERVERURL, 0);
                }
            }
            
            catch (ServiceNotAvailableException serviceNotAvailableException) when (logger != null)
            {
                // The filter lets this handler run only when a logger exists; otherwise the
                // exception falls to the general handler, which then writes nothing.
                logger.WriteToLog("Unable to get an instance of ILogger from ServiceContainer.", MessageType.Error);
                logger.WriteToLog(new LogEntry(serviceNotAvailableException));
            }
            catch (Exception exception)
            {
                if (logger != null)
                    logger.WriteToLog(new LogEntry(exception));
            }
        }

        private static bool IsTelemetryEnabled()
        {
            // Read from the unversioned product key, the same key TelemetryData uses for
            // TelemetryID.
            string telemetryEnabled = RegistryHelper.ReadProductRegistryString("TelemetryStatus");
            bool bResult = false;

            if (!string.IsNullOrEmpty(telemetryEnabled))
            {
                // Case is ignored: True, TRUE and true all enable sending. A missing value or any
                // other text, such as yes, leaves sending off.
                bResult = telemetryEnabled.ToUpper().Equals("TRUE");
            }
            return bResult;
        }
    }
}
