using System;
using System.Windows.Forms;
using UI.Forms;

namespace MIBELIX.UIControl
{
    /// <summary>
    /// Error messages of the granular restore, shown through the suite's alert dialog.
    /// </summary>
    public static class ErrBox
    {
        public static void Show(Exception exception)
        {
            AlertDialog.ShowError(Properties.Resources.ProductName, exception.Message, exception);
        }

        public static void Show(string message)
        {
            AlertDialog.ShowError(Properties.Resources.ProductName, message);
        }

        public static void Show(string caption, string message)
        {
            AlertDialog.ShowError(caption ?? Properties.Resources.ProductName, message);
        }
    }

    /// <summary>
    /// Message boxes of the granular restore; a null caption is the product name.
    /// </summary>
    public static class MsgBox
    {
        public static DialogResult Show(string text)
        {
            return AlertDialog.Show(text, Properties.Resources.ProductName);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            return AlertDialog.Show(text, caption ?? Properties.Resources.ProductName, buttons);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return AlertDialog.Show(text, caption ?? Properties.Resources.ProductName, buttons, icon);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons)
        {
            return AlertDialog.Show(owner, text, caption ?? Properties.Resources.ProductName, buttons);
        }
    }

    /// <summary>
    /// Shows a common dialog (open, save, folder) owned by the active form.
    /// </summary>
    public static class DlgBox
    {
        public static DialogResult ShowDialog(CommonDialog dialog)
        {
            return dialog.ShowDialog(Form.ActiveForm);
        }
    }
}
