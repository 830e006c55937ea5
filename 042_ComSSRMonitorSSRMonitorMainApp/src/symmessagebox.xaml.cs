/*
 * Shows a WPF dialog with a header, a question and up to three buttons, and records which answer
 * was picked. The full constructor stores the texts, button set and default button in fields and
 * lays out the labels; the Load handler later uses the same fields to choose the default button
 * and fill in the title and localized captions. A button click maps the clicked button, by the
 * button set, to a result in DlgResult and closes the window, while the Closing handler refuses to
 * close as long as that result is None. Once a native handle exists, the last two system-menu
 * entries are removed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Runtime.InteropServices;
using MessageBoxDefaultButton = System.Windows.Forms.MessageBoxDefaultButton;
using SymMessageBoxButtons = UI.Framework.PelvetroMessageBoxButtons;
using SymMessageBoxDialogResult = UI.Framework.PelvetroMessageBoxDialogResult;

namespace Com.SSRMonitor.SSRMonitorMainApp
{
    public partial class SymMessageBox : Window
    {
        // User defined constants

        [DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hwnd, int revert);
        [DllImport("user32.dll")]
        private static extern int GetMenuItemCount(IntPtr hmenu);
        /// <summary>
        /// Makes RemoveMenu read its position argument as a zero-based index rather than a command
        /// id.
        /// </summary>
        private const int MF_BYPOSITION = 0x400;
        [DllImport("user32.dll")]
        private static extern int RemoveMenu(System.IntPtr hmenu, int npos, int wflags);
        private const int MF_DISABLED = 0x2;
        [DllImport("user32.dll")]
        private static extern int DrawMenuBar(IntPtr hwnd);

        // Internal members

        private string mQuestionHeader;
        private string mQuestionText;
        private MessageBoxDefaultButton mDefaultButton;
        /// <summary>
        /// Drives both the captions set in LocalizeDynamicText and the result mapping in btn_Click;
        /// the two switches must stay in step, since btn1 to btn3 stand for different answers in
        /// each set.
        /// </summary>
        private SymMessageBoxButtons mButtons;
        private string mTitle;
        /// <summary>
        /// Assigned only through the DlgResult setter; the Closing handler compares it with None.
        /// </summary>
        private SymMessageBoxDialogResult mDialogResult;

        public enum DefaultButton
        {
            Yes = 0,
            No = 1
        }

        // Constructors

        public SymMessageBox()
        {
            InitializeComponent();
            // Subscribed here because the native handle the system-menu calls need exists only
            // once the source is initialized, which happens after construction, when the window is
            // shown.
            SourceInitialized += SymMessageBox_SourceInitialized;
            ResizeMode = ResizeMode.NoResize;//disable Resizing when restoring it will go down.
            SizeToContent = SizeToContent.WidthAndHeight;//Resize window to fit content ASAP.
        }

        /// <summary>
        /// Passes a null title, so LocalizeDynamicText falls back to the resource assembly's name.
        /// </summary>
        public SymMessageBox(String questionHeader,
                          String questionText,
                          SymMessageBoxButtons buttons,
                          MessageBoxDefaultButton defaultButton)
            : this(null, questionHeader, questionText, buttons, defaultButton)
        {
        }

        public SymMessageBox(String title,
                          String questionHeader,
                          String questionText,
                          SymMessageBoxButtons buttons,
                          MessageBoxDefaultButton defaultButton)
            : this()
        {
            // Initialize

            mTitle = title;
            mQuestionHeader = questionHeader;
            mQuestionText = questionText;
            mButtons = buttons;
            mDefaultButton = defaultButton;
            // Runs after this() has created the controls and the fields are set; captions and the
            // default button are not applied here but in the Load handler.
            LayoutForm();
        }

        // Private Methods

        private void LayoutForm()
        {
            // Initialize locations of components which will be movable

            QuestionHeader = mQuestionHeader;
            QuestionText = mQuestionText;

            // A null or empty text hides the label with Hidden rather than Collapsed, so its space
            // stays reserved in the layout.
            if (lblQuestionHeader.Text != null && lblQuestionHeader.Text.Length > 0)
            {
                lblQuestionHeader.Visibility = Visibility.Visible;
            }
            else
            {
                lblQuestionHeader.Visibility = Visibility.Hidden;
            }
            if (lblQuestionText.Text != null && lblQuestionText.Text.Length > 0)
            {
                lblQuestionText.Visibility = Visibility.Visible;
            }
            else
            {
                lblQuestionText.Visibility = Visibility.Hidden;
            }
        }

        // Properties

        public string QuestionHeader
        {
            // Reads and writes the label text directly, so setting it after construction does not
            // rerun LayoutForm and leaves the label's visibility as it was.
            get { return lblQuestionHeader.Text; }
            set { lblQuestionHeader.Text = value; }
        }
        public string QuestionText
        {
            get { return lblQuestionText.Text; }
            set { lblQuestionText.Text = value; }
        }

        /// <summary>
        /// The public setter lets code outside the click handler store a result, which also lets
        /// the window close.
        /// </summary>
        public SymMessageBoxDialogResult DlgResult
        {
            set { mDialogResult = value; }
            get { return mDialogResult; }
        }

        // Events

        private void btn_Click(Object sender, EventArgs e)
        {
            // A null sender returns without closing, so the dialog stays open with its result
            // unchanged.
            if (sender == null)
            {
                return;
            }

            // The cast assumes the handler is attached only to buttons; any other sender type
            // throws InvalidCastException.
            Button button = (Button)sender;

            // Position, not caption, decides the answer: with YesNoCancel, btn1 gives Yes, btn2 No
            // and any other button Cancel.
            switch (mButtons)
            {
                case SymMessageBoxButtons.AbortRetryIgnore:
                    if (button == btn1)
                    {
                        DlgResult = SymMessageBoxDialogResult.Abort;
                    }
                    else if (button == btn2)
                    {
                        DlgResult = SymMessageBoxDialogResult.Retry;
                    }
                    else
                    {
                        DlgResult = SymMessageBoxDialogResult.Ignore;
                    }
                    break;
                case SymMessageBoxButtons.OK:
                    // Only btn1 sets a result here; any other sender leaves DlgResult as it was,
                    // so the Closing check may still block the close.
                    if (button == btn1)
                    {
                        DlgResult = SymMessageBoxDialogResult.OK;
                    }
                    break;
                case SymMessageBoxButtons.OKCancel:
                    if (button == btn1)
                    {
                        DlgResult = SymMessageBoxDialogResult.OK;
                    }
                    else
                    {
                        DlgResult = SymMessageBoxDialogResult.Cancel;
                    }
                    break;
                case SymMessageBoxButtons.RetryCancel:
                    if (button == btn1)
                    {
                        DlgResult = SymMessageBoxDialogResult.Retry;
                    }
                    else
                    {
                        DlgResult = SymMessageBoxDialogResult.Cancel;
                    }
                    break;
                case SymMessageBoxButtons.YesNo:
                    if (button == btn1)
                    {
                        DlgResult = SymMessageBoxDialogResult.Yes;
                    }
                    else
                    {
                        DlgResult = SymMessageBoxDialogResult.No;
                    }
                    break;
                case SymMessageBoxButtons.YesNoCancel:
                    if (button == btn1)
                    {
                        DlgResult = SymMessageBoxDialogResult.Yes;
                    }
                    else if (button == btn2)
                    {
                        DlgResult = SymMessageBoxDialogResult.No;
                    }
                    else
                    {
                        DlgResult = SymMessageBoxDialogResult.Cancel;
                    }
                    break;
            }

            // Close raises Closing, which cancels it if DlgResult is still None.
            Close();
        }

        private void SymMessageBox_Load(Object sender, EventArgs e)
        {
            // This is here because the message box may be created on one thread, but run in another and
            // so setting the focus in the constructor does not work.

            switch (mDefaultButton)
            {
                // IsDefault lets Enter activate the chosen button and Focus gives it keyboard
                // focus; a value other than Button1 to Button3 leaves no button as default.
                case MessageBoxDefaultButton.Button1:
                    btn1.IsDefault = true;
                    btn1.Focus();
                    break;
                case MessageBoxDefaultButton.Button2:
                    btn2.IsDefault = true;
                    btn2.Focus();
                    break;
                case MessageBoxDefaultButton.Button3:
                    btn3.IsDefault = true;
                    btn3.Focus();
                    break;
            }

            // Captions and title are applied at load, when the fields set by the constructor are
            // final.
            LocalizeDynamicText();
        }

        private void SymMessageBox_Closing(Object sender, CancelEventArgs e)
        {
            // Do not allow closing the dialog using the standard close button
            if (DlgResult == SymMessageBoxDialogResult.None)
            {
                // Cancelling keeps the window open, so closing from the title bar or the keyboard
                // has no effect until a button click has stored a result.
                e.Cancel = true;
            }
        }

        private void SymMessageBox_SourceInitialized(Object sender,
                                                  EventArgs e)
        {
            System.Windows.Interop.WindowInteropHelper wndHelper =
                        new System.Windows.Interop.WindowInteropHelper(this);//WPF窗口的Handle为IntPtr，不能用.net中winform的hwnd访问。
            // Valid here because SourceInitialized fires after the window's native handle is
            // created.
            IntPtr hwnd = wndHelper.Handle;
            IntPtr hMenu = GetSystemMenu(hwnd, 0);
            int n = GetMenuItemCount(hMenu);
            // Removes by position, highest first, so the second index still points at an original
            // item: with n = 7, positions 6 and then 5 go. On a standard system menu these are
            // Close and the separator above it, and removing Close also greys out the title-bar
            // close button.
            RemoveMenu(hMenu, n - 1, MF_BYPOSITION | MF_DISABLED);
            RemoveMenu(hMenu, n - 2, MF_BYPOSITION | MF_DISABLED);
            // Redraws the window's menu bar so the changed system menu takes effect on screen.
            DrawMenuBar(hwnd);
        }

        protected void LocalizeDynamicText()
        {
            if (mTitle == null)
            {
                // With no title given, the window shows the name of the assembly holding the
                // application resources.
                Title = System.Windows.Application.ResourceAssembly.GetName().Name;
            }
            else
            {
                Title = mTitle;
            }

            switch (mButtons)
            {
                // Each case labels btn1 to btn3 in the order btn_Click maps them to results;
                // captions come from the string table by key.
                case SymMessageBoxButtons.AbortRetryIgnore:
                    btn1.Content = global::Resources.StringTable.GetString("BUTTON_ABORT");
                    btn2.Content = global::Resources.StringTable.GetString("BUTTON_RETRY");
                    btn3.Content = global::Resources.StringTable.GetString("BUTTON_IGNORE");
                    break;
                case SymMessageBoxButtons.OK:
                    btn1.Content = global::Resources.StringTable.GetString("BUTTON_OK");
                    // Collapsed, unlike the Hidden used for the labels, frees the unused buttons'
                    // layout space.
                    btn2.Visibility = Visibility.Collapsed;
                    btn3.Visibility = Visibility.Collapsed;
                    break;
                case SymMessageBoxButtons.OKCancel:
                    btn1.Content = global::Resources.StringTable.GetString("BUTTON_OK");
                    btn2.Content = global::Resources.StringTable.GetString("BUTTON_CANCEL");
                    btn3.Visibility = Visibility.Collapsed;
                    break;
                case SymMessageBoxButtons.RetryCancel:
                    btn1.Content = global::Resources.StringTable.GetString("BUTTON_RETRY");
                    btn2.Content = global::Resources.StringTable.GetString("BUTTON_CANCEL");
                    btn3.Visibility = Visibility.Collapsed;
                    break;
                case SymMessageBoxButtons.YesNo:
                    btn1.Content = global::Resources.StringTable.GetString("BUTTON_YES");
                    btn2.Content = global::Resources.StringTable.GetString("BUTTON_NO");
                    btn3.Visibility = Visibility.Collapsed;
                    break;
                case SymMessageBoxButtons.YesNoCancel:
                    btn1.Content = global::Resources.StringTable.GetString("BUTTON_YES");
                    btn2.Content = global::Resources.StringTable.GetString("BUTTON_NO");
                    btn3.Content = global::Resources.StringTable.GetString("BUTTON_CANCEL");
                    break;
            }
        }
    }
}
