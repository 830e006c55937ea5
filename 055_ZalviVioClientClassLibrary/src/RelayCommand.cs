/*
 * Wraps an action, and optionally a predicate, as a WPF command that a view can bind to.
 */
using System;
using System.Windows.Input;

namespace ZalviVio.Client.ClassLibrary
{
    public class RelayCommand : ICommand
    {
        readonly Action<object> mExecute;
        readonly Predicate<object> mCanExecute;        
        readonly object mEventLock;

        public RelayCommand(Action<object> execute) : this(execute, null) { }

        public RelayCommand(Action<object> execute, Predicate<object> canExecute)
        {
            if (execute == null)
            {
                throw new ArgumentNullException("execute");
            }
            mExecute = execute;
            mCanExecute = canExecute;
            mEventLock = new object();
            
        }

        /// <summary>
        /// Handlers go straight to CommandManager.RequerySuggested, so WPF re-asks CanExecute
        /// whenever it suggests a requery; this class never raises the event itself.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add
            {
                lock (mEventLock) {
                    CommandManager.RequerySuggested += value;
                }
            }
            remove
            {
                lock (mEventLock)
                {
                    CommandManager.RequerySuggested -= value;
                }
            }
        }

        public bool CanExecute(object parameter)
        {
            // Without a predicate the command is always enabled.
            return (mCanExecute == null) ? true : mCanExecute(parameter);
        }

        public void Execute(object parameter) {

            mExecute(parameter);
        }

    }
}
