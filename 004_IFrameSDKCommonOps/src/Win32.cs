using System;
using System.Runtime.InteropServices;

namespace IFrameSDK.CommonOps
{
    /// <summary>
    /// This class represents interface to Win32 api functions
    /// </summary>
    public class Win32
    {
        // Drive types returned by GetDriveType() win32 API
        public enum DriveType : uint
        {
            Unknown = 0,
            NoRootDir = 1,
            Removable = 2,
            Fixed = 3,
            Remote = 4,
            CdRom = 5,
            RamDisk = 6
        }

        /// <summary>
        /// CharSet.Auto makes the runtime bind to the Unicode entry point on current Windows. The
        /// root path needs a trailing backslash, as in "C:\".
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public static extern DriveType GetDriveType(string rootPathName);

        /// <summary>
        /// Nonzero means success and zero means failure. All three out values are in bytes, and the
        /// free bytes available can be lower than the total free bytes when quotas apply.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public static extern int GetDiskFreeSpaceEx(string lpDirectoryName, out UInt64 lpFreeBytesAvailable, out UInt64 lpTotalNumberOfBytes, out UInt64 lpTotalNumberOfFreeBytes);

        /// <summary>
        /// Only the static members are meant to be used, so the private constructor stops anyone
        /// creating an instance.
        /// </summary>
        private Win32() { } // static class - never instantiate
    }
}
