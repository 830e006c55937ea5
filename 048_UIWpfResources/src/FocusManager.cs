using System.Windows;

// Custom FocusManager that handles scenarios not handled by the base FocusManager
namespace UI.WpfResources
{
    /// <summary>
    /// Supplies an attached Focus property that markup can set to move keyboard focus to an
    /// element.
    /// </summary>
    public class FocusManager : DependencyObject
    {
        //
        // Summary:
        //     Gets a value indicating whether the specified element has focus.
        //
        // Parameters:
        //   obj:
        //     The element to query.
        //
        // Returns:
        //     A value indicating whether the specified element has focus.
        public static bool GetFocus(DependencyObject obj)
        {
            return (bool)obj.GetValue(FocusProperty);
        }

        //
        // Summary:
        //     Sets a value indicating whether the specified element has focus.
        //
        // Parameters:
        //   obj:
        //     The element on which the focus is being set or cleared.
        //
        //   value:
        //     true if the element has focus; false otherwise.
        public static void SetFocus(DependencyObject obj, bool value)
        {
            obj.SetValue(FocusProperty, value);
        }

        //
        // Summary:
        //     Identifies the Focus attached property.
        public static readonly DependencyProperty FocusProperty =
            DependencyProperty.RegisterAttached("Focus", typeof(bool), typeof(FocusManager),
                new UIPropertyMetadata(OnFocusChanged));

        private static void OnFocusChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            var uiElement = obj as IInputElement;
            // Focus is taken only on a false-to-true change, so setting true again while already
            // true does nothing; to refocus, the value has to be reset to false first.
            if (uiElement != null && (bool)e.NewValue == true && (bool)e.OldValue == false)
            {
                // The element is made focusable first because Focus does nothing on an element
                // that cannot take focus.
                uiElement.Focusable = true;
                uiElement.Focus();
            }
        }
    }
}
