using System;
using System.IO;

namespace MIBELIX.MessageObjectProcessor
{
    /// <summary>Path operations on paths that may be longer than MAX_PATH.</summary>
    public static class SymbolicPath
    {
        public static string GetFileName(string path)
        {
            // Without a separator the whole string is returned. A trailing separator gives an
            // empty name: "C:\a\" gives "".
            return path.Substring(path.LastIndexOfAny(new[] { '\\', '/' }) + 1);
        }

        public static string GetDirectoryName(string path)
        {
            // Trailing separators are ignored: "C:\a\b\" gives "C:\a". A drive root keeps its
            // separator: "C:\a" gives "C:\". "C:\" and a name without a separator give "".
            int separator = path.TrimEnd('\\', '/').LastIndexOfAny(new[] { '\\', '/' });
            return separator < 0 ? string.Empty : path.Substring(0, separator == 2 && path[1] == ':' ? 3 : separator);
        }
    }

    public static class SymbolicDirectory
    {
        /// <summary>
        /// Forwards to System.IO and throws whatever that throws.
        /// </summary>
        public static string[] GetFiles(string path)
        {
            return Directory.GetFiles(path);
        }

        public static string[] GetFiles(string path, string searchPattern)
        {
            return Directory.GetFiles(path, searchPattern);
        }

        public static string[] GetDirectories(string path)
        {
            return Directory.GetDirectories(path);
        }

        public static bool Exists(string path)
        {
            return Directory.Exists(path);
        }

        public static void CreateDirectory(string path)
        {
            Directory.CreateDirectory(path);
        }
    }

    public static class SymbolicFile
    {
        public static FileAttributes GetAttributes(string path)
        {
            return File.GetAttributes(path);
        }
    }

    public class SymbolicFileInfo
    {
        private readonly FileInfo info;

        public SymbolicFileInfo(string path)
        {
            info = new FileInfo(path);
        }

        public long Length { get { return info.Length; } }
        public DateTime CreationTime { get { return info.CreationTime; } }
        public DateTime LastWriteTime { get { return info.LastWriteTime; } }
        public DateTime LastAccessTime { get { return info.LastAccessTime; } }
    }

    public class SymbolicDirectoryInfo
    {
        private readonly DirectoryInfo info;

        public SymbolicDirectoryInfo(string path)
        {
            info = new DirectoryInfo(path);
        }

        public bool Exists { get { return info.Exists; } }

        public FileAttributes Attributes
        {
            get { return info.Attributes; }
            set { info.Attributes = value; }
        }

        public void Create()
        {
            info.Create();
        }
    }

    public static class Win32Manager
    {
        public static bool SetFileAttributes(string fileName, uint attributes)
        {
            try
            {
                // The uint is passed unchanged as FileAttributes bits.
                File.SetAttributes(fileName, (FileAttributes)attributes);
                return true;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                return false;
            }
        }

        public static bool DeleteFile(string fileName)
        {
            try
            {
                // False both when the file is absent and when it cannot be deleted.
                if (!File.Exists(fileName))
                    return false;
                File.Delete(fileName);
                return true;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                return false;
            }
        }
    }

    /// <summary>Opens a file for reading with full sharing, so files held open by others can be read.</summary>
    public class UnmanagedFileLoader
    {
        private readonly string fileName;
        private Microsoft.Win32.SafeHandles.SafeFileHandle handle;
        private FileStream stream;

        public UnmanagedFileLoader(string fileName)
        {
            this.fileName = fileName;
        }

        /// <summary>The open handle; an invalid one when the file cannot be opened.</summary>
        public Microsoft.Win32.SafeHandles.SafeFileHandle GetHandle()
        {
            // The first result, good or invalid, is cached, so a failed open is never retried.
            if (handle == null)
            {
                try
                {
                    // The stream is kept: once collected, its finalizer would close the handle.
                    stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete);
                    handle = stream.SafeFileHandle;
                }
                catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException)
                {
                    DebugController.OutputDebugInfo(e.Message);
                    // -1 is INVALID_HANDLE_VALUE; IsInvalid is true for this handle.
                    handle = new Microsoft.Win32.SafeHandles.SafeFileHandle(new IntPtr(-1), true);
                }
            }
            return handle;
        }
    }
}
