using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Framework.Types;

namespace UI.Framework
{
    /// <summary>
    /// Shows a WindowViewModelBase (its DataContext): takes up its command bindings and turns its
    /// close requests into the CloseWindow routed event for the hosting window.
    /// </summary>
    public class WindowContentControl : ContentControl
    {
        public static readonly RoutedEvent CloseWindowEvent = EventManager.RegisterRoutedEvent("CloseWindow", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(WindowContentControl));

        public WindowContentControl()
        {
            SetBinding(ContentProperty, new System.Windows.Data.Binding());
            DataContextChanged += (sender, e) =>
            {
                var oldModel = e.OldValue as WindowViewModelBase;
                if (oldModel != null)
                {
                    oldModel.CloseRequested -= OnCloseRequested;
                    oldModel.WindowPropertyChanged -= OnWindowPropertyChanged;
                    foreach (System.Windows.Input.CommandBinding binding in oldModel.CommandBindings) CommandBindings.Remove(binding);
                }
                var model = e.NewValue as WindowViewModelBase;
                if (model != null)
                {
                    model.CloseRequested += OnCloseRequested;
                    model.WindowPropertyChanged += OnWindowPropertyChanged;
                    CommandBindings.AddRange(model.CommandBindings);
                }
            };
        }

        public event RoutedEventHandler CloseWindow
        {
            add { AddHandler(CloseWindowEvent, value); }
            remove { RemoveHandler(CloseWindowEvent, value); }
        }

        private void OnCloseRequested(object sender, EventArgs e)
        {
            RaiseEvent(new RoutedEventArgs(CloseWindowEvent, this));
        }

        protected virtual void OnWindowPropertyChanged(object sender, WindowPropertyChangedEventArgs e)
        {
        }
    }

    /// <summary>
    /// Shows a wizard view model; also raises CancelWindow and WindowPropertyChanged.
    /// </summary>
    public class WizardWindowContentControl : WindowContentControl
    {
        public static readonly RoutedEvent CancelWindowEvent = EventManager.RegisterRoutedEvent("CancelWindow", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(WizardWindowContentControl));
        public static readonly RoutedEvent WindowPropertyChangedEvent = EventManager.RegisterRoutedEvent("WindowPropertyChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(WizardWindowContentControl));

        public event RoutedEventHandler CancelWindow
        {
            add { AddHandler(CancelWindowEvent, value); }
            remove { RemoveHandler(CancelWindowEvent, value); }
        }

        public event RoutedEventHandler WindowPropertyChanged
        {
            add { AddHandler(WindowPropertyChangedEvent, value); }
            remove { RemoveHandler(WindowPropertyChangedEvent, value); }
        }

        protected override void OnWindowPropertyChanged(object sender, WindowPropertyChangedEventArgs e)
        {
            // The string constructors of the arguments leave the routed event unset.
            e.RoutedEvent = WindowPropertyChangedEvent;
            RaiseEvent(e);
        }
    }

    /// <summary>Dialog window for an OKCancelWindowViewModelBase (its DataContext).</summary>
    public class OKCancelWindow : Window
    {
        public OKCancelWindow()
        {
            SizeToContent = SizeToContent.WidthAndHeight;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            var content = new WindowContentControl();
            content.CloseWindow += (sender, e) =>
            {
                var model = DataContext as OKCancelWindowViewModelBase;
                if (model != null && model.DialogResult == true) DialogResult = true;
                else Close();
            };
            Content = content;
        }
    }

    public static class UIHelper
    {
        /// <summary>The nearest visual or logical parent of the given type, or null.</summary>
        public static T TryFindParent<T>(DependencyObject child) where T : DependencyObject
        {
            DependencyObject parent = child == null ? null : (child is Visual ? VisualTreeHelper.GetParent(child) : null) ?? LogicalTreeHelper.GetParent(child);
            if (parent == null) return null;
            return parent as T ?? TryFindParent<T>(parent);
        }
    }

    /// <summary>Static front of the registered IPelvetroMessageBoxService.</summary>
    public static class PelvetroMessageBox
    {
        public static PelvetroMessageBoxDialogResult Show(string text)
        {
            return ServiceContainer.Instance.GetService<IPelvetroMessageBoxService>().Show(text);
        }

        public static PelvetroMessageBoxDialogResult Show(string title, string header, string text, PelvetroMessageBoxButtons buttons, PelvetroMessageBoxDefaultButton defaultButton, PelvetroMessageBoxIcon icon)
        {
            return ServiceContainer.Instance.GetService<IPelvetroMessageBoxService>().Show(title, header, text, buttons, defaultButton, icon);
        }
    }

    /// <summary>Static front of the registered IPelvetroAlertDialogService.</summary>
    public static class PelvetroAlertDialog
    {
        private static IPelvetroAlertDialogService Service
        {
            get { return ServiceContainer.Instance.GetService<IPelvetroAlertDialogService>(); }
        }

        public static void Show(SeverityLevel severity, string descriptionHeader, string description, string moreHelpUrl, string moreHelpID, string resolutionHeader, string resolution, string resolutionUrl, Exception details, string title)
        {
            Service.Show(severity, descriptionHeader, description, moreHelpUrl, moreHelpID, resolutionHeader, resolution, resolutionUrl, details, title);
        }

        public static void Show(SeverityLevel severity, string descriptionHeader, string description, string moreHelpUrl, string resolutionHeader, string resolution, string resolutionUrl, Exception details, string title)
        {
            Service.Show(severity, descriptionHeader, description, moreHelpUrl, resolutionHeader, resolution, resolutionUrl, details, title);
        }

        public static void Show(SeverityLevel severity, string descriptionHeader, string description, string moreHelpUrl, string title)
        {
            Service.Show(severity, descriptionHeader, description, moreHelpUrl, title);
        }

        public static void Show(SeverityLevel severity, string descriptionHeader, string description, string moreHelpUrl, Exception details, string title)
        {
            Service.Show(severity, descriptionHeader, description, moreHelpUrl, details, title);
        }
    }

    /// <summary>
    /// Help of the product. The compiled help file (.chm) is not part of this build, so a topic
    /// request is only written to the trace.
    /// </summary>
    public static class ChmHelpProvider
    {
        public static void ShowHelpTopic(string topic)
        {
            System.Diagnostics.Trace.WriteLine("Help topic requested: " + topic);
        }
    }

    public class ChmContentNavigator : IContentNavigator
    {
        public static readonly ChmContentNavigator Instance = new ChmContentNavigator();

        public void Navigate(string content)
        {
            ChmHelpProvider.ShowHelpTopic(content);
        }

        public void Navigate(string content, System.Globalization.CultureInfo cultureInfo)
        {
            ChmHelpProvider.ShowHelpTopic(content);
        }
    }
}
