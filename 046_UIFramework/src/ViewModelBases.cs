using System;
using System.Windows;
using System.Windows.Input;
using Framework.Types;
using UI.WpfResources;

namespace UI.Framework
{
    /// <summary>
    /// View model of a window: its command bindings (taken up by the WindowContentControl that
    /// shows it), help, services and events.
    /// </summary>
    public abstract class WindowViewModelBase : ObservableObject
    {
        private readonly CommandBindingCollection commandBindings = new CommandBindingCollection();

        protected WindowViewModelBase()
        {
            // Every window gets a Close binding that is always enabled; subclasses change its
            // behaviour by overriding ExecuteWindowClose.
            AddCommandBinding(RoutedUICommands.CommandWindowClose, ExecuteWindowClose, (sender, e) => e.CanExecute = true);
        }

        /// <summary>Raised when the view model asks its window to close.</summary>
        public event EventHandler CloseRequested;

        /// <summary>Raised when the view model changes a property of its window (CanClose, Freeze).</summary>
        public event WindowPropertyChangedEventHandler WindowPropertyChanged;

        public CommandBindingCollection CommandBindings
        {
            get { return commandBindings; }
        }

        public ICommand InfoCommand
        {
            // A new RelayCommand is built on every get, so two reads never return the same
            // instance.
            get { return new RelayCommand<string>(InfoCommandHandler); }
        }

        public virtual string HelpTopic
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Bindings are only appended; adding the same command twice leaves two bindings in the
        /// collection.
        /// </summary>
        public void AddCommandBinding(RoutedUICommand command, ExecutedRoutedEventHandler execute, CanExecuteRoutedEventHandler canExecute)
        {
            commandBindings.Add(new CommandBinding(command, execute, canExecute));
        }

        protected virtual void ExecuteWindowClose(object sender, ExecutedRoutedEventArgs e)
        {
            // With no subscriber, the close request is dropped and nothing happens.
            if (CloseRequested != null) CloseRequested(this, EventArgs.Empty);
        }

        protected virtual void InfoCommandHandler(string parameter)
        {
            // A null or empty parameter falls back to HelpTopic, which is empty unless a subclass
            // overrides it.
            ChmHelpProvider.ShowHelpTopic(string.IsNullOrEmpty(parameter) ? HelpTopic : parameter);
        }

        protected void OnWindowPropertyChanedEventHandler(object sender, WindowPropertyChangedEventArgs e)
        {
            if (WindowPropertyChanged != null) WindowPropertyChanged(sender, e);
        }

        public T GetService<T>() where T : class
        {
            // Both lookups go to process-wide singletons, so every view model shares the same
            // services and events.
            return ServiceContainer.Instance.GetService<T>();
        }

        public IEvent<T> GetEvent<T>() where T : class
        {
            return EventAggregator.Instance.GetEvent<T>();
        }
    }

    /// <summary>View model of a dialog with OK and Cancel, and a status line for errors.</summary>
    public abstract class OKCancelWindowViewModelBase : WindowViewModelBase
    {
        /// <summary>
        /// OK starts enabled and visible.
        /// </summary>
        private bool isOKEnabled = true;
        private bool okButtonVisibility = true;
        private State pageState;
        private string errorHeader;
        private string errorText;

        protected OKCancelWindowViewModelBase()
        {
            AddCommandBinding(RoutedUICommands.CommandWindowOK, ExecuteWindowOK, CanExecuteWindowOK);
            // Cancel leaves DialogResult as it was (null unless set before), then runs the same
            // close as the window's Close command.
            AddCommandBinding(RoutedUICommands.CommandWindowCancel, ExecuteWindowClose, (sender, e) => e.CanExecute = true);
        }

        /// <summary>True when the dialog was closed with OK.</summary>
        public bool? DialogResult { get; protected set; }

        public bool IsOKEnabled
        {
            get { return isOKEnabled; }
            set { SetProperty(ref isOKEnabled, value, () => IsOKEnabled); }
        }

        public bool OKButtonVisibility
        {
            get { return okButtonVisibility; }
            set { SetProperty(ref okButtonVisibility, value, () => OKButtonVisibility); }
        }

        public State PageState
        {
            get { return pageState; }
            set { SetProperty(ref pageState, value, () => PageState); }
        }

        public string ErrorHeader
        {
            get { return errorHeader; }
            set { SetProperty(ref errorHeader, value, () => ErrorHeader); }
        }

        public string ErrorText
        {
            get { return errorText; }
            set { SetProperty(ref errorText, value, () => ErrorText); }
        }

        public void ShowError(string header, string text, State state)
        {
            ErrorHeader = header;
            ErrorText = text;
            PageState = state;
        }

        protected virtual void ExecuteWindowOK(object sender, ExecutedRoutedEventArgs e)
        {
            // DialogResult is set before the close request, so CloseRequested handlers already see
            // true.
            DialogResult = true;
            ExecuteWindowClose(sender, e);
        }

        protected virtual void CanExecuteWindowOK(object sender, CanExecuteRoutedEventArgs e)
        {
            // A change of IsOKEnabled reaches the button only when WPF next requeries CanExecute.
            e.CanExecute = IsOKEnabled;
        }
    }

    /// <summary>View model of a wizard window: Next, Back and Cancel.</summary>
    public abstract class WizardWindowViewModelBase : WindowViewModelBase
    {
        protected WizardWindowViewModelBase()
        {
            AddCommandBinding(RoutedUICommands.CommandWindowNext, ExecuteWindowNext, CanExecuteWindowNext);
            AddCommandBinding(RoutedUICommands.CommandWindowPrevious, ExecuteWindowPrevious, CanExecuteWindowPrevious);
            AddCommandBinding(RoutedUICommands.CommandWindowCancel, ExecuteWindowCancel, CanExecuteWindowCancel);
        }

        protected virtual void ExecuteWindowNext(object sender, ExecutedRoutedEventArgs e) { }
        protected virtual void CanExecuteWindowNext(object sender, CanExecuteRoutedEventArgs e) { e.CanExecute = true; }
        protected virtual void ExecuteWindowPrevious(object sender, ExecutedRoutedEventArgs e) { }
        protected virtual void CanExecuteWindowPrevious(object sender, CanExecuteRoutedEventArgs e) { e.CanExecute = true; }
        /// <summary>
        /// Cancel closes by default; Next and Back do nothing until a subclass overrides them.
        /// </summary>
        protected virtual void ExecuteWindowCancel(object sender, ExecutedRoutedEventArgs e) { ExecuteWindowClose(sender, e); }
        protected virtual void CanExecuteWindowCancel(object sender, CanExecuteRoutedEventArgs e) { e.CanExecute = true; }

        public void RaiseInvalidateRequerySuggested()
        {
            // Makes WPF requery CanExecute of all commands, for state changes that came without
            // user input.
            CommandManager.InvalidateRequerySuggested();
        }
    }
}
