using System;

namespace VxUpdate
{
    /// <summary>
    /// Instantiating a counter in and of itself is of limited value, 
    /// since it's essentially just an int with a bit of metadata.  
    /// </summary>
    public interface IVxUTelemetryCounter
    {
        int Count { get; set; }
        string CounterName { get; }
        DateTime LastUpdateDT { get; }
        /// <summary>
        /// Name of the source the counter belongs to.
        /// </summary>
        string SourceName { get; }   // the parent
        /// <summary>
        /// Used for substring matching against metadata key strings.
        /// </summary>
        string CounterKeyString { get; }  // key for substring matching
    }
}
