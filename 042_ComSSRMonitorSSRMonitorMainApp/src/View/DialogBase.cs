/*
 * Shows a window of type T modally, creating a new instance on every call and setting OwnerWindow
 * as its owner when one is given. The overload that takes a callback and a data context stores the
 * callback in the window's CloseAction. When the window closes, it calls that callback with
 * whether DialogResult was true. When an owner is set, each resize docks the dialog to the owner's
 * width and to the owner's bottom edge, above the toolbar. CloseDialog closes the instance created
 * last.
 */
using System;
using System.Windows;
using ZalviVio.Client.ClassLibrary;
using Com.SSRMonitor.SSRMonitorMainApp.View;

namespace Com.SSRMonitor.SSRMonitorMainApp.View
{
    /// <summary>
    /// Base class for showing modal dialogs
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class DialogBase<T> : IDialogBase where T : WindowBase, new()
    {
        #region Fields
        /// <summary>
        /// Holds the instance from the latest ShowDialog call, and CloseDialog acts on that
        /// instance.
        /// </summary>
        private WindowBase dialog;
        /// <summary>
        /// Pixel offsets used by dialog_SizeChanged: 25 is kept clear above the owner's bottom
        /// edge, and 30 below the owner's top is used as a fallback.
        /// </summary>
        private readonly int bottomToolbarControlHeight;
        private readonly int productTitleControlHeight;
        private Window ownerWindow;
        #endregion

        #region Constructors
        public DialogBase()
        {
            this.bottomToolbarControlHeight = 25;
            productTitleControlHeight = 30;
        }
        #endregion

        #region Properties
        public virtual Window OwnerWindow
        {
            get
            {
                return ownerWindow;
            }
            set
            {
                ownerWindow = value;
            }
        }
        #endregion

        #region Methods
        public virtual void ShowDialog()
        {
            // A closed WPF window cannot be shown again, so each call builds a new one.
            this.dialog = new T();

            if (this.ownerWindow != null)
            {
                dialog.Owner = this.ownerWindow;
            }

            dialog.ShowDialog();
        }

        /// <summary>
        /// Display the dialog with the given data context
        /// </summary>
        /// <param name="response">Action called with the dialog result on close</param>
        /// <param name="dataContext">DataContext to use</param>
        public virtual void ShowDialog(Action<bool> response, object dataContext)
        {
            // Both arguments are checked before any window is created, so a null argument never
            // leaves a half-set-up dialog.
            if (response == null)
            {
                throw new ArgumentNullException("response");
            }

            if (dataContext == null)
            {
                throw new ArgumentNullException("dataContext");
            }

            dialog = new T { CloseAction = response };
            dialog.DataContext = dataContext;
            dialog.Closed += this.DialogClosed;

            if (this.ownerWindow != null)
            {
                // Resizing is handled only when there is an owner, because dialog_SizeChanged
                // reads ownerWindow's position and size.
                dialog.SizeChanged += dialog_SizeChanged;
                dialog.Owner = this.ownerWindow;
            }
            
            dialog.ShowDialog();
        }

        public virtual void CloseDialog()
        {
            if (this.dialog != null)
            {
                this.dialog.Close();
            }
        }

        protected virtual void dialog_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            var dialogTemp = sender as Window;
            // Because the width is made equal to the owner's, Left works out to the owner's Left.
            // Example: owner Top 50, Height 600, dialog Height 200 gives Top = 50 + 600 - (200 +
            // 25) = 425.
            dialogTemp.Width = this.ownerWindow.Width;
            dialogTemp.Left = this.ownerWindow.Left + this.ownerWindow.Width - dialogTemp.Width;
            dialogTemp.Top = this.ownerWindow.Top + this.ownerWindow.Height - (dialogTemp.Height + this.bottomToolbarControlHeight);

            // If the dialog is taller than the room above the toolbar allows, it is placed 30
            // pixels below the owner's top instead.
            if (dialogTemp.Top < 0)
            {
                dialogTemp.Top = this.ownerWindow.Top + productTitleControlHeight;
            }
        }

        protected virtual void DialogClosed(object sender, EventArgs e)
        {
            var dialog = sender as WindowBase;
            if (dialog != null)
            {
                Action<bool> responseAction = dialog.CloseAction;
                // DialogResult is nullable. A window closed without a result gives null, which
                // counts as false.
                bool isOk = dialog.DialogResult == true;
                responseAction(isOk);
            }
        }
        #endregion
    }
}
