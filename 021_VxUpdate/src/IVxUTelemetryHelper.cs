using System;

namespace VxUpdate
{
    /// <summary>
    /// This class will manage the TelemetryCounts, writing counter values out to the registry,
    /// and to a Telemetry.xml file.
    /// </summary>
    public interface IVxUTelemetryHelper
    {

        // Return the XML of the telemetry data
        string TelemetryXml
        {
            get;
        }

        string RegistryBasePath {
            get;
            set;
        }

        /// <summary>
        /// Counts per product ID, together with an error code.
        /// </summary>
        void IncrementPIDCounter(string sourceName, Guid productId, int error);

        /// <summary>
        /// Keeps separate counts for the true and false outcomes of boolName.
        /// </summary>
        void IncrementBoolCounter(string sourceName, string boolName, bool bIsTrue, int error);

        void IncrementCounter(string sourceName, int error);

        void FlushCounters();
    }
}
