using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace MIBELIX.MessageObjectProcessor
{
    /// <summary>
    /// Windows calls of the restore program. Where user32, kernel32 or mpr are absent the calls
    /// report failure instead of throwing.
    /// </summary>
    public static class Win32NativeManager
    {
        public const uint IO_REPARSE_TAG_MOUNT_POINT = 0xA0000003;
        private const int WM_ACTIVATEAPP = 0x4A;
        /// <summary>
        /// SetProp and ActivateRunningApp must use the same name for a second copy to find the
        /// first.
        /// </summary>
        private const string WindowMarker = "GranularRestoreMainWindow";

        /// <summary>
        /// The field order and sizes must match the native wide-character struct, including 260 and
        /// 14 characters for the names.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct WIN32_FIND_DATA
        {
            public uint dwFileAttributes;
            public System.Runtime.InteropServices.ComTypes.FILETIME ftCreationTime;
            public System.Runtime.InteropServices.ComTypes.FILETIME ftLastAccessTime;
            public System.Runtime.InteropServices.ComTypes.FILETIME ftLastWriteTime;
            public uint nFileSizeHigh;
            public uint nFileSizeLow;
            public uint dwReserved0;
            public uint dwReserved1;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string cFileName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 14)]
            public string cAlternateFileName;
        }

        /// <summary>
        /// A class, so it is marshalled as the pointer WNetAddConnection3 expects. The field order
        /// must match the native struct.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private class NETRESOURCE
        {
            public int dwScope, dwType, dwDisplayType, dwUsage;
            public string lpLocalName, lpRemoteName, lpComment, lpProvider;
        }

        private delegate bool EnumWindowsProc(IntPtr hWnd, IntPtr lParam);

        [DllImport("kernel32.dll", EntryPoint = "FindFirstFileW", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr NativeFindFirstFile(string fileName, out WIN32_FIND_DATA findData);

        [DllImport("kernel32.dll", EntryPoint = "FindClose", SetLastError = true)]
        private static extern bool NativeFindClose(IntPtr findFile);

        [DllImport("user32.dll", EntryPoint = "SetPropW", CharSet = CharSet.Unicode)]
        private static extern bool NativeSetProp(IntPtr hWnd, string name, IntPtr data);

        [DllImport("user32.dll", EntryPoint = "GetPropW", CharSet = CharSet.Unicode)]
        private static extern IntPtr GetProp(IntPtr hWnd, string name);

        [DllImport("user32.dll")]
        private static extern bool EnumWindows(EnumWindowsProc callback, IntPtr lParam);

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("mpr.dll", EntryPoint = "WNetAddConnection3W", CharSet = CharSet.Unicode)]
        private static extern int WNetAddConnection3(IntPtr owner, NETRESOURCE resource, string password, string user, int flags);

        /// <summary>False when another copy of the program already runs; the mutex marks this copy.</summary>
        public static bool IsApplicationLaunched(ref Mutex instanceMutex)
        {
            bool createdNew;
            // initiallyOwned is true, so this copy holds the mutex. The caller must keep it alive,
            // because closing it lets another copy start. "Local\" limits the check to the current
            // session.
            instanceMutex = new Mutex(true, "Local\\" + Process.GetCurrentProcess().ProcessName, out createdNew);
            return createdNew;
        }

        /// <summary>Brings the window of the running copy, marked by SetProp, to the front.</summary>
        public static void ActivateRunningApp()
        {
            try
            {
                EnumWindows((hWnd, lParam) =>
                {
                    // Windows without the marker are skipped; returning true continues the
                    // enumeration.
                    if (GetProp(hWnd, WindowMarker) == IntPtr.Zero)
                        return true;
                    SendMessage(hWnd, WM_ACTIVATEAPP, new IntPtr(1), IntPtr.Zero);
                    SetForegroundWindow(hWnd);
                    // Returning false stops at the first marked window.
                    return false;
                }, IntPtr.Zero);
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                DebugController.OutputDebugInfo(ex.Message);
            }
        }

        /// <summary>Marks the main window so that a second copy can find it.</summary>
        public static void SetProp(IntPtr hWnd, int value)
        {
            try
            {
                // The value must be non-zero: GetProp returns zero for an absent property, so a
                // window marked with 0 is never found.
                NativeSetProp(hWnd, WindowMarker, new IntPtr(value));
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                DebugController.OutputDebugInfo(ex.Message);
            }
        }

        /// <summary>Connects to a network share, letting the system prompt for credentials.</summary>
        public static bool ConnectToRemoteLocation(IntPtr owner, string unc)
        {
            const int RESOURCETYPE_DISK = 1, CONNECT_INTERACTIVE = 0x8, CONNECT_PROMPT = 0x10, ERROR_SESSION_CREDENTIAL_CONFLICT = 1219;
            try
            {
                // The trailing backslash is removed: "\\srv\share\" becomes "\\srv\share". A null
                // password and user let the system supply or prompt for credentials.
                int result = WNetAddConnection3(owner, new NETRESOURCE { dwType = RESOURCETYPE_DISK, lpRemoteName = unc.TrimEnd('\\') }, null, null, CONNECT_INTERACTIVE | CONNECT_PROMPT);
                // 1219 means the server is already connected under other credentials, which counts
                // as reachable.
                return result == 0 || result == ERROR_SESSION_CREDENTIAL_CONFLICT;
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                DebugController.OutputDebugInfo(ex.Message);
                return false;
            }
        }

        /// <summary>The system text of an error code.</summary>
        public static int FormatMessage(int flags, IntPtr source, int messageId, int languageId, out StringBuilder buffer, int size, IntPtr arguments)
        {
            // Only messageId is used; the other arguments are ignored. The return value is the
            // text length.
            buffer = new StringBuilder(new Win32Exception(messageId).Message);
            return buffer.Length;
        }

        /// <summary>INVALID_HANDLE_VALUE when nothing is found or the call is not available.</summary>
        public static IntPtr FindFirstFile(string fileName, out WIN32_FIND_DATA findData)
        {
            try
            {
                // A valid handle must be closed with FindClose. On failure,
                // Marshal.GetLastWin32Error gives the reason.
                return NativeFindFirstFile(fileName, out findData);
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                findData = new WIN32_FIND_DATA();
                // When the library is missing, findData is returned empty.
                return new IntPtr(-1);
            }
        }

        public static bool FindClose(IntPtr findFile)
        {
            try
            {
                return NativeFindClose(findFile);
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                return false;
            }
        }
    }
}
