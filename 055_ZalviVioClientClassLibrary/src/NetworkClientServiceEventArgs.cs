using System;

namespace ZalviVio.Client.ClassLibrary
{
    /// <summary>
    /// ComputerAdded Event on NetworkClientServices class.
    /// </summary>
    /// <seealso cref="ComputerAddedEventArgs" />
    public class ComputerAddedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the item.
        /// </summary>
        /// <value>
        /// The item.
        /// </value>
        public Computer Item { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComputerAddedEventArgs"/> class.
        /// </summary>
        /// <param name="item">The item.</param>
        public ComputerAddedEventArgs(Computer item)
        {
            // Holds the computer that was added. It is stored as given, and null is not rejected.
            Item = item;
        }
    }

    /// <summary>
    /// ComputerRemoved Event on NetworkClientServices class.
    /// </summary>
    /// <seealso cref="ComputerRemovedEventArgs" />
    public class ComputerRemovedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the item.
        /// </summary>
        /// <value>
        /// The item.
        /// </value>
        public Computer Item { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComputerRemovedEventArgs"/> class.
        /// </summary>
        /// <param name="item">The item.</param>
        public ComputerRemovedEventArgs(Computer item)
        {
            // Holds the computer that was removed. It is stored as given, and null is not
            // rejected.
            Item = item;
        }
    }
}
