using System.Diagnostics;
using System.IO;

namespace VxUpdate
{
    /// <summary>
    /// Forwards to System.IO and Process statics behind ISystemCalls, reached through a replaceable
    /// Instance so callers can substitute another implementation, such as a test double. Each
    /// method passes its arguments unchanged and lets framework exceptions propagate.
    /// </summary>
    public class SystemCalls : ISystemCalls
    {
        //Singleton Constructs
        private static ISystemCalls instance = new SystemCalls();
        /// <summary>
        /// Created when the type initializes; the setter replaces the object that all later reads
        /// return.
        /// </summary>
        public static ISystemCalls Instance
        {
            get
            {
                return instance;
            }
            set
            {
                instance = value;
            }
        }

        public bool DirectoryExists(string path) { return Directory.Exists(path); }

        public DirectoryInfo CreateDirectory(string path) { return Directory.CreateDirectory(path); }

        public string GetRandomFileName() { return Path.GetRandomFileName(); }

        public string GetFileName(string path) { return Path.GetFileName(path); }

        public void DirectoryMove(string sourceDirName, string destDirName) { Directory.Move(sourceDirName, destDirName); }

        /// <summary>
        /// With recursive true the contents are removed as well; with false, Directory.Delete
        /// throws IOException if the directory is not empty.
        /// </summary>
        public void DirectoryDelete(string path, bool recursive) { Directory.Delete(path, recursive); }

        public bool FileExists(string path) { return File.Exists(path); }

        public string[] GetFiles(string searchDir) { return Directory.GetFiles(searchDir); }

        public void FileDelete(string path) { File.Delete(path); }

        /// <summary>
        /// Process.Start can return null when no new process is started, which is why WaitForExit
        /// checks for null.
        /// </summary>
        public Process ProcessStart(string fileName, string arguments) { return Process.Start(fileName, arguments); }

        public Process ProcessStart(ProcessStartInfo startInfo) { return Process.Start(startInfo); }

        /// <summary>
        /// Blocks with no timeout until the process exits; a null process returns immediately.
        /// </summary>
        public void WaitForExit(Process process)
        {
            if (process != null)
                process.WaitForExit();
        }
    }
}
