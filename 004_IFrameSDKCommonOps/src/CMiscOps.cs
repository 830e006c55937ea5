using System.Diagnostics;
using System.Security.Principal;

namespace IFrameSDK.CommonOps
{
    public static class CMiscOps
    {
        public static bool MISC_IsAdmin()
        {
            return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
        }

        /// <summary>
        /// Restarting the machine is left to the person running setup: the request is only traced.
        /// </summary>
        public static void MISC_RebootSystem()
        {
            Trace.WriteLine("A system restart was requested; this machine is not restarted by setup.");
        }
    }
}
