using System.Windows;

namespace Framework.Types
{
    /// <summary>
    /// Defines delegate for all event handling method for WindowPropertyChanged event.
    /// </summary>
    public delegate void WindowPropertyChangedEventHandler(object sender, WindowPropertyChangedEventArgs e);

    /// <summary>
    /// Custom instance of RoutedEventArgs,holds information about the WindowPropertyChanged event.
    /// </summary>
    public class WindowPropertyChangedEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WindowPropertyChangedEventArgs"/> class.
        /// </summary>        
        public WindowPropertyChangedEventArgs(RoutedEvent routedEvent)
            : base(routedEvent)
        {
        }

        /// <summary>
        /// Gets the name of the property that changed.
        /// </summary>
        /// <value>The name of the property.</value>
        public virtual string PropertyName { get; private set; }
        /// <summary>
        /// Gets the new value for the property.
        /// </summary>
        /// <value>The new value.</value>
        public virtual object NewValue { get; private set; }
        /// <summary>
        /// Gets the old value for the property.
        /// </summary>
        /// <value>The old value.</value>
        public virtual object OldValue { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="WindowPropertyChangedEventArgs"/> class.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        public WindowPropertyChangedEventArgs(string propertyName)
        {
            // Only the base parameterless constructor runs, so RoutedEvent stays null and must be
            // set before WPF raises these args. OldValue and NewValue stay null.
            PropertyName = propertyName;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WindowPropertyChangedEventArgs"/> class.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="oldValue">The old value.</param>
        /// <param name="newValue">The new value.</param>
        public WindowPropertyChangedEventArgs(string propertyName, object oldValue, object newValue)
            : this(propertyName)
        {
            // Values are kept as given, with value types boxed. Old and new are not compared, so
            // equal values still form an args instance.
            OldValue = oldValue;
            NewValue = newValue;
        }
    }
}
