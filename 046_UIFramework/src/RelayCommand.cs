using System;

namespace UI.Framework {
    public class RelayCommand : RelayCommand<object> {
        /// <summary>
        /// Passes a null predicate; how the base class treats a null canExecute is not shown here.
        /// </summary>
        public RelayCommand(Action<object> execute)
            : this(execute, null) {
        }

        public RelayCommand(Action<object> execute, Predicate<object> canExecute)
            : base(execute, canExecute) {
        }
    }
}
