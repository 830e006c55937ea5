using System.Resources;
using System.Threading;

namespace Resources
{
    /// <summary>
    /// Looks up the monitor's texts in "Com.SSRMonitor.SSRMonitorMainApp.Strings" for the calling
    /// thread's UI culture.
    /// </summary>
    internal static class StringTable
    {
        private static readonly ResourceManager resources = new ResourceManager("Com.SSRMonitor.SSRMonitorMainApp.Strings", typeof(StringTable).Assembly);

        public static string GetString(string name)
        {
            return resources.GetString(name, Thread.CurrentThread.CurrentUICulture);
        }
    }
}
