/*
 * A WPF alert window that shows a message with an icon chosen by severity, optional resolution
 * text and help link, and, for errors, an expandable tree of exception details that can be copied,
 * printed or saved as text. The static Show, ShowError, ShowWarning, ShowInfo and ShowSuccess
 * helpers build the window through DisplayAlertDialog, DisplayErrorDialog or DisplayQuestionDialog
 * and show it modally. The main constructor must store its inputs and the help Uri before
 * LayoutForm runs, because the layout helpers read those fields to decide which rows to collapse.
 * Copy, print and save all rebuild the shared messageData buffer through GetMessageData, which
 * walks the details tree. The three action buttons get commands only while the details panel is
 * expanded, and the Executed handlers check for that.
 */
using Resources;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using UI.Framework;
using MessageBoxDefaultButton = System.Windows.Forms.MessageBoxDefaultButton;

namespace Com.SSRMonitor.SSRMonitorMainApp
{
    /// <summary>
    /// Interaction logic for AlertDialog.xaml
    /// </summary>
    public partial class AlertDialog : Window
    {
        const int DETAILS_DEFAULT_HEIGHT = 200;

        /// <summary>
        /// Unlike the label-backed properties, the values below are only set by the constructor;
        /// layout and the exported text read these fields, so setting DescriptionHeader or
        /// Resolution later changes what is shown but not what is copied, printed or saved.
        /// </summary>
        private SeverityLevel severity;
        private string mDescriptionHeader;
        private string mDescription;
        private string mResolutionHeader;
        private string mResolution;
        private string mMoreHelpUrl;
        private string moreHelpUrl;
        private TreeViewItem details;
        /// <summary>
        /// Text buffer shared by copy, print and save; GetMessageData only appends, so each caller
        /// resets it to null first.
        /// </summary>
        private string messageData;
        private IDataObject obj;
        private StringReader myReader;

        /// <summary>
        /// Clears the four labels so that any text set in markup is gone before the main
        /// constructor or the properties fill them.
        /// </summary>
        public AlertDialog()
        {
            InitializeComponent();

            this.labelDescriptionHeader.Text = null;
            this.labelDescription.Text = null;
            this.labelResolutionHeader.Text = null;
            this.labelResolution.Text = null;
        }
        /// <summary>
        /// Field assignment and the NavigateUri setup come before LayoutForm, which reads
        /// mResolution, mResolutionHeader, mDescriptionHeader, details and both link Uris; doing
        /// them after would leave rows visible or hidden wrongly.
        /// </summary>
        public AlertDialog(SeverityLevel severity, string descriptionHeader, string description, string resolutionHeader, string resolution, string moreHelpUrl,
                           TreeViewItem details, string title) : this()
        {
            this.Severity = severity;
            this.mDescriptionHeader = descriptionHeader;
            this.mDescription = description;
            this.mResolutionHeader = resolutionHeader;
            this.mResolution = resolution;
            this.mMoreHelpUrl = moreHelpUrl;

            // Both links share one Uri; a null result from GetUri makes the layout helpers
            // collapse the rows that depend on them.
            Uri uri = GetUri(moreHelpUrl);
            this.linkLabelMoreHelp1.NavigateUri = uri;
            this.linkLabelMoreHelp2.NavigateUri = uri;

            this.Details = details;

            LayoutForm();

            this.labelDescriptionHeader.Text = descriptionHeader;
            this.labelDescription.Text = description;

            this.labelResolutionHeader.Text = resolutionHeader;
            this.labelResolution.Text = resolution;

            // The details node built by PopulateTreeView becomes the single root of the error tree
            // that GetMessageData walks.
            this.treeViewErrorStack.Items.Add(details);

            this.labelCopy.Content = StringTable.GetString("ALERT_DIALOG_COPY_BTN_TEXT");
            ToolTip tooCopytip = new ToolTip();
            tooCopytip.Content = StringTable.GetString("ALERT_DIALOG_COPY_TOOLTIP_TEXT");
            this.buttonCopy.ToolTip = tooCopytip;

            this.labelPrint.Content = StringTable.GetString("ALERT_DIALOG_PRINT_BTN_TEXT");
            ToolTip tooltipPrint = new ToolTip();
            tooltipPrint.Content = StringTable.GetString("ALERT_DIALOG_PRINT_TOOLTIP_TEXT");
            this.buttonPrint.ToolTip = tooltipPrint;

            this.labelSave.Content = StringTable.GetString("ALERT_DIALOG_SAVE_BTN_TEXT");
            ToolTip tooSavetip = new ToolTip();
            tooSavetip.Content = StringTable.GetString("ALERT_DIALOG_SAVE_TOOLTIP_TEXT");
            this.buttonSave.ToolTip = tooSavetip;

            // With no command, the Executed handlers below do nothing; buttonShowHideDetails_Click
            // assigns the commands when details are shown.
            this.buttonCopy.Command = null;
            this.buttonPrint.Command = null;
            this.buttonSave.Command = null;

            this.buttonOK.Content = StringTable.GetString("BUTTON_OK");
            // Being both default and cancel, the OK button responds to Enter and Escape alike, and
            // its Click closes the window.
            this.buttonOK.IsDefault = true;
            this.buttonOK.IsCancel = true;

            // A null title leaves whatever title the window already has.
            if (title != null)
            {
                this.Title = title;
            }
        }
        /// <summary>
        /// The Uri constructor throws on null and on relative or malformed text, for example
        /// "help/page", and every such failure becomes null instead of an exception.
        /// </summary>
        private static Uri GetUri(string moreHelpUrl)
        {
            try
            {
                return new Uri(moreHelpUrl);
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Convenience overloads forward to the main constructor with null for the parts they lack;
        /// a null resolution and header later collapse the resolution section.
        /// </summary>
        public AlertDialog(SeverityLevel severity, string descriptionHeader, string description, string moreHelpUrl, string title)
            : this(severity, descriptionHeader, description, null, null, moreHelpUrl, null, title) { }

        public AlertDialog(SeverityLevel severity, string descriptionHeader, string description, string moreHelpUrl, TreeViewItem details, string title)
            : this(severity, descriptionHeader, description, null, null, moreHelpUrl, details, title) { }

        public AlertDialog(SeverityLevel severity, string descriptionHeader, string description, string resolutionHeader, string resolution, string moreHelpUrl, string title)
            : this(severity, descriptionHeader, description, resolutionHeader, resolution, moreHelpUrl, null, title) { }

        #region Properties
        /// <summary>
        /// The setter only stores the value; the icon and layout follow from it only when
        /// LayoutForm runs during construction.
        /// </summary>
        public SeverityLevel Severity
        {
            get { return (severity); }
            set { severity = value; }
        }

        public string DescriptionHeader
        {
            get { return (this.labelDescriptionHeader.Text); }
            set { this.labelDescriptionHeader.Text = value; }
        }

        public string Description
        {
            get { return (this.labelDescription.Text); }
            set { this.labelDescription.Text = value; }
        }

        public string MoreHelpUrl
        {
            get { return moreHelpUrl; }
            set { moreHelpUrl = value; }
        }

        public string ResolutionHeader
        {
            get { return (this.labelResolutionHeader.Text); }
            set { this.labelResolutionHeader.Text = value; }
        }

        public string Resolution
        {
            get { return (this.labelResolution.Text); }
            set { this.labelResolution.Text = value; }
        }

        /// <summary>
        /// Like Severity, this only stores the node; the tree control and the details button are
        /// set from it in the constructor.
        /// </summary>
        public TreeViewItem Details
        {
            get { return (details); }
            set { details = value; }
        }
        #endregion

        /// <summary>
        /// Starts from a reduced layout, with the third parent child and the details button
        /// collapsed, then reopens parts by severity. For an Error the details button appears only
        /// when a details tree was given, so ShowError without an exception shows no button.
        /// Information and Success collapse the second parent child outright, while Error and
        /// Warning leave that to DisplayResolutionControls. Any other severity also collapses the
        /// first child.
        /// </summary>
        private void LayoutForm()
        {
            DisplayDescriptionControls();
            this.stackPanelParent.Children[2].Visibility = Visibility.Collapsed;
            this.buttonShowHideDetails.Visibility = Visibility.Collapsed;
            switch (severity)
            {
                case SeverityLevel.Error:
                    if (details == null)
                    {
                        this.buttonShowHideDetails.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        buttonShowHideDetails.Visibility = Visibility.Visible;
                    }
                    this.buttonShowHideDetails.Content = StringTable.GetString("ALERT_DIALOG_SHOW_DETAILS_BUTTON");
                    this.pictureBoxIcon.Source = new BitmapImage(new Uri("/SSRMonitor;component/Resources/status-red.png", UriKind.Relative));
                    DisplayResolutionControls();
                    break;
                case SeverityLevel.Warning:
                    this.pictureBoxIcon.Source = new BitmapImage(new Uri("/SSRMonitor;component/Resources/32-status-orange.png", UriKind.Relative));
                    DisplayResolutionControls();
                    break;
                case SeverityLevel.Information:
                    this.pictureBoxIcon.Source = new BitmapImage(new Uri("/SSRMonitor;component/Resources/icon_Information_32.png", UriKind.Relative));
                    this.stackPanelParent.Children[1].Visibility = Visibility.Collapsed;
                    break;
                case SeverityLevel.Success:
                    this.pictureBoxIcon.Source = new BitmapImage(new Uri("/SSRMonitor;component/Resources/32-statusgreen.png", UriKind.Relative));
                    this.stackPanelParent.Children[1].Visibility = Visibility.Collapsed;
                    break;
                default:
                    this.stackPanelParent.Children[0].Visibility = Visibility.Collapsed;
                    this.stackPanelParent.Children[1].Visibility = Visibility.Collapsed;
                    break;
            }
            // The visibility changes above change the needed height; resetting SizeToContent makes
            // the window refit it.
            SizeToContent = SizeToContent.Height;
        }

        /// <summary>
        /// Each row of the resolution panel is collapsed on its own when its value is empty or the
        /// second link has no Uri. When both header and text are empty, the whole second child of
        /// the parent panel goes too, as happens for every Warning built through
        /// DisplayAlertDialog, which passes no resolution.
        /// </summary>
        private void DisplayResolutionControls()
        {
            if (string.IsNullOrEmpty(mResolutionHeader))
            {
                this.stackPanelResolution.Children[0].Visibility = Visibility.Collapsed;
            }
            if (string.IsNullOrEmpty(mResolution))
            {
                this.stackPanelResolution.Children[1].Visibility = Visibility.Collapsed;
            }
            if (this.linkLabelMoreHelp2 == null || this.linkLabelMoreHelp2.NavigateUri == null)
            {
                this.stackPanelResolution.Children[3].Visibility = Visibility.Collapsed;
            }
            if (string.IsNullOrEmpty(mResolutionHeader) && string.IsNullOrEmpty(mResolution))
            {
                this.stackPanelParent.Children[1].Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// The third description child stays visible only when there is no resolution header or
        /// text at all and linkLabelMoreHelp1 received a Uri; otherwise it is collapsed.
        /// </summary>
        private void DisplayDescriptionControls()
        {
            if (string.IsNullOrEmpty(mDescriptionHeader))
            {
                this.stackPanelDescription.Children[0].Visibility = Visibility.Collapsed;
            }
            if ((!string.IsNullOrEmpty(mResolution) || !string.IsNullOrEmpty(mResolutionHeader)) || (this.linkLabelMoreHelp1 == null || this.linkLabelMoreHelp1.NavigateUri == null))
            {
                this.stackPanelDescription.Children[2].Visibility = Visibility.Collapsed;
            }
        }

        public void linkLabelMoreHelp1_Click(object sender, RoutedEventArgs e)
        {
            // Starts the raw URL string as given to the constructor, not the parsed Uri held by
            // the link.
            Process.Start(mMoreHelpUrl);
        }

        /// <summary>
        /// buttonPrint.Command is non-null only while the details panel is expanded, so printing
        /// happens only then; the save and copy handlers follow the same rule.
        /// </summary>
        private void PrintExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            if (buttonPrint.Command != null)
            {
                this.PrintMessage();
            }
        }

        private void SaveExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            if (buttonSave.Command != null)
            {
                this.SaveMessage();
            }
        }

        private void CopyExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            if (buttonCopy.Command != null)
            {
                this.CopyMessage();
            }
        }

        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Toggles the error-stack panel and, in the same step, gives the copy, print and save
        /// buttons their application commands or takes them away, keeping the Executed handlers in
        /// step with what is visible.
        /// </summary>
        private void buttonShowHideDetails_Click(object sender, RoutedEventArgs e)
        {
            if (this.stackPanelErrorStack.Visibility == Visibility.Collapsed)
            {
                this.stackPanelErrorStack.Visibility = Visibility.Visible;
                this.buttonShowHideDetails.Content = StringTable.GetString("ALERT_DIALOG_HIDE_DETAILS_BUTTON");
                this.buttonCopy.Command = ApplicationCommands.Copy;
                this.buttonPrint.Command = ApplicationCommands.Print;
                this.buttonSave.Command = ApplicationCommands.Save;
            }
            else
            {
                this.stackPanelErrorStack.Visibility = Visibility.Collapsed;
                this.buttonShowHideDetails.Content = StringTable.GetString("ALERT_DIALOG_SHOW_DETAILS_BUTTON");
                this.buttonCopy.Command = null;
                this.buttonPrint.Command = null;
                this.buttonSave.Command = null;
            }
            // Refit the height, since the panel being shown or hidden changes how tall the window
            // must be.
            SizeToContent = SizeToContent.Height;
        }

        /// <summary>
        /// Appends this node's header and recurses depth first, so every header must be a
        /// TextBlock, as SetTreeViewItem makes them. Each entry ends with CRLF plus four spaces,
        /// which becomes the indent of the next line. A leaf whose parent's ToString() does not
        /// equal "Details" gets four more. For a root "Details" with child "Message" and leaf "Bad
        /// input" the text is "Details\r\n    Message\r\n        Bad input\r\n    ", so non-leaf
        /// lines are indented by four spaces and leaf lines by eight, however deep they are.
        /// </summary>
        private void DisplayChildNodeText(TreeViewItem treeViewItem)
        {
            messageData = messageData + ((TextBlock)treeViewItem.Header).Text + "\r\n    ";
            foreach (var item in treeViewItem.Items)
            {
                TreeViewItem childItem = (TreeViewItem)item;
                if ((childItem.Items.Count == 0) && (childItem.Parent.ToString() != "Details"))
                {
                    messageData = messageData + "    ";
                }
                DisplayChildNodeText(childItem);
            }
        }

        /// <summary>
        /// Builds the export text in a fixed order: description block, resolution block, then every
        /// root of the tree. A block appears only when both its header and text are non-empty. For
        /// header "Save failed" and text "Disk full" it adds "Save failed\r\n    \r\nDisk
        /// full\r\n\r\n".
        /// </summary>
        private void GetMessageData(TreeView treeView)
        {
            if (this.mDescriptionHeader != null && this.mDescription != null && this.mDescriptionHeader.Length > 0 && this.mDescription.Length > 0)
            {
                messageData = messageData + this.mDescriptionHeader + "\r\n";
                messageData = messageData + "    " + "\r\n";
                messageData = messageData + this.mDescription + "\r\n\r\n";
            }

            if (this.mResolutionHeader != null && this.mResolution != null && this.mResolutionHeader.Length > 0 && this.mResolution.Length > 0)
            {
                messageData = messageData + this.mResolutionHeader + "\r\n";
                messageData = messageData + "    " + "\r\n";
                messageData = messageData + this.mResolution + "\r\n\r\n";
            }

            foreach (var variable in treeView.Items)
            {
                // Every root item is cast to TreeViewItem; anything else in the tree would throw
                // here.
                TreeViewItem root = (TreeViewItem)variable;
                DisplayChildNodeText(root);
            }

            messageData = messageData + "\r\n";
        }

        private void CopyMessage()
        {
            // A new data object is made per copy so no earlier text is carried over.
            obj = new DataObject();
            messageData = null;
            GetMessageData(treeViewErrorStack);

            // With autoConvert set to true, the text can also be read in the other text formats
            // that convert from DataFormats.Text.
            obj.SetData(DataFormats.Text, messageData, true);
            // Passing true keeps the data on the clipboard after the application exits.
            Clipboard.SetDataObject(obj, true);
            // Confirms the copy through a nested modal Information alert built by the static Show
            // overload.
            Show(StringTable.GetString("ALERT_DIALOG_COPY_SUCCESS"), StringTable.GetString("ALERT_DIALOG_COPY_SUCCESS_HDR"));
        }

        private void SaveMessage()
        {
            // The text is built before the file dialog opens, so it reflects the details at the
            // moment Save was pressed.
            messageData = null;
            GetMessageData(treeViewErrorStack);

            Stream myStream;
            Microsoft.Win32.SaveFileDialog saveFileDialog1 = new Microsoft.Win32.SaveFileDialog();

            // The .txt filter is listed first and FilterIndex is 1-based, so that filter is the
            // starting choice; RestoreDirectory puts the working directory back after the dialog
            // closes.
            saveFileDialog1.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
            saveFileDialog1.FilterIndex = 1;
            saveFileDialog1.RestoreDirectory = true;

            if (saveFileDialog1.ShowDialog() == true)
            {
                // OpenFile opens the chosen file for writing, replacing existing content;
                // cancelling the dialog writes nothing.
                if ((myStream = saveFileDialog1.OpenFile()) != null)
                {
                    StreamWriter outputFile = new StreamWriter(myStream);
                    outputFile.AutoFlush = true;
                    outputFile.Write(messageData);
                    // Closing the writer also closes the underlying stream, so the second Close
                    // has nothing left to release.
                    outputFile.Close();
                    myStream.Close();
                }
            }
        }

        /// <summary>
        /// The text is built before the print dialog opens. Printing happens only when the dialog
        /// returns OK, on the printer and pages chosen there; any other result prints nothing.
        /// </summary>
        private void PrintMessage()
        {
            messageData = null;
            GetMessageData(treeViewErrorStack);

            PrintDocument docToPrint = new PrintDocument();

            // The page handler draws from messageData, which is why the text is built just above
            // before any printing starts.
            docToPrint.PrintPage += new PrintPageEventHandler(this.docToPrint_PrintPage);
            myReader = new StringReader(messageData);

            // The dialog writes its choices into the document's PrinterSettings.
            System.Windows.Forms.PrintDialog pnd = new System.Windows.Forms.PrintDialog();
            // AllowSomePages lets the user enter a page range, and UseEXDialog asks for the newer
            // Windows style of print dialog.
            pnd.AllowSomePages = true;
            pnd.Document = docToPrint;
            pnd.UseEXDialog = true;

            if (pnd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                docToPrint.Print();
            }
        }

        /// <summary>
        /// Draws the whole message in one call, wrapped and clipped to the page margin rectangle in
        /// 10-point Verdana; HasMorePages is left false, so the job ends after this page.
        /// </summary>
        protected void docToPrint_PrintPage(Object sender, PrintPageEventArgs ev)
        {
            ev.Graphics.DrawString(messageData, new System.Drawing.Font(new System.Drawing.FontFamily("Verdana"), 10, System.Drawing.FontStyle.Regular), System.Drawing.Brushes.Black, ev.MarginBounds);
        }

        #region Public Static Method
        /// <summary>
        /// These Show overloads block until the Information alert closes and then return OK in
        /// every case, as the alert has only an OK button.
        /// </summary>
        public static MessageBoxResult Show(string description)
        {
            DisplayAlertDialog(null, SeverityLevel.Information, null, null, description, null);
            return (System.Windows.MessageBoxResult.OK);
        }

        public static MessageBoxResult Show(string description, string title)
        {
            DisplayAlertDialog(null, SeverityLevel.Information, title, null, description, null);
            return (System.Windows.MessageBoxResult.OK);
        }

        public static MessageBoxResult Show(Window owner, string description)
        {
            DisplayAlertDialog(owner, SeverityLevel.Information, null, null, description, null);
            return (System.Windows.MessageBoxResult.OK);
        }

        /// <summary>
        /// A button set goes straight to the question dialog with the first button as default, and
        /// its result is returned.
        /// </summary>
        public static PelvetroMessageBoxDialogResult Show(string description, string title, PelvetroMessageBoxButtons button)
        {
            return DisplayQuestionDialog(null, title, null, description, button, MessageBoxDefaultButton.Button1);
        }

        public static MessageBoxResult Show(Window owner, string description, string title)
        {
            DisplayAlertDialog(owner, SeverityLevel.Information, title, null, description, null);
            return (System.Windows.MessageBoxResult.OK);
        }

        /// <summary>
        /// The icon and button set decide between an alert and a question dialog; see
        /// DetermineDialog.
        /// </summary>
        public static PelvetroMessageBoxDialogResult Show(string description, string title, PelvetroMessageBoxButtons buttons, MessageBoxImage icon)
        {
            return DetermineDialog(null, title, null, description, buttons, icon, MessageBoxDefaultButton.Button1);
        }

        public static PelvetroMessageBoxDialogResult Show(Window owner, string description, string title, PelvetroMessageBoxButtons button)
        {
            return DisplayQuestionDialog(owner, title, null, description, button, MessageBoxDefaultButton.Button1);
        }

        public static PelvetroMessageBoxDialogResult Show(
         string messageBoxText,
         string caption,
         System.Windows.MessageBoxButton button,
         System.Windows.MessageBoxImage icon,
         System.Windows.MessageBoxResult defaultResult)
        {
            return PelvetroMessageBoxDialogResult.OK;
        }

        public static PelvetroMessageBoxDialogResult Show(Window owner, string description, string title, PelvetroMessageBoxButtons buttons, MessageBoxImage icon)
        {
            return DetermineDialog(owner, title, null, description, buttons, icon, MessageBoxDefaultButton.Button1);
        }

        public static PelvetroMessageBoxDialogResult Show(
            string messageBoxText,
            string caption,
            System.Windows.MessageBoxButton button,
            System.Windows.MessageBoxImage icon,
            System.Windows.MessageBoxResult defaultResult,
            System.Windows.MessageBoxOptions options)
        {
            return PelvetroMessageBoxDialogResult.OK;
        }

        public static PelvetroMessageBoxDialogResult Show(
            System.Windows.Window owner,
            string messageBoxText,
            string caption,
            System.Windows.MessageBoxButton button,
            System.Windows.MessageBoxImage icon,
            System.Windows.MessageBoxResult defaultResult)
        {
            return PelvetroMessageBoxDialogResult.OK;
        }

        public static PelvetroMessageBoxDialogResult Show(
            Window owner,
            string messageBoxText,
            string caption,
            MessageBoxButton button,
            MessageBoxImage icon,
            MessageBoxResult defaultResult,
            MessageBoxOptions options)
        {
            return PelvetroMessageBoxDialogResult.OK;
        }

        /// <summary>
        /// Every ShowError overload shows an Error alert; only those given an exception get a
        /// details tree and thus the show-details button and its copy, print and save actions.
        /// </summary>
        public static void ShowError(string title, string description)
        {
            DisplayErrorDialog(null, title, null, description, null, null, null, null);
        }

        public static void ShowError(string title, string description, Window owner)
        {
            DisplayErrorDialog(owner, title, null, description, null, null, null, null);
        }

        public static void ShowError(string title, string description, Exception ex)
        {
            DisplayErrorDialog(null, title, null, description, null, null, null, ex);
        }

        public static void ShowError(string title, string description, Exception ex, Window owner)
        {
            DisplayErrorDialog(owner, title, null, description, null, null, null, ex);
        }

        public static void ShowError(string title, string description, Exception ex, string descriptionHeader)
        {
            DisplayErrorDialog(null, title, descriptionHeader, description, null, null, null, ex);
        }

        public static void ShowError(string title, string description, Exception ex, string descriptionHeader, Window owner)
        {
            DisplayErrorDialog(owner, title, descriptionHeader, description, null, null, null, ex);
        }

        public static void ShowError(string title, string description, Exception ex, string descriptionHeader, string moreHelpUrl, string resolutionHeader,
                                     string resolution, Window owner)
        {
            DisplayErrorDialog(owner, title, descriptionHeader, description, moreHelpUrl, resolutionHeader, resolution, ex);
        }

        /// <summary>
        /// The warning, info and success helpers pass no resolution, so the resolution section
        /// always collapses for them; a help URL is forwarded only by the five-argument forms.
        /// </summary>
        public static void ShowWarning(string title, string description)
        {
            DisplayAlertDialog(null, SeverityLevel.Warning, title, null, description, null);
        }

        public static void ShowWarning(string title, string description, Window owner)
        {
            DisplayAlertDialog(owner, SeverityLevel.Warning, title, null, description, null);
        }

        public static void ShowWarning(string title, string description, string descriptionHeader)
        {
            DisplayAlertDialog(null, SeverityLevel.Warning, title, descriptionHeader, description, null);
        }

        public static void ShowWarning(string title, string description, string descriptionHeader, Window owner)
        {
            DisplayAlertDialog(owner, SeverityLevel.Warning, title, descriptionHeader, description, null);
        }

        public static void ShowWarning(string title, string description, string descriptionHeader, string moreHelpUrl, Window owner)
        {
            DisplayAlertDialog(owner, SeverityLevel.Warning, title, descriptionHeader, description, moreHelpUrl);
        }

        public static void ShowInfo(string title, string description)
        {
            DisplayAlertDialog(null, SeverityLevel.Information, title, null, description, null);
        }

        public static void ShowInfo(string title, string description, Window owner)
        {
            DisplayAlertDialog(owner, SeverityLevel.Information, title, null, description, null);
        }

        public static void ShowInfo(string title, string description, string descriptionHeader)
        {
            DisplayAlertDialog(null, SeverityLevel.Information, title, descriptionHeader, description, null);
        }

        public static void ShowInfo(string title, string description, string descriptionHeader, Window owner)
        {
            DisplayAlertDialog(owner, SeverityLevel.Information, title, descriptionHeader, description, null);
        }

        public static void ShowInfo(string title, string description, string descriptionHeader, string moreHelpUrl, Window owner)
        {
            DisplayAlertDialog(owner, SeverityLevel.Information, title, descriptionHeader, description, moreHelpUrl);
        }

        public static void ShowSuccess(string title, string description)
        {
            DisplayAlertDialog(null, SeverityLevel.Success, title, null, description, null);
        }

        public static void ShowSuccess(string title, string description, Window owner)
        {
            DisplayAlertDialog(owner, SeverityLevel.Success, title, null, description, null);
        }

        public static void ShowSuccess(string title, string description, string descriptionHeader)
        {
            DisplayAlertDialog(null, SeverityLevel.Success, title, descriptionHeader, description, null);
        }

        public static void ShowSuccess(string title, string description, string descriptionHeader, Window owner)
        {
            DisplayAlertDialog(owner, SeverityLevel.Success, title, descriptionHeader, description, null);
        }

        public static void ShowSuccess(string title, string description, string descriptionHeader, string moreHelpUrl, Window owner)
        {
            DisplayAlertDialog(owner, SeverityLevel.Success, title, descriptionHeader, description, moreHelpUrl);
        }

        /// <summary>
        /// Builds an alert with no resolution and no details, keeps it out of the taskbar, centres
        /// it on the owner when one is given, and blocks in ShowDialog until it is closed.
        /// </summary>
        private static void DisplayAlertDialog(Window owner, SeverityLevel severityLevel, string title, string descriptionHeader, string description, string moreHelpUrl)
        {
            AlertDialog dlg = new AlertDialog(severityLevel, descriptionHeader, description, null, null, moreHelpUrl, null, title);
            dlg.ShowInTaskbar = false;
            dlg.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            if (owner != null)
            {
                dlg.Owner = owner;
            }
            dlg.ShowDialog();
        }

        // Determine which dialog to display
        private static PelvetroMessageBoxDialogResult DetermineDialog(Window owner, string title, string descriptionHeader, string description,
        PelvetroMessageBoxButtons buttons, MessageBoxImage icon, MessageBoxDefaultButton defaultButton)
        {
            // Any button set other than OK needs a real answer, so the question dialog is used
            // whatever the icon is.
            if (buttons != PelvetroMessageBoxButtons.OK)
            {
                return DisplayQuestionDialog(owner, title, descriptionHeader, description, buttons, defaultButton);
            }

            // In WPF, MessageBoxImage.Warning shares its value with Exclamation, Error and Stop
            // with Hand, and Information with Asterisk, so those aliases fall into the matching
            // cases here.
            switch (icon)
            {
                case MessageBoxImage.Exclamation:
                    DisplayAlertDialog(owner, SeverityLevel.Warning, title, descriptionHeader, description, null);
                    break;

                case MessageBoxImage.Hand:
                    // No exception is passed, so this Error alert has no details tree and no
                    // show-details button.
                    DisplayAlertDialog(owner, SeverityLevel.Error, title, descriptionHeader, description, null);
                    break;

                case MessageBoxImage.None:
                case MessageBoxImage.Asterisk:
                    DisplayAlertDialog(owner, SeverityLevel.Information, title, descriptionHeader, description, null);
                    break;

                // A question icon with only an OK button still goes to the question dialog, and
                // its own result is returned instead of OK.
                case MessageBoxImage.Question:
                    return
                        DisplayQuestionDialog(owner, title, descriptionHeader, description, buttons, defaultButton);

                default:
                    DisplayAlertDialog(owner, SeverityLevel.Information, title, descriptionHeader, description, null);
                    break;
            }
            // Every alert path ends here and reports OK, since the alert offers no other choice.
            return PelvetroMessageBoxDialogResult.OK;
        }

        // Displays the Question Dialog
        private static PelvetroMessageBoxDialogResult DisplayQuestionDialog(Window owner, string title, string questionHeader, string questionText,
                                                                              PelvetroMessageBoxButtons buttons, MessageBoxDefaultButton defaultButton)
        {
            // The question window is modal; DlgResult is read after ShowDialog returns, so it
            // holds the user's final choice.
            SymMessageBox dlg = new SymMessageBox(title, questionHeader, questionText, buttons, defaultButton);
            dlg.ShowInTaskbar = false;
            dlg.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            if (owner != null)
            {
                dlg.Owner = owner;
            }
            dlg.ShowDialog();

            return dlg.DlgResult;
        }
        /// <summary>
        /// Turns the exception, when there is one, into a details tree with stack trace, then shows
        /// a modal Error alert carrying it together with the resolution texts and help URL.
        /// </summary>
        private static void DisplayErrorDialog(Window owner, string title, string descriptionHeader, string description, string moreHelpUrl, string resolutionHeader,
                                               string resolution, Exception ex)
        {
            TreeViewItem treeViewItemDetails = null;

            if (ex != null)
            {
                treeViewItemDetails = PopulateTreeView(ex, true);
            }

            AlertDialog dlg = new AlertDialog(SeverityLevel.Error, descriptionHeader, description, resolutionHeader, resolution, moreHelpUrl, treeViewItemDetails, title);
            dlg.ShowInTaskbar = false;
            dlg.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            if (owner != null)
            {
                dlg.Owner = owner;
            }
            dlg.ShowDialog();
        }

        /// <summary>
        /// Builds a root node labelled from the string table with one child per exception property
        /// that is present, in this order: data, help link, inner exception message, message,
        /// source, stack trace (only when doStackTrace is true), target-site name. Each child gets
        /// one leaf per line of its text; for the inner exception only its Message is shown.
        /// StackTrace and TargetSite are null for an exception that was never thrown, so those
        /// nodes are then left out.
        /// </summary>
        private static TreeViewItem PopulateTreeView(Exception ex, bool doStackTrace)
        {
            TreeViewItem treeViewItem1;
            TreeViewItem treeViewItem = SetTreeViewItem(StringTable.GetString("ERRORBOX_TREEVIEW_DETAILS"));
            treeViewItem.IsExpanded = true;
            int itemIndex = 0;

            if (ex.Data != null)
            {
                // Items.Add returns the index of the new node, which is used at once to fetch it
                // back and fill its lines.
                itemIndex = treeViewItem.Items.Add(SetTreeViewItem(StringTable.GetString("ERR_DLG_TREE_DATA")));
                ParseExceptionAndAddNodes((TreeViewItem)treeViewItem.Items[itemIndex], ex.Data.ToString());
            }

            if (ex.HelpLink != null)
            {
                itemIndex = treeViewItem.Items.Add(SetTreeViewItem(StringTable.GetString("ERR_DLG_TREE_HELPLINK")));
                ParseExceptionAndAddNodes((TreeViewItem)treeViewItem.Items[itemIndex], ex.HelpLink);
            }

            if (ex.InnerException != null)
            {
                itemIndex = treeViewItem.Items.Add(SetTreeViewItem(StringTable.GetString("ERR_DLG_TREE_INNEREXCEPTION")));
                ParseExceptionAndAddNodes((TreeViewItem)treeViewItem.Items[itemIndex], ex.InnerException.Message);
            }

            if (ex.Message != null)
            {
                itemIndex = treeViewItem.Items.Add(SetTreeViewItem(StringTable.GetString("ERR_DLG_TREE_MESSAGE")));
                ParseExceptionAndAddNodes((TreeViewItem)treeViewItem.Items[itemIndex], ex.Message);
            }

            if (ex.Source != null)
            {
                itemIndex = treeViewItem.Items.Add(SetTreeViewItem(StringTable.GetString("ERR_DLG_TREE_SOURCE")));
                ParseExceptionAndAddNodes((TreeViewItem)treeViewItem.Items[itemIndex], ex.Source);
            }

            if (doStackTrace && ex.StackTrace != null)
            {
                itemIndex = treeViewItem.Items.Add(SetTreeViewItem(StringTable.GetString("ERR_DLG_TREE_STACKTRACE")));
                ParseExceptionAndAddNodes((TreeViewItem)treeViewItem.Items[itemIndex], ex.StackTrace);
            }

            if (ex.TargetSite != null && ex.TargetSite.Name != null)
            {
                itemIndex = treeViewItem.Items.Add(SetTreeViewItem(StringTable.GetString("ERR_DLG_TREE_TARGETSITE")));
                ParseExceptionAndAddNodes((TreeViewItem)treeViewItem.Items[itemIndex], ex.TargetSite.Name);
            }

            treeViewItem1 = treeViewItem;
            return treeViewItem1;
        }

        /// <summary>
        /// Every tree node is made here with a TextBlock header and expanded, which
        /// DisplayChildNodeText depends on when it casts Header to TextBlock.
        /// </summary>
        private static TreeViewItem SetTreeViewItem(string displayText)
        {
            TreeViewItem tvi = new TreeViewItem();
            TextBlock textBlock = new TextBlock();
            textBlock.Text = displayText;
            tvi.Header = textBlock;
            tvi.IsExpanded = true;
            return tvi;
        }

        private static void ParseExceptionAndAddNodes(TreeViewItem treeViewItem, string exception)
        {
            // Splits only on CRLF and keeps empty entries, so "a\r\nb\r\n" gives the three leaves
            // "a", "b" and an empty one, while text separated by bare "\n" stays in one leaf.
            string[] LineByLine = exception.Split(new string[] { "\r\n" }, StringSplitOptions.None);

            foreach (string str in LineByLine)
            {
                treeViewItem.Items.Add(SetTreeViewItem(str));
            }
        }
        #endregion
    }
}
