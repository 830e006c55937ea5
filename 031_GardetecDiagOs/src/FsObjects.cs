using System.IO;
using Gardetec.Diag.Framework;
using Gardetec.Diag.Framework.Win;
using Gardetec.Help.DC;

namespace Gardetec.Diag.Os
{
    /// <summary>
    /// A folder of the diagnosed machine, named by a path or a registry value.
    /// </summary>
    public class DirectoryInfo : IDirectoryInfo
    {
        public string NativePath { get; private set; }
        public bool Exists { get { return Directory.Exists(FileInfo.LocalPath(NativePath)); } }

        /// <summary>
        /// Null when the key or the value is missing.
        /// </summary>
        public static IDirectoryInfo LookupFromRegistryValue(Db db, string key, string valueName, SystemView view)
        {
            using (var regKey = RegKey.Open(key, view))
            {
                var path = regKey == null ? null : regKey.GetStringValue(valueName, null);
                return path == null ? null : new DirectoryInfo { NativePath = path };
            }
        }
    }

    /// <summary>
    /// A file of the diagnosed machine with its text; null when it does not exist.
    /// </summary>
    public class FileInfo : IFileInfo, IFsObject
    {
        public string NativePath { get; private set; }
        public string CollectedText { get { return File.ReadAllText(LocalPath(NativePath)); } }

        public static IFileInfo LookupByPath(Db db, string path, SystemView view)
        {
            return File.Exists(LocalPath(path)) ? new FileInfo { NativePath = path } : null;
        }

        /// <summary>
        /// Windows paths are joined with '\'; where that is not the separator and the path does
        /// not exist as written, it is read with the local separator.
        /// </summary>
        internal static string LocalPath(string path)
        {
            return File.Exists(path) || Directory.Exists(path) ? path : path.Replace('\\', Path.DirectorySeparatorChar);
        }
    }
}
