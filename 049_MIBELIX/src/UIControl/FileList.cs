using MIBELIX.MIBELIXObjects;

namespace MIBELIX.UIControl
{
    /// <summary>
    /// Collection of File Entries
    /// </summary>
    public class FileList : SortableBindingList<FileEntry>
    {
    }
}
