using System;
using System.Windows.Input;

namespace UI.Framework {
    /// <summary>
    /// Command that relays Execute/CanExecute to delegates taking a typed parameter.
    /// </summary>
    public class RelayCommand<T> : ICommand {
        readonly Action<T> mExecute;
        readonly Predicate<T> mCanExecute;
        readonly object mEventLock;

        public RelayCommand(Action<T> execute) : this(execute, null) { }

        public RelayCommand(Action<T> execute, Predicate<T> canExecute) {
            if (execute == null) {
                throw new ArgumentNullException("execute");
            }
            mExecute = execute;
            mCanExecute = canExecute;
            mEventLock = new object();
        }

        public event EventHandler CanExecuteChanged {
            add {
                lock (mEventLock) {
                    // Handlers go to CommandManager.RequerySuggested, so they fire whenever WPF
                    // requeries any command, not only when this command's state changes.
                    CommandManager.RequerySuggested += value;
                }
            }
            remove {
                lock (mEventLock) {
                    CommandManager.RequerySuggested -= value;
                }
            }
        }

        public bool CanExecute(object parameter) {
            // With no predicate the command is always enabled; a null parameter cast to a
            // value-type T throws.
            return (mCanExecute == null) ? true : mCanExecute((T)parameter);
        }

        public void Execute(object parameter) {
            // Throws InvalidCastException when the parameter is not a T.
            mExecute((T)parameter);
        }
    }
}
