using System.IO.IsolatedStorage;

namespace VxUpdate
{
    public interface IVxUTelemetryCountersCollection
    {
        void InitCounters();
        void FlushCounters();

        // Increments the appropriate counter by 1, or creates a new counter if the given one does not exist.
        void IncrementCounter(IVxUTelemetryMetadataCollection values);
        void IncrementCounter(string sourceName, string counterName, VxUTelemetryMetadata[] mdA);

        // Returns a counter if it exists, or null if it doesn't.
        IVxUTelemetryCounter GetCounter(string parentName, string counterName, VxUTelemetryMetadata[] mdA);
        IVxUTelemetryCounter GetCounter(IVxUTelemetryMetadataCollection values);

        // Instead of passing back a collection, we'll just put it in here.
        string GetTelemetryXml(bool bFlush);

        /// <summary>
        /// Creates an empty metadata collection for the given source and counter names.
        /// </summary>
        IVxUTelemetryMetadataCollection GetNewValues(string sourceName, string counterName);

        // Provides the base registry path.
        string RegistryBasePath { get; set; }

        // Provides the counter metadata version
        string TelemetryVersion { get; set; }
    }
}
