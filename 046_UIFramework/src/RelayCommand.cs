using System;

namespace UI.Framework {
    public class RelayCommand : RelayCommand<object> {
        /// <summary>
        /// Passes a null predicate, so the command can always execute.
        /// </summary>
        public RelayCommand(Action<object> execute)
            : this(execute, null) {
        }

        public RelayCommand(Action<object> execute, Predicate<object> canExecute)
            : base(execute, canExecute) {
        }
    }
}
