using UI.Common;

namespace UI.View
{
    /// <summary>How Windows is to be left; the values are those of the Win32 shutdown flags.</summary>
    public enum RestartOptions
    {
        SHUTDOWN = 1,
        REBOOT = 2
    }

    /// <summary>
    /// Leaves Windows through the product's system management (WMI Win32Shutdown), which does not
    /// force applications to close.
    /// </summary>
    public static class WindowsOSHandler
    {
        public static void ExitWindows(RestartOptions restartOption, bool force)
        {
            if (restartOption == RestartOptions.REBOOT)
            {
                SystemManagement.Reboot();
            }
            else
            {
                SystemManagement.Shutdown();
            }
        }
    }
}
