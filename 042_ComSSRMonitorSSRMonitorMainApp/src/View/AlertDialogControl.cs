/*
 * Turns a change of a bound boolean into a modal message box and then runs whichever bound command
 * matches the user's answer. The callback reads Type, Message, Caption and the commands at the
 * moment Trigger changes, so those must already hold their values by then. Only a change to true
 * shows a dialog, and WPF raises the callback only when the value actually changes, so Trigger has
 * to go back to false before it can fire again. Info and Error show a single OK button and run
 * OkAction, while YesNo runs YesAction or NoAction.
 */
using System;
using UI.Framework;
using RelayCommand = ZalviVio.Client.ClassLibrary.RelayCommand;
using System.Windows;
using System.Windows.Controls;
using ZalviVio.Client.ClassLibrary;

namespace Com.SSRMonitor.SSRMonitorMainApp.View
{
    public class AlertDialogControl : Control
    {
        public AlertDialogControl()
        {
            // Hidden rather than Collapsed: the control draws nothing but still takes part in
            // layout and data binding.
            Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// No default is given, so Trigger starts as false and the first assignment of true counts
        /// as a change.
        /// </summary>
        public static readonly DependencyProperty TriggerProperty = DependencyProperty.Register
        (
            "Trigger",
            typeof(bool),
            typeof(AlertDialogControl),
            new FrameworkPropertyMetadata(OnTriggerChange)
        );

        public bool Trigger
        {
            get { return (bool)GetValue(TriggerProperty); }
            set { SetValue(TriggerProperty, value); }
        }

        public static readonly DependencyProperty TypeProperty = DependencyProperty.Register
        (
            "Type",
            typeof(AlertInfoType),
            typeof(AlertDialogControl)
        );

        public AlertInfoType Type
        {
            get { return (AlertInfoType)GetValue(TypeProperty); }
            set { SetValue(TypeProperty, value); }
        }

        public static readonly DependencyProperty MessageProperty = DependencyProperty.Register
        (
            "Message",
            typeof(string),
            typeof(AlertDialogControl)
        );

        public string Message
        {
            get { return (string)GetValue(MessageProperty); }
            set { SetValue(MessageProperty, value); }
        }

        public static readonly DependencyProperty CaptionProperty = DependencyProperty.Register
        (
            "Caption",
            typeof(string),
            typeof(AlertDialogControl)
        );

        public string Caption
        {
            get { return (string)GetValue(CaptionProperty); }
            set { SetValue(CaptionProperty, value); }
        }

        public static readonly DependencyProperty OkActionProperty = DependencyProperty.Register
        (
            "OkAction",
            typeof(RelayCommand),
            typeof(AlertDialogControl)
        );

        public RelayCommand OkAction
        {
            get { return (RelayCommand)GetValue(OkActionProperty); }
            set { SetValue(OkActionProperty, value); }
        }

        public static readonly DependencyProperty YesActionProperty = DependencyProperty.Register
        (
            "YesAction",
           typeof(RelayCommand),
            typeof(AlertDialogControl)
        );

        public RelayCommand YesAction
        {
            get { return (RelayCommand)GetValue(YesActionProperty); }
            set { SetValue(YesActionProperty, value); }
        }

        public static readonly DependencyProperty NoActionProperty = DependencyProperty.Register
        (
            "NoAction",
            typeof(RelayCommand),
            typeof(AlertDialogControl)
        );

        public RelayCommand NoAction
        {
            get { return (RelayCommand)GetValue(NoActionProperty); }
            set { SetValue(NoActionProperty, value); }
        }

        /// <summary>
        /// Runs on every change of Trigger, in both directions.
        /// </summary>
        static void OnTriggerChange(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            var control = (AlertDialogControl)dependencyObject;

            // A change to false does nothing, so only the false-to-true edge opens a dialog.
            if (!control.Trigger)
                return;

            // Only these three Type values are handled. Any other value means a true Trigger shows
            // nothing and runs no command.
            switch (control.Type)
            {
                case AlertInfoType.Info:
                    control.ShowInfo();
                    break;
                case AlertInfoType.YesNo:
                    control.ShowYesNo();
                    break;
                case AlertInfoType.Error:
                    control.ShowError();
                    break;
            }
        }

        void ShowInfo()
        {
            RelayCommand command = null;
            // OkAction runs only when the result equals OK. Any other result leaves command null.
            if (AlertDialog.Show(Message, Caption, PelvetroMessageBoxButtons.OK, MessageBoxImage.Information) == PelvetroMessageBoxDialogResult.OK)
            {
                command = OkAction;
            }
            // Whether or not OK was pressed, an unbound OkAction (null) is skipped here.
            if (command != null)
            {
                command.Execute(null);
            }
        }

        void ShowError()
        {
            RelayCommand command = null;
            if (AlertDialog.Show(Message, Caption, PelvetroMessageBoxButtons.OK, MessageBoxImage.Error) == PelvetroMessageBoxDialogResult.OK)
            {
                command = OkAction;
            }
            if (command != null)
            {
                command.Execute(null);
            }
        }

        void ShowYesNo()
        {
            RelayCommand command = null;
            
            // No is the default button. Every result other than Yes, not only an explicit No, runs
            // NoAction.
            if (System.Windows.MessageBox.Show(Message, Caption, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
            {
                command = YesAction;
            }
            else
            {
                command = NoAction;
            }
            // Either command may be left unbound; a null one is skipped.
            if (command != null)
            {
                command.Execute(null);
            }
        }
    }
}
