using System.Windows;
using UI.Framework;

namespace UI.View
{
    /// <summary>
    /// Window of an alert: shows its PelvetroAlertDialogVM (the DataContext) and closes when the
    /// view model asks to.
    /// </summary>
    public class SymAlertWindow : Window
    {
        public SymAlertWindow()
        {
            SizeToContent = SizeToContent.WidthAndHeight;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            ResizeMode = ResizeMode.NoResize;
            WindowContentControl content = new WindowContentControl();
            content.CloseWindow += (sender, e) => Close();
            Content = content;
            DataContextChanged += (sender, e) =>
            {
                PelvetroAlertDialogVM alertVM = e.NewValue as PelvetroAlertDialogVM;
                if (alertVM != null)
                {
                    Title = alertVM.Title;
                }
            };
        }
    }
}
