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
    public class ComputerModifiedEventArgs : EventArgs
    {
        public Computer Item { get; set; }

        public ComputerModifiedEventArgs(Computer item)
        {
            Item = item;
        }
    }

    /// <summary>
    /// Progress of a status refresh: the text to show and how many computers are still pending.
    /// </summary>
    public class ComputerUpdateProgressChangeEventArgs : EventArgs
    {
        public string Message { get; private set; }
        public int RemainingCount { get; private set; }
        public bool IsCancelled { get; private set; }

        public ComputerUpdateProgressChangeEventArgs(string message, int remainingCount)
            : this(message, remainingCount, false)
        {
        }

        public ComputerUpdateProgressChangeEventArgs(string message, int remainingCount, bool isCancelled)
        {
            Message = message;
            RemainingCount = remainingCount;
            IsCancelled = isCancelled;
        }
    }
}
