/// This file contains the interface definitions.
/// This allows us to easily mock, and all that.


namespace VxUpdate
{
    /// <summary>
    /// Adds writing the parsed data back out to a file.
    /// </summary>
    public interface IAvailableUpdatesFileParser : XMLParserInterface
    {
        VxUpdateErrors WriteFile(string path);
    }
}
