/*
 * Provides window-level RoutedUICommand objects that are defined in a XAML resource dictionary
 * inside the UI.WpfResources assembly. On first access, each property fetches its command by key
 * through GetCommand and caches it in a static field. GetCommand loads the dictionary itself once,
 * on first use, and later reads of a property return the cached object.
 */
using System;
using System.Windows.Input;
using System.Windows;

namespace UI.WpfResources
{
    /// <summary>
    /// This class the provides routed commands for UI objects.
    /// </summary>
    public  static class RoutedUICommands
    {
        /// <summary>
        /// Each field stays null until its property is first read.
        /// </summary>
        private static RoutedUICommand _cmdWindowCancel;
        private static RoutedUICommand _cmdWindowNext;
        private static RoutedUICommand _cmdWindowPrevious;
        private static RoutedUICommand _cmdWindowClose;
        private static RoutedUICommand _cmdWindowOK;
        private static RoutedUICommand _cmdWindowShowHideDetails;

        public static RoutedUICommand CommandWindowShowHideDetails
        {
            get
            {
                // If the lookup returned null, the field stays null and the next read tries again.
                if (null == _cmdWindowShowHideDetails)
                {
                    _cmdWindowShowHideDetails = GetCommand("cmdWindowShowHideDetails");
                }
                return _cmdWindowShowHideDetails;
            }
        }

        public static RoutedUICommand CommandWindowOK
        {
            get
            {
                if (null == _cmdWindowOK)
                {
                    _cmdWindowOK = GetCommand("cmdWindowOK");
                }
                return _cmdWindowOK;
            }
        }

        public static RoutedUICommand CommandWindowClose
        {
            get
            {
                if (null == _cmdWindowClose)
                {
                    _cmdWindowClose = GetCommand("cmdWindowClose");
                }
                return _cmdWindowClose;
            }
        }


        public static RoutedUICommand CommandWindowCancel
        {
            get
            {
                if (null == _cmdWindowCancel)
                {
                    _cmdWindowCancel = GetCommand("cmdWindowCancel");
                }
                return _cmdWindowCancel;
            }
        }

        public static RoutedUICommand CommandWindowNext
        {
            get
            {
                if (null == _cmdWindowNext)
                {
                    _cmdWindowNext = GetCommand("cmdWindowNext");
                }
                return _cmdWindowNext;
            }
        }

        public static RoutedUICommand CommandWindowPrevious
        {
            get
            {
                if (null == _cmdWindowPrevious)
                {
                    _cmdWindowPrevious = GetCommand("cmdWindowPrevious");
                }
                return _cmdWindowPrevious;
            }
        }

        /// <summary>
        /// Null until the first GetCommand call, then holds the loaded dictionary for every later
        /// lookup.
        /// </summary>
        private static ResourceDictionary CommandResources
        {
            get;
            set;
        }

        /// <summary>
        /// A key missing from the dictionary gives null, and an entry of another type makes the
        /// cast throw InvalidCastException.
        /// </summary>
        public static RoutedUICommand GetCommand(string commandName)
        {
            if (null == CommandResources)
            {
                CommandResources = new ResourceDictionary();
                // Setting Source loads and parses CommandsDictionary.xaml from the UI.WpfResources
                // assembly named in the pack URI.
                CommandResources.Source = new Uri("pack://application:,,,/UI.WpfResources;component/CommandsDictionary.xaml");
            }
            return (RoutedUICommand)CommandResources[commandName];
        }
    }
}
