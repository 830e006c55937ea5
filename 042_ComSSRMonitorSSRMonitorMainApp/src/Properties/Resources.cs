using System.Drawing;
using System.Resources;

namespace Com.SSRMonitor.SSRMonitorMainApp.Properties
{
    /// <summary>
    /// The monitor's images, from Properties/Resources.resx.
    /// </summary>
    internal static class Resources
    {
        private static readonly ResourceManager resourceManager = new ResourceManager("Com.SSRMonitor.SSRMonitorMainApp.Properties.Resources", typeof(Resources).Assembly);

        /// <summary>
        /// The tray icon.
        /// </summary>
        internal static Icon SSRmonitor
        {
            get { return (Icon)resourceManager.GetObject("SSRmonitor"); }
        }
    }
}
