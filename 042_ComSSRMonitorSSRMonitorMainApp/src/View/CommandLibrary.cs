using System.Windows.Input;

namespace Com.SSRMonitor.SSRMonitorMainApp.View
{
    /// <summary>
    /// The static class for holding the custom commands.
    /// </summary>
    public static  class CommandLibrary
    {
        /// <summary>
        /// No name or input gestures are given, so anything invoking it must refer to this instance
        /// directly.
        /// </summary>
        public static readonly RoutedUICommand ToggleViewCommand = new RoutedUICommand();
    }
}
