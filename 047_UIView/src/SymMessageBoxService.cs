using System.Windows;
using UI.Framework;
using ISymMessageBoxService = UI.Framework.IPelvetroMessageBoxService;

namespace UI.View
{
    /// <summary>
    /// Shows message boxes as modal PelvetroMessageBoxWindows, parented to Owner once it is set,
    /// and returns the button the user chose.
    /// </summary>
    public class SymMessageBoxService : ISymMessageBoxService
    {
        public Window Owner { get; set; }

        public PelvetroMessageBoxDialogResult Show(string text)
        {
            return Show(new PelvetroMessageBoxVM(text));
        }

        public PelvetroMessageBoxDialogResult Show(string title, string header, string text, PelvetroMessageBoxButtons buttons, PelvetroMessageBoxDefaultButton defaultButton, PelvetroMessageBoxIcon icon)
        {
            return Show(new PelvetroMessageBoxVM(title, header, text, buttons, defaultButton, icon));
        }

        private PelvetroMessageBoxDialogResult Show(PelvetroMessageBoxVM messageBoxVM)
        {
            // Kept off the taskbar; the title is taken from the message view model.
            PelvetroMessageBoxWindow window = new PelvetroMessageBoxWindow() { DataContext = messageBoxVM, Title = messageBoxVM.Title, ShowInTaskbar = false };
            // Owner is used only while it is visible; otherwise the box opens without an owner.
            if (this.Owner != null && this.Owner.IsVisible)
            {
                window.Owner = this.Owner;
            }

            // Blocks until the box closes; the result is whatever the message view model holds by
            // then.
            window.ShowDialog();
            return messageBoxVM.DlgResult;
        }
    }
}
