/*
 * Puts message-box display behind an interface returning the WPF MessageBoxResult, with a
 * message-only overload.
 */
using System.Windows;

namespace UI.Framework
{
    public interface IMessageBoxService
    {
        MessageBoxResult Show(string message, string title, MessageBoxButton buttons, MessageBoxImage image);
        MessageBoxResult Show(string message);
    }
}
