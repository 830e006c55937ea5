using MIBELIX.MessageObjectProcessor;

// Names the log folder of DebugController.InitDebugging.
[assembly: ProductShortName("GranularRestore")]

namespace MIBELIX.GranularRestore
{
    /// <summary>
    /// Event ids of the application event log entries this program writes.
    /// </summary>
    internal enum MIBELIXEventID
    {
        ProgramEnterriceCrashed = 1000
    }
}
