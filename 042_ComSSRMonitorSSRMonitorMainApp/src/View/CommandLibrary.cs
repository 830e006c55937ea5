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

        /// <summary>
        /// The title bar's and toolbar's commands, handled by the main window.
        /// </summary>
        public static readonly RoutedUICommand AddComputerCommand = new RoutedUICommand();
        public static readonly RoutedUICommand AppSettingsCommand = new RoutedUICommand();
        public static readonly RoutedUICommand ManageTargetCommand = new RoutedUICommand();
        public static readonly RoutedUICommand ViewJobsCommand = new RoutedUICommand();
        public static readonly RoutedUICommand AboutCommand = new RoutedUICommand();
    }
}
