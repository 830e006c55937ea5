using System;
using System.Runtime.InteropServices;

namespace UI.View
{
    /// <summary>
    /// File-system redirection of a 32-bit process on 64-bit Windows. Where the Windows calls do
    /// not exist, there is no redirection to turn off.
    /// </summary>
    public static class Utilities
    {
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool IsWow64Process(IntPtr process, out bool wow64Process);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool Wow64DisableWow64FsRedirection(out IntPtr oldValue);

        /// <summary>True when this process runs under WOW64, so system paths are redirected.</summary>
        public static bool InheritedWow64Enabled()
        {
            try
            {
                bool wow64Process;
                return IsWow64Process(System.Diagnostics.Process.GetCurrentProcess().Handle, out wow64Process) && wow64Process;
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                return false;
            }
        }

        public static void DisableWow64FsRedirection()
        {
            IntPtr oldValue;
            Wow64DisableWow64FsRedirection(out oldValue);
        }
    }

    /// <summary>A driver that cannot go on this recovery disk; the message gives the reason.</summary>
    public class UnsupportedDriverException : Exception
    {
        public UnsupportedDriverException(string reason) : base(reason)
        {
            Reason = reason;
        }

        public string Reason { get; private set; }
    }
}
