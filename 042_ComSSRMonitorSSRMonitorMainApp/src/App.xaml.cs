using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using Com.SSRMonitor.SSRMonitorMainApp.View;
using dotNetBase;
using ZalviVio.Client.ClassLibrary;

namespace Com.SSRMonitor.SSRMonitorMainApp
{
    /// <summary>
    /// Starts the log and the publish/subscribe service, then opens the main window over its model.
    /// </summary>
    public partial class App : Application
    {
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            string logFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Gardetec", "SSRMonitor");
            // The log goes under common application data, in Gardetec\SSRMonitor, at Info level.
            TextLogger.InitInstance(new TraceSwitch("SSRMonitor", "SSR Monitor", "Info"), Path.Combine(logFolder, "SSRMonitor.log"), 5);
            // Started before the window opens and stopped in Application_Exit.
            Utility.StartService();
            // The static dialog hooks are set before the first view model is created.
            MainWindowViewModel.ShowComputerStatusInfoDialog = new DialogBase<ComputerStatusWindow>();
            MainWindowViewModel.JobOptionsDialog = new DialogBase<JobOptionWindow>();
            MainWindowViewModel.ApplyBackupJobDialog = new DialogBase<ApplyJobsDialog>();
            MainWindow = new MainWindow { DataContext = new MainWindowViewModel() };
            MainWindow.Show();
        }

        private void Application_Exit(object sender, ExitEventArgs e)
        {
            Utility.StopService();
        }
    }
}
