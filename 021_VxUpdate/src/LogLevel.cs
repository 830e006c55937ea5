/*
 * Logging detail levels; Normal is zero, the default value.
 */
namespace VxUpdate
{
    public enum LogLevel
    {
        Normal = 0,
        Verbose = 1,
    }
}
