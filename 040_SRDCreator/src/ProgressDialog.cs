using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace SRDCreator
{
    /// <summary>Small window that shows the caption of its Activity (the DataContext) and a busy bar.</summary>
    public class ProgressDialog : Window
    {
        public ProgressDialog()
        {
            Width = 360;
            SizeToContent = SizeToContent.Height;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            StackPanel panel = new StackPanel() { Margin = new Thickness(12) };
            TextBlock caption = new TextBlock() { TextWrapping = TextWrapping.Wrap };
            caption.SetBinding(TextBlock.TextProperty, "Caption");
            panel.Children.Add(caption);
            panel.Children.Add(new ProgressBar() { IsIndeterminate = true, Height = 16, Margin = new Thickness(0, 8, 0, 0) });
            Content = panel;
        }
    }

    /// <summary>
    /// Work shown by a ProgressDialog: it starts off the UI thread once the dialog is shown, and
    /// the dialog closes when the work ends.
    /// </summary>
    public class Activity
    {
        public Activity(string caption, ProgressDialog progressDialog, Action work)
        {
            Caption = caption;
            progressDialog.Loaded += (sender, e) => Task.Factory.StartNew(work)
                .ContinueWith(task => progressDialog.Dispatcher.Invoke((Action)progressDialog.Close));
        }

        public string Caption { get; private set; }
    }
}
