namespace VxUpdate
{
    /// <summary>
    /// Aggregates the name-value pairs that make up counters
    /// The values associated to a key are always the same, 
    /// so we aggregate even the static ones for the logging and the counting.
    /// 
    /// In this case, Methodname was a value associated with the Enclosing type key.
    /// 
    /// AssemblyName
    /// MethodName
    /// MethodSignature
    /// ProcessID
    /// EnclosingType
    /// ErrorCode
    /// HResult
    /// AddedDT
    /// </summary>
    /// 
    public interface IVxUTelemetryMetadataCollection
    {
        // Add a key-value pair indicating whether it's part of the name.
        void Add(string tvName, object tvValue, bool bIsKey);
        /// <summary>
        /// Adds an already built metadata item.
        /// </summary>
        void Add(VxUTelemetryMetadata metadata);

        string SourceName { get; }
        string CounterName { get; }
        /// <summary>
        /// Built from the pairs that were added with bIsKey set to true.
        /// </summary>
        string MDKeyString { get; }
    }
}
