/*
 * Pairs a caption with a command, and optionally an image path, so that a view can bind a list of
 * them to buttons. Both constructors throw ArgumentNullException for a null command, but accept a
 * null display name or image path.
 */
using System;
using System.Windows.Input;

namespace ZalviVio.Client.ClassLibrary
{
    public class CommandViewModel : AlertInfoViewModel
    {
        public CommandViewModel(String displayName, ICommand command)
        {
            if (command == null)
                throw new ArgumentNullException("command");

            base.DisplayName = displayName;

            Command = command;
        }

        public CommandViewModel(String displayName, ICommand command, String imagePath)
        {
            if (command == null)
                throw new ArgumentNullException("command");

            base.DisplayName = displayName;

            Command = command;
            ImagePath = imagePath;
        }

        /// <summary>
        /// Returns the command that's bound to the button.
        /// </summary>
        public ICommand Command { get; private set; }
        /// <summary>
        /// Left null by the two-argument constructor; unlike Command, it can be reassigned later.
        /// </summary>
        public String ImagePath { get; set; }
    }
}
