/*
 * Shuts down or restarts the local machine through WMI. Each method binds the
 * Win32_OperatingSystem class, enables privileges on its scope and fills the Win32Shutdown
 * parameters. It then invokes that method on every operating-system instance returned. The two
 * methods differ only in the Flags value.
 */
using System;
using System.Management;
using System.Security.Permissions;

namespace UI.Common
{
    public static class SystemManagement
    {
        [SecurityPermission(SecurityAction.LinkDemand)]
        public static void Shutdown()
        {
            ManagementClass managementClass = new ManagementClass("Win32_OperatingSystem");
            managementClass.Get();
            // Set after Get and before GetInstances and InvokeMethod, so the enumeration and the
            // shutdown calls are made with privileges enabled on this scope.
            managementClass.Scope.Options.EnablePrivileges = true;
            ManagementBaseObject inParams = managementClass.GetMethodParameters("Win32Shutdown");

            // Flags is the only input that differs from Reboot; both values are passed as strings.
            inParams["Flags"] = "1";
            inParams["Reserved"] = "0";

            ManagementObjectCollection objectCollection = managementClass.GetInstances();
            foreach (ManagementObject managementObject in objectCollection)
            {
                managementObject.InvokeMethod("Win32Shutdown", inParams, null);
            }
        }

        [SecurityPermission(SecurityAction.LinkDemand)]
        public static void Reboot()
        {
            ManagementClass managementClass = new ManagementClass("Win32_OperatingSystem");
            managementClass.Get();
            managementClass.Scope.Options.EnablePrivileges = true;
            ManagementBaseObject inParams = managementClass.GetMethodParameters("Win32Shutdown");

            // Same sequence as Shutdown; only this Flags value changes.
            inParams["Flags"] = "2";
            inParams["Reserved"] = "0";

            ManagementObjectCollection objectCollection = managementClass.GetInstances();
            foreach (ManagementObject managementObject in objectCollection)
            {
                managementObject.InvokeMethod("Win32Shutdown", inParams, null);
            }
        }
    }
}
