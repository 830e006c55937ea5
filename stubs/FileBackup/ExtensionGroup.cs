// Stand-in for the file backup engine (FileBackup): an extension group keeps the extensions added to it.
using System.Collections.Generic;

namespace FileBackup
{
    public partial class ExtensionGroupClass
    {
        readonly List<string> extensions = new List<string>();

        /// <summary>The extensions added so far, in order.</summary>
        public object[] GetExtensions() { return extensions.ToArray(); }
    }
}
