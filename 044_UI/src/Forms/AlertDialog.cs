/*
 * Shows a modal alert with a severity icon, a description, an optional resolution section, an
 * optional "more help" link and an optional expandable tree of details that can be printed, saved
 * or copied. The static Show, ShowError, ShowWarning, ShowInfo, ShowSuccess and ShowQuestion
 * helpers build either this dialog or a QuestionDialog and show it modally. The constructor stores
 * the caller's strings in the m-prefixed fields, then LayoutForm copies them into the labels,
 * hides empty parts, places the help link and sizes the form from its panel heights. Exceptions
 * become detail trees through populateTreeView and AddNodesToParent. Copy, save and print each
 * rebuild the shared messageData text through GetMessageData, which only appends, so each one
 * clears it first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;

namespace UI.Forms
{
    /// <summary>
    /// Hosts its controls in BaseDialog's ContentArea and BaseButtonBar, and the height
    /// calculations below treat everything outside ContentArea as fixed overhead.
    /// </summary>
    public class AlertDialog : BaseDialog
    {
        /// <summary>
        /// LayoutForm maps each value to an icon, and any value outside these four hides the icon.
        /// </summary>
        public enum SeverityLevel { Error, Warning, Information, Success }

        /// <summary>
        /// Read only by LayoutForm, which runs once from the constructor, so setting Severity
        /// afterwards does not change the icon shown.
        /// </summary>
        SeverityLevel severity;
        /// <summary>
        /// LayoutForm attaches this URL as the link data of whichever help link it shows, and the
        /// click handler opens it from there.
        /// </summary>
        string moreHelpUrl;
        /// <summary>
        /// Root node of the details tree; it is added to the tree view, and the Details button
        /// shown, only when it has at least one child node.
        /// </summary>
        TreeNode details;

        /// <summary>
        /// Form height minus ContentArea height, measured in LayoutForm; each height formula adds
        /// the heights of the visible content panels to this value.
        /// </summary>
        int nonContentAreaHeight;
        int nonContentAreaWidth;

        /// <summary>
        /// Height the user last resized to while details were shown; zero means the details have
        /// not been resized yet, so DETAILS_DEFAULT_HEIGHT is used instead.
        /// </summary>
        int showDetailsHeight;
        /// <summary>
        /// Pixels added below the resolution section the first time the details panel is opened.
        /// </summary>
        const int DETAILS_DEFAULT_HEIGHT = 200;

        /// <summary>
        /// Constructor arguments are held here until LayoutForm pushes them into the labels;
        /// GetMessageData reads these fields, not the labels, when it builds the text for copy,
        /// save and print.
        /// </summary>
        string mDescriptionHeader;
        string mDescription;
        string mMoreHelpUrl;
        string mResolutionHeader;
        string mResolution;
        string mTitle;

        /// <summary>
        /// Plain text built by GetMessageData and drawn by docToPrint_PrintPage; it grows with +=,
        /// so each user first sets it to null.
        /// </summary>
        string messageData;
        /// <summary>
        /// A new DataObject is created for each copy.
        /// </summary>
        IDataObject clipboardData;
        StringReader myReader;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Builds the controls. The listed labels receive caller-supplied text and the two buttons
        /// get their text in LocalizeDynamicText, so they are excluded from localization.
        /// </summary>
        public AlertDialog()
        {
            InitializeComponent();
            ExcludeControlFromLocalization(labelDescription);
            ExcludeControlFromLocalization(labelDescriptionHeader);
            ExcludeControlFromLocalization(linkLabelMoreHelp2);
            ExcludeControlFromLocalization(labelResolution);
            ExcludeControlFromLocalization(labelResolutionHeader);
            ExcludeControlFromLocalization(buttonOK);
            ExcludeControlFromLocalization(buttonDetails);
        }

        /// <summary>
        /// Passes a null title, which LocalizeDynamicText replaces with Application.ProductName.
        /// </summary>
        public AlertDialog(SeverityLevel severity, string descriptionHeader, string description, string moreHelpUrl, string resolutionHeader, string resolution, TreeNode details)
            : this(severity, null, descriptionHeader, description, moreHelpUrl, resolutionHeader, resolution, details)
        {
        }

        /// <summary>
        /// this() builds the controls first, so the labels exist before LayoutForm fills them.
        /// Details must be set before LayoutForm runs, because LayoutForm decides whether the tree
        /// and Details button appear.
        /// </summary>
        public AlertDialog(SeverityLevel severity, string title, string descriptionHeader, string description, string moreHelpUrl, string resolutionHeader, string resolution, TreeNode details)
            : this()
        {
            this.SuspendLayout();

            this.Severity = severity;
            mTitle = title;
            mDescriptionHeader = descriptionHeader;
            mDescription = description;
            mMoreHelpUrl = moreHelpUrl;
            mResolutionHeader = resolutionHeader;
            mResolution = resolution;
            this.Details = details;

            // Gives the OK button the default-button look; InitializeComponent also makes it both
            // AcceptButton and CancelButton.
            buttonOK.NotifyDefault(true);

            this.ResumeLayout(false);

            LayoutForm();
        }

        /// <summary>
        /// Sets the title, using the product name when no title was given, and the button texts. It
        /// then lines up OK, plus Details only under the same "details has children" rule that
        /// LayoutForm uses for the button's visibility.
        /// </summary>
        protected override void LocalizeDynamicText()
        {
            base.LocalizeDynamicText();
            this.BringToFront();

            if (mTitle == null)
            {
                this.Text = System.Windows.Forms.Application.ProductName;
            }
            else
            {
                this.Text = mTitle;
            }
            buttonOK.Text = Resources.StringTable.GetString("BUTTON_OK");
            buttonDetails.Text = Resources.StringTable.GetString("ALERT_DIALOG_HIDE_DETAILS_BUTTON");
            buttonDetails.Text = Resources.StringTable.GetString("ALERT_DIALOG_SHOW_DETAILS_BUTTON");

            UI.Controls.ButtonAligner aligner = new UI.Controls.ButtonAligner();
            aligner.AddControl(buttonOK);
            // Must match the condition in LayoutForm; otherwise the aligner would reserve space
            // for a hidden Details button or leave a visible one out.
            if ((details != null) && (details.Nodes.Count > 0))
            {
                aligner.AddControl(buttonDetails);
            }
            aligner.Layout();
        }

        public SeverityLevel Severity
        {
            get
            {
                return this.severity;
            }

            set
            {
                this.severity = value;
            }
        }

        /// <summary>
        /// Reads and writes the label directly. LayoutForm's visibility tests read this label text,
        /// so a value set after construction does not show a hidden label again.
        /// </summary>
        public string DescriptionHeader
        {
            get
            {
                return labelDescriptionHeader.Text;
            }

            set
            {
                labelDescriptionHeader.Text = value;
            }
        }

        public string Description
        {
            get
            {
                return labelDescription.Text;
            }

            set
            {
                labelDescription.Text = value;
            }
        }

        /// <summary>
        /// Only stores the URL; the link itself is attached in LayoutForm.
        /// </summary>
        public string MoreHelpUrl
        {
            get
            {
                return moreHelpUrl;
            }

            set
            {
                moreHelpUrl = value;
            }
        }

        public string ResolutionHeader
        {
            get
            {
                return labelResolutionHeader.Text;
            }

            set
            {
                labelResolutionHeader.Text = value;
            }
        }

        public string Resolution
        {
            get
            {
                return labelResolution.Text;
            }

            set
            {
                labelResolution.Text = value;
            }
        }

        /// <summary>
        /// Only stores the node; the tree view is filled once, in LayoutForm.
        /// </summary>
        public TreeNode Details
        {
            get
            {
                return this.details;
            }

            set
            {
                this.details = value;
            }
        }

        /// <summary>
        /// Clears MinimumSize first so the form can shrink when the details are hidden. After
        /// setting the height, it pins MinimumSize to the new size. With the designer heights (top
        /// 85, separator 2, resolution 77), the first open gives nonContentAreaHeight + 364 and
        /// hiding gives nonContentAreaHeight + 164.
        /// </summary>
        private void buttonDetails_Click(object sender, EventArgs e)
        {
            this.MinimumSize = new Size(0, 0);
            panelTreeViewParent.Visible = !panelTreeViewParent.Visible;
            if (panelTreeViewParent.Visible)
            {
                buttonDetails.Text = Resources.StringTable.GetString("ALERT_DIALOG_HIDE_DETAILS_BUTTON");
                // First opening: no remembered height yet, so the default details height is
                // stacked under the resolution section.
                if (showDetailsHeight == 0)
                {
                    this.Height = nonContentAreaHeight + tableLayoutPanelTop.Height + panelParentSeparator.Height + tableLayoutPanelResolution.Height + DETAILS_DEFAULT_HEIGHT;
                }
                else
                {
                    this.Height = showDetailsHeight;
                }
            }
            else
            {
                buttonDetails.Text = Resources.StringTable.GetString("ALERT_DIALOG_SHOW_DETAILS_BUTTON");
                this.Height = nonContentAreaHeight + tableLayoutPanelTop.Height + panelParentSeparator.Height + tableLayoutPanelResolution.Height;
            }
            // Lets the user enlarge the form but not shrink it below the height just chosen; the
            // width is pinned at its current value as a minimum too.
            this.MinimumSize = new Size(this.Width, this.Height);
        }

        /// <summary>
        /// Remembers the height only while the details are visible, so reopening them restores the
        /// user's size. A resize with the details hidden is not remembered.
        /// </summary>
        private void AlertDialog_ResizeEnd(object sender, EventArgs e)
        {
            if (panelTreeViewParent.Visible)
            {
                showDetailsHeight = this.Height;
            }
        }

        /// <summary>
        /// LinkData is the URL that LayoutForm attached. Process.Start hands it to the shell's
        /// default handler, and any exception is swallowed, so a failed open shows nothing.
        /// </summary>
        private void linkLabelMoreHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string mHelpUrl = e.Link.LinkData.ToString();
            try
            {
                System.Diagnostics.Process.Start(mHelpUrl);
            }
            catch
            {
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            this.PrintMessage();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            this.SaveMessage();
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            this.CopyMessage();
        }

        /// <summary>
        /// Also wired to the form's own KeyDown in InitializeComponent. KeyData must equal the
        /// exact key-plus-Control value, so Ctrl+Shift+C, for example, does nothing.
        /// </summary>
        private void treeViewDetails_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyData == (System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control))
            {
                this.CopyMessage();
            }
            else if (e.KeyData == (System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control))
            {
                this.SaveMessage();
            }
            else if (e.KeyData == (System.Windows.Forms.Keys.P | System.Windows.Forms.Keys.Control))
            {
                this.PrintMessage();
            }
        }

        /// <summary>
        /// Draws the whole of messageData into the margin rectangle, where DrawString wraps the
        /// lines. HasMorePages stays false, so printing stops after this page and text below the
        /// rectangle is clipped.
        /// </summary>
        protected void docToPrint_PrintPage(object sender, PrintPageEventArgs ev)
        {
            ev.Graphics.DrawString(messageData, new Font("Arial", 10), Brushes.Black, ev.MarginBounds);
        }

        /// <summary>
        /// Order matters: texts go into the labels first, because the visibility tests and the
        /// AutoSize panel heights used in the height formulas depend on that text.
        /// </summary>
        private void LayoutForm()
        {
            this.SuspendLayout();
            // Clears the designer minimum of 240x123 so the height assigned below can be smaller
            // than the current minimum.
            this.MinimumSize = new Size(0, 0);

            DescriptionHeader = mDescriptionHeader;
            Description = mDescription;
            MoreHelpUrl = mMoreHelpUrl;
            ResolutionHeader = mResolutionHeader;
            Resolution = mResolution;

            labelDescriptionHeader.Font = Themes.Enterprise.AlertDialog.HeaderFont;
            labelDescription.Font = Themes.Enterprise.AlertDialog.TextFont;
            labelResolutionHeader.Font = Themes.Enterprise.AlertDialog.HeaderFont;
            labelResolution.Font = Themes.Enterprise.AlertDialog.TextFont;
            linkLabelMoreHelp1.Font = Themes.Enterprise.AlertDialog.TextFont;
            linkLabelMoreHelp2.Font = Themes.Enterprise.AlertDialog.TextFont;
            treeViewDetails.Font = Themes.Enterprise.AlertDialog.TextFont;
            btnCopy.Text = Resources.StringTable.GetString("ALERT_DIALOG_COPY_BTN_TEXT");
            btnCopy.ToolTipText = Resources.StringTable.GetString("ALERT_DIALOG_COPY_TOOLTIP_TEXT");
            btnPrint.Text = Resources.StringTable.GetString("ALERT_DIALOG_PRINT_BTN_TEXT");
            btnPrint.ToolTipText = Resources.StringTable.GetString("ALERT_DIALOG_PRINT_TOOLTIP_TEXT");
            btnSave.Text = Resources.StringTable.GetString("ALERT_DIALOG_SAVE_BTN_TEXT");
            btnSave.ToolTipText = Resources.StringTable.GetString("ALERT_DIALOG_SAVE_TOOLTIP_TEXT");

            // Measured after the form size has been set, so it is the border, title and button bar
            // overhead that the height formulas add to.
            nonContentAreaHeight = this.Size.Height - this.ContentArea.Height;
            nonContentAreaWidth = this.Size.Width - this.ContentArea.Width;

            // Set severity picture
            pictureBoxIcon.Visible = true;
            // Icons come from the project resources; the default branch covers values cast from
            // outside the enum.
            switch (severity)
            {
                case SeverityLevel.Error:
                    pictureBoxIcon.Image = Properties.Resources.status_bad_32;
                    break;

                case SeverityLevel.Warning:
                    pictureBoxIcon.Image = Properties.Resources.status_problem_32;
                    break;

                case SeverityLevel.Information:
                    pictureBoxIcon.Image = Properties.Resources.icon_Information_32;
                    break;

                case SeverityLevel.Success:
                    pictureBoxIcon.Image = Properties.Resources.status_good_32;
                    break;

                default:
                    pictureBoxIcon.Visible = false;
                    break;
            }

            // Description header
            if ((labelDescriptionHeader.Text != null) &&
                (labelDescriptionHeader.Text.Length > 0))
            {
                // Null or empty text hides the label, and the AutoSize description table then
                // shrinks to the rows that remain.
                labelDescriptionHeader.Visible = true;
            }
            else
            {
                labelDescriptionHeader.Visible = false;
            }

            // Description
            if ((labelDescription.Text != null) &&
                (labelDescription.Text.Length > 0))
            {
                labelDescription.Visible = true;
            }
            else
            {
                labelDescription.Visible = false;
            }

            // The separator line stays hidden unless the resolution header or the resolution text
            // makes it visible below.
            panelParentSeparator.Visible = false;

            // Resolution header
            if ((labelResolutionHeader.Text != null) &&
                (labelResolutionHeader.Text.Length > 0))
            {
                labelResolutionHeader.Visible = true;
                panelParentSeparator.Visible = true;
            }
            else
            {
                labelResolutionHeader.Visible = false;
            }

            // Resolution
            if ((labelResolution.Text != null) &&
                (labelResolution.Text.Length > 0))
            {
                labelResolution.Visible = true;
                panelParentSeparator.Visible = true;
            }
            else
            {
                labelResolution.Visible = false;
            }

            // Both links start hidden; at most one is shown, so the URL never appears twice.
            linkLabelMoreHelp1.Visible = false;
            linkLabelMoreHelp2.Visible = false;

            // More help 
            if ((moreHelpUrl != null) &&
                (moreHelpUrl.Length > 0))
            {
                // The link goes under the resolution when that section has any text, otherwise
                // under the description when that has any text. When both are empty, no link is
                // shown even if a URL exists. Links.Add(0, Length, url) makes the whole label text
                // one link whose LinkData is the URL.
                if (((ResolutionHeader != null) && (ResolutionHeader.Length > 0)) ||
                     ((Resolution != null) && (Resolution.Length > 0)))
                {
                    this.linkLabelMoreHelp2.Links.Add(0, this.linkLabelMoreHelp2.Text.Length, moreHelpUrl);
                    this.linkLabelMoreHelp2.Visible = true;
                }
                else if (((DescriptionHeader != null) && (DescriptionHeader.Length > 0)) ||
                      ((Description != null) && (Description.Length > 0)))
                {
                    this.linkLabelMoreHelp1.Links.Add(0, this.linkLabelMoreHelp1.Text.Length, moreHelpUrl);
                    this.linkLabelMoreHelp1.Visible = true;
                }
            }

            // Details
            if ((details != null) && (details.Nodes.Count > 0))
            {
                // Overwrites the caller's root node text with the localized title for the tree.
                details.Text = Resources.StringTable.GetString("ALERT_DIALOG_DETAILS");
                this.treeViewDetails.Nodes.Add(details);
                this.treeViewDetails.ExpandAll();
                // Scrolls the expanded tree so the root node is in view.
                if (!details.IsVisible)
                {
                    details.EnsureVisible();
                }
                buttonDetails.Visible = true;
            }
            else
            {
                // Without details, OK takes the Details button's place at the right. With the
                // designer values, Details ends at 359 + 75 = 434, so OK moves to x 434 - 75 =
                // 359.
                buttonDetails.Visible = false;
                Point point = new Point(buttonDetails.Right - buttonOK.Width, buttonOK.Location.Y);
                buttonOK.Location = point;
            }
            // The details panel always starts collapsed; buttonDetails_Click opens it.
            panelTreeViewParent.Visible = false;

            if (((labelResolutionHeader.Text != null) &&
                (labelResolutionHeader.Text.Length > 0)) ||
                ((labelResolution.Text != null) &&
                (labelResolution.Text.Length > 0)))
            {
                // With a resolution, the form fits the top section, the separator and the
                // resolution table. Using the designer heights that is nonContentAreaHeight + 85 +
                // 2 + 77; without one it is nonContentAreaHeight + 85.
                this.Height = nonContentAreaHeight + tableLayoutPanelTop.Height + panelParentSeparator.Height + tableLayoutPanelResolution.Height;
            }
            else
            {
                this.Height = nonContentAreaHeight + tableLayoutPanelTop.Height;
            }

            // Fixes the computed size as the minimum, so the user cannot shrink the form and cut
            // off text.
            this.MinimumSize = new Size(this.Width, this.Height);

            // Focuses OK so Enter and Space close the dialog right away.
            buttonOK.Select();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Walks depth-first. Each node adds its text, then CRLF and four spaces, which become the
        /// indent of the next line; a leaf whose parent's text is not "Details" adds four more. For
        /// example, root R with child Message holding leaf boom gives "R\r\n    Message\r\n
        /// boom\r\n    ".
        /// </summary>
        private void DisplayChildNodeText(TreeNode treeNode)
        {
            messageData += treeNode.Text + "\r\n    ";
            foreach (TreeNode treeChildNode in treeNode.Nodes)
            {
                if ((treeChildNode.Nodes.Count == 0) && (treeChildNode.Parent.Text != "Details"))
                {
                    messageData += "    ";
                }
                DisplayChildNodeText(treeChildNode);
            }
        }

        /// <summary>
        /// A header/text pair is written only when both the header and the text are non-empty, so a
        /// description without a header is left out. Every root node of the tree view follows. The
        /// method only appends, so the caller must clear messageData first.
        /// </summary>
        private void GetMessageData(TreeView treeView)
        {
            if ((mDescriptionHeader != null) && (mDescription != null) && (mDescriptionHeader.Length > 0) && (mDescription.Length > 0))
            {
                messageData += mDescriptionHeader + "\r\n";
                messageData += "    \r\n";
                messageData += mDescription + "\r\n\r\n";
            }
            if ((mResolutionHeader != null) && (mResolution != null) && (mResolutionHeader.Length > 0) && (mResolution.Length > 0))
            {
                messageData += mResolutionHeader + "\r\n";
                messageData += "    \r\n";
                messageData += mResolution + "\r\n\r\n";
            }
            foreach (TreeNode treeNode in treeView.Nodes)
            {
                DisplayChildNodeText(treeNode);
            }
            messageData += "\r\n";
        }

        /// <summary>
        /// Passing true to SetData lets the text be converted to other text formats. Passing true
        /// to SetDataObject keeps it on the clipboard after the application exits. The confirmation
        /// uses the static Show, which opens a separate Information alert.
        /// </summary>
        private void CopyMessage()
        {
            this.clipboardData = new System.Windows.Forms.DataObject();
            messageData = null;
            this.GetMessageData(treeViewDetails);
            clipboardData.SetData(DataFormats.Text, true, messageData);
            System.Windows.Forms.Clipboard.SetDataObject(clipboardData, true);
            
            // Display user notification
            Show(Resources.StringTable.GetString("ALERT_DIALOG_COPY_SUCCESS"), 
                 Resources.StringTable.GetString("ALERT_DIALOG_COPY_SUCCESS_HDR"));
        }

        /// <summary>
        /// The text is rebuilt before the file dialog opens, so it is built even when the user
        /// cancels. FilterIndex is 1-based, so 1 preselects the txt filter. AutoUpgradeEnabled set
        /// to false asks for the older dialog style.
        /// </summary>
        private void SaveMessage()
        {
            messageData = null;
            this.GetMessageData(treeViewDetails);

            System.IO.Stream fileStream;
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.AutoUpgradeEnabled = false;
            saveFileDialog.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
            saveFileDialog.FilterIndex = 1;
            saveFileDialog.RestoreDirectory = true;

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                if ((fileStream = saveFileDialog.OpenFile()) != null)
                {
                    // StreamWriter writes in its default UTF-8 encoding; closing the writer also
                    // closes the underlying stream.
                    StreamWriter sw = new StreamWriter(fileStream);
                    sw.AutoFlush = true;
                    sw.Write(messageData);
                    sw.Close();
                    fileStream.Close();
                }
            }
        }

        /// <summary>
        /// Builds the text, then the print job. Print runs only if the user confirms the dialog,
        /// and the PrintPage handler draws the text. UseEXDialog requests the newer Windows print
        /// dialog.
        /// </summary>
        private void PrintMessage()
        {
            messageData = null;
            this.GetMessageData(treeViewDetails);

            PrintDocument docToPrint = new PrintDocument();
            docToPrint.PrintPage += new PrintPageEventHandler(this.docToPrint_PrintPage);
            this.myReader = new StringReader(messageData);
            PrintDialog printDlg = new PrintDialog();
            printDlg.AllowSomePages = true;
            printDlg.ShowHelp = true;
            printDlg.Document = docToPrint;
            printDlg.UseEXDialog = true;

            if (printDlg.ShowDialog() == DialogResult.OK)
            {
                docToPrint.Print();
            }
        }

        #region Show functions

        /// <summary>
        /// The Show overloads follow the MessageBox.Show parameter orders. Overloads without a
        /// buttons argument always show an Information alert and return OK however the dialog was
        /// closed.
        /// </summary>
        public static DialogResult Show(string description)
        {
            DisplayAlertDialog(null, SeverityLevel.Information, null, null, description, null);
            return DialogResult.OK;
        }

        public static DialogResult Show(IWin32Window owner, string description)
        {
            DisplayAlertDialog(owner, SeverityLevel.Information, null, null, description, null);
            return DialogResult.OK;
        }

        public static DialogResult Show(string description, string title)
        {
            DisplayAlertDialog(null, SeverityLevel.Information, title, null, description, null);
            return DialogResult.OK;
        }

        public static DialogResult Show(IWin32Window owner, string description, string title)
        {
            DisplayAlertDialog(owner, SeverityLevel.Information, title, null, description, null);
            return DialogResult.OK;
        }

        /// <summary>
        /// Passing buttons always routes to QuestionDialog, even for MessageBoxButtons.OK, and
        /// returns whatever it returns.
        /// </summary>
        public static DialogResult Show(string description, string title, MessageBoxButtons buttons)
        {
            return DisplayQuestionDialog(null, title, null, description, buttons, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(IWin32Window owner, string description, string title, MessageBoxButtons buttons)
        {
            return DisplayQuestionDialog(owner, title, null, description, buttons, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// With an icon, DetermineDialog chooses between an alert and a question.
        /// </summary>
        public static DialogResult Show(string description, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return DetermineDialog(null, title, null, description, buttons, icon, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(IWin32Window owner, string description, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return DetermineDialog(owner, title, null, description, buttons, icon, MessageBoxDefaultButton.Button1);
        }

        /// <summary>A question owned by a form, under the form's title.</summary>
        public static DialogResult Show(IWin32Window owner, string description, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // Uses the owner's caption as the title only when the owner is a Form; any other
            // window gives a null title.
            return DetermineDialog(owner, owner is Form ? ((Form)owner).Text : null, null, description, buttons, icon, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(string description, string title, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return DetermineDialog(null, title, null, description, buttons, icon, defaultButton);
        }

        public static DialogResult Show(IWin32Window owner, string description, string title, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return DetermineDialog(owner, title, null, description, buttons, icon, defaultButton);
        }

        /// <summary>
        /// Error alerts are the only ones with a resolution section or a details tree. A given
        /// exception becomes the tree, and without one there is no Details button.
        /// </summary>
        public static void ShowError(string title, string description)
        {
            DisplayErrorDialog(null, title, null, description, null, null, null, null);
        }

        public static void ShowError(string title, string description, IWin32Window owner)
        {
            DisplayErrorDialog(owner, title, null, description, null, null, null, null);
        }

        public static void ShowError(string title, string description, Exception ex)
        {
            DisplayErrorDialog(null, title, null, description, null, null, null, ex);
        }

        public static void ShowError(string title, string description, Exception ex, IWin32Window owner)
        {
            DisplayErrorDialog(owner, title, null, description, null, null, null, ex);
        }

        public static void ShowError(string title, string description, Exception ex, string descriptionHeader)
        {
            DisplayErrorDialog(null, title, descriptionHeader, description, null, null, null, ex);
        }

        public static void ShowError(string title, string description, Exception ex, string descriptionHeader, IWin32Window owner)
        {
            DisplayErrorDialog(owner, title, descriptionHeader, description, null, null, null, ex);
        }

        public static void ShowError(string title, string description, Exception ex, string descriptionHeader, string moreHelpUrl, string resolutionHeader, string resolution, IWin32Window owner)
        {
            DisplayErrorDialog(owner, title, descriptionHeader, description, moreHelpUrl, resolutionHeader, resolution, ex);
        }

        /// <summary>
        /// Warnings never carry a resolution or details; only the last overload passes a help URL.
        /// </summary>
        public static void ShowWarning(string title, string description)
        {
            DisplayAlertDialog(null, SeverityLevel.Warning, title, null, description, null);
        }

        public static void ShowWarning(string title, string description, IWin32Window owner)
        {
            DisplayAlertDialog(owner, SeverityLevel.Warning, title, null, description, null);
        }

        public static void ShowWarning(string title, string description, string descriptionHeader)
        {
            DisplayAlertDialog(null, SeverityLevel.Warning, title, descriptionHeader, description, null);
        }

        public static void ShowWarning(string title, string description, string descriptionHeader, IWin32Window owner)
        {
            DisplayAlertDialog(owner, SeverityLevel.Warning, title, descriptionHeader, description, null);
        }

        public static void ShowWarning(string title, string description, string descriptionHeader, string moreHelpUrl, IWin32Window owner)
        {
            DisplayAlertDialog(owner, SeverityLevel.Warning, title, descriptionHeader, description, moreHelpUrl);
        }

        /// <summary>
        /// Same as the warning helpers, with the Information icon.
        /// </summary>
        public static void ShowInfo(string title, string description)
        {
            DisplayAlertDialog(null, SeverityLevel.Information, title, null, description, null);
        }

        public static void ShowInfo(string title, string description, IWin32Window owner)
        {
            DisplayAlertDialog(owner, SeverityLevel.Information, title, null, description, null);
        }

        public static void ShowInfo(string title, string description, string descriptionHeader)
        {
            DisplayAlertDialog(null, SeverityLevel.Information, title, descriptionHeader, description, null);
        }

        public static void ShowInfo(string title, string description, string descriptionHeader, IWin32Window owner)
        {
            DisplayAlertDialog(owner, SeverityLevel.Information, title, descriptionHeader, description, null);
        }

        public static void ShowInfo(string title, string description, string descriptionHeader, string moreHelpUrl, IWin32Window owner)
        {
            DisplayAlertDialog(owner, SeverityLevel.Information, title, descriptionHeader, description, moreHelpUrl);
        }

        /// <summary>
        /// Same as the warning helpers, with the Success icon.
        /// </summary>
        public static void ShowSuccess(string title, string description)
        {
            DisplayAlertDialog(null, SeverityLevel.Success, title, null, description, null);
        }

        public static void ShowSuccess(string title, string description, IWin32Window owner)
        {
            DisplayAlertDialog(owner, SeverityLevel.Success, title, null, description, null);
        }

        public static void ShowSuccess(string title, string description, string descriptionHeader)
        {
            DisplayAlertDialog(null, SeverityLevel.Success, title, descriptionHeader, description, null);
        }

        public static void ShowSuccess(string title, string description, string descriptionHeader, IWin32Window owner)
        {
            DisplayAlertDialog(owner, SeverityLevel.Success, title, descriptionHeader, description, null);
        }

        public static void ShowSuccess(string title, string description, string descriptionHeader, string moreHelpUrl, IWin32Window owner)
        {
            DisplayAlertDialog(owner, SeverityLevel.Success, title, descriptionHeader, description, moreHelpUrl);
        }

        /// <summary>
        /// Defaults to Yes/No with the first button as default, and returns the QuestionDialog
        /// result. Note the parameter order: title first, then text, unlike Show.
        /// </summary>
        public static DialogResult ShowQuestion(string title, string questionText)
        {
            return DisplayQuestionDialog(null, title, null, questionText, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult ShowQuestion(string title, string questionText, IWin32Window owner)
        {
            return DisplayQuestionDialog(owner, title, null, questionText, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult ShowQuestion(string title, string questionText, string questionHeader)
        {
            return DisplayQuestionDialog(null, title, questionHeader, questionText, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult ShowQuestion(string title, string questionText, string questionHeader, IWin32Window owner)
        {
            return DisplayQuestionDialog(owner, title, questionHeader, questionText, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult ShowQuestion(string title, string questionText, string questionHeader, MessageBoxButtons buttons)
        {
            return DisplayQuestionDialog(null, title, questionHeader, questionText, buttons, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult ShowQuestion(string title, string questionText, string questionHeader, MessageBoxButtons buttons, IWin32Window owner)
        {
            return DisplayQuestionDialog(owner, title, questionHeader, questionText, buttons, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult ShowQuestion(string title, string questionText, string questionHeader, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton)
        {
            return DisplayQuestionDialog(null, title, questionHeader, questionText, buttons, defaultButton);
        }

        public static DialogResult ShowQuestion(string title, string questionText, string questionHeader, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton, IWin32Window owner)
        {
            return DisplayQuestionDialog(owner, title, questionHeader, questionText, buttons, defaultButton);
        }

        /// <summary>
        /// Always shows a modal dialog with no resolution or details and discards its result.
        /// CenterParent centers it on the owner when one is given.
        /// </summary>
        private static void DisplayAlertDialog(IWin32Window owner, SeverityLevel severityLevel, string title, string descriptionHeader, string description, string moreHelpUrl)
        {
            AlertDialog alertDialog = new AlertDialog(severityLevel, title, descriptionHeader, description, moreHelpUrl, null, null, null);
            alertDialog.ShowInTaskbar = false;
            alertDialog.StartPosition = FormStartPosition.CenterParent;
            if (owner != null)
            {
                alertDialog.ShowDialog(owner);
            }
            else
            {
                alertDialog.ShowDialog();
            }
        }

        /// <summary>
        /// Any buttons value other than OK gives a question whatever the icon. MessageBoxIcon
        /// aliases share values, so Error and Stop match Hand, Warning matches Exclamation and
        /// Information matches Asterisk. Question with OK still opens a QuestionDialog.
        /// </summary>
        private static DialogResult DetermineDialog(IWin32Window owner, string title, string descriptionHeader, string description, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
		{
			if (buttons != MessageBoxButtons.OK)
			{
				return DisplayQuestionDialog(owner, title, descriptionHeader, description, buttons, defaultButton);
			}

			switch (icon)
			{
				case MessageBoxIcon.Exclamation:
					DisplayAlertDialog(owner, SeverityLevel.Warning, title, descriptionHeader, description, null);
					return DialogResult.OK;

				case MessageBoxIcon.Hand:
					DisplayAlertDialog(owner, SeverityLevel.Error, title, descriptionHeader, description, null);
					return DialogResult.OK;

				case MessageBoxIcon.None:
				case MessageBoxIcon.Asterisk:
					DisplayAlertDialog(owner, SeverityLevel.Information, title, descriptionHeader, description, null);
					return DialogResult.OK;

				case MessageBoxIcon.Question:
					return DisplayQuestionDialog(owner, title, descriptionHeader, description, buttons, defaultButton);

				default:
					DisplayAlertDialog(owner, SeverityLevel.Information, title, descriptionHeader, description, null);
					return DialogResult.OK;
			}
		}
        
        /// <summary>
        /// Returns the modal result. Without an owner, ShowDialog uses the currently active window
        /// as the owner.
        /// </summary>
        private static DialogResult DisplayQuestionDialog(IWin32Window owner, string title, string questionHeader, string questionText, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton)
        {
            QuestionDialog questionDialog = new QuestionDialog(title, questionHeader, questionText, buttons, defaultButton);
            questionDialog.ShowInTaskbar = false;
            questionDialog.StartPosition = FormStartPosition.CenterParent;
            if (owner != null)
            {
                return questionDialog.ShowDialog(owner);
            }
            else
            {
                return questionDialog.ShowDialog();
            }
        }

        /// <summary>
        /// A null exception leaves the node null, so the alert shows without a Details button.
        /// </summary>
        private static void DisplayErrorDialog(IWin32Window owner, string title, string descriptionHeader, string description, string moreHelpUrl, string resolutionHeader, string resolution, Exception ex)
        {
            TreeNode node = null;
            if (ex != null)
            {
                node = populateTreeView(ex, true);
            }
            AlertDialog aD = new AlertDialog(SeverityLevel.Error, title, descriptionHeader, description, moreHelpUrl, resolutionHeader, resolution, node);
            aD.ShowInTaskbar = false;
            aD.StartPosition = FormStartPosition.CenterParent;
            if (owner != null)
            {
                aD.ShowDialog(owner);
            }
            else
            {
                aD.ShowDialog();
            }
        }

        /// <summary>
        /// Builds a root with no text, which LayoutForm later titles, and one child per non-null
        /// exception property. Each child holds one node per text line. An inner exception adds
        /// only its message, not its own tree. An exception that was never thrown has a null
        /// StackTrace and TargetSite, so those children are skipped. The single call here passes
        /// doStackTrace as true.
        /// </summary>
        private static TreeNode populateTreeView(Exception ex, bool doStackTrace)
        {
            TreeNode node = new TreeNode();

            if (ex.Data != null)
            {
                AddNodesToParent(node.Nodes.Add(Resources.StringTable.GetString("ERR_DLG_TREE_DATA")), ex.Data.ToString());
            }
            if (ex.HelpLink != null)
            {
                AddNodesToParent(node.Nodes.Add(Resources.StringTable.GetString("ERR_DLG_TREE_HELPLINK")), ex.HelpLink);
            }
            if (ex.InnerException != null)
            {
                AddNodesToParent(node.Nodes.Add(Resources.StringTable.GetString("ERR_DLG_TREE_INNEREXCEPTION")), ex.InnerException.Message);
            }
            if (ex.Message != null)
            {
                AddNodesToParent(node.Nodes.Add(Resources.StringTable.GetString("ERR_DLG_TREE_MESSAGE")), ex.Message);
            }
            if (ex.Source != null)
            {
                AddNodesToParent(node.Nodes.Add(Resources.StringTable.GetString("ERR_DLG_TREE_SOURCE")), ex.Source);
            }
            if (doStackTrace && ex.StackTrace != null)
            {
                AddNodesToParent(node.Nodes.Add(Resources.StringTable.GetString("ERR_DLG_TREE_STACKTRACE")), ex.StackTrace);
            }
            if ((ex.TargetSite != null) &&
                (ex.TargetSite.Name != null))
            {
                AddNodesToParent(node.Nodes.Add(Resources.StringTable.GetString("ERR_DLG_TREE_TARGETSITE")), ex.TargetSite.Name);
            }
            return node;
        }

        /// <summary>
        /// Splits only on CRLF, so a bare LF stays within one node. StringSplitOptions.None keeps
        /// empty pieces: "a\r\n\r\nb" gives the nodes "a", "" and "b", and a trailing CRLF adds an
        /// empty last node.
        /// </summary>
        private static void AddNodesToParent(TreeNode node, string exception)
        {
            string[] stSeparators = new string[] { "\r\n" };

            string[] strLinesArray = exception.Split(stSeparators, StringSplitOptions.None);
            foreach (string strLine in strLinesArray)
            {
                node.Nodes.Add(strLine);
            }
        }
        #endregion

        private void AlertDialog_Load(object sender, EventArgs e)
        {
            // Ensure the AlertDialog gets in front of the parent
            if (this.Owner != null)
            {
                // Bring AlertWindow to front (Ensure it's visible)
                bool topMostOrig = this.TopMost;
                // Setting TopMost raises the window to the top of the z-order; putting the old
                // value back stops it from staying always-on-top.
                this.TopMost = true;
                this.TopMost = topMostOrig;
            }
        }

        /// <summary>
        /// components holds non-control components; base.Dispose disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region InitializeComponent
        /// <summary>
        /// Builds the control tree. OK's DialogResult is Cancel and it serves as both AcceptButton
        /// and CancelButton, so Enter, Esc and OK all close the dialog with Cancel. The placeholder
        /// texts set here are replaced by LayoutForm and LocalizeDynamicText.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonOK = new UI.Controls.PelvetroButton();
            this.pictureBoxIcon = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanelDescription = new System.Windows.Forms.TableLayoutPanel();
            this.labelDescriptionHeader = new System.Windows.Forms.Label();
            this.labelDescription = new System.Windows.Forms.Label();
            this.linkLabelMoreHelp1 = new System.Windows.Forms.LinkLabel();
            this.tableLayoutPanelTop = new System.Windows.Forms.TableLayoutPanel();
            this.panelParentSeparator = new System.Windows.Forms.Panel();
            this.panelChildSeparator = new System.Windows.Forms.Panel();
            this.tableLayoutPanelResolution = new System.Windows.Forms.TableLayoutPanel();
            this.linkLabelMoreHelp2 = new System.Windows.Forms.LinkLabel();
            this.labelResolution = new System.Windows.Forms.Label();
            this.labelResolutionHeader = new System.Windows.Forms.Label();
            this.buttonDetails = new UI.Controls.PelvetroButton();
            this.panelTreeViewParent = new System.Windows.Forms.Panel();
            this.treeViewDetails = new System.Windows.Forms.TreeView();
            this.toolStripDetails = new System.Windows.Forms.ToolStrip();
            this.btnPrint = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnCopy = new System.Windows.Forms.ToolStripButton();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).BeginInit();
            this.tableLayoutPanelDescription.SuspendLayout();
            this.tableLayoutPanelTop.SuspendLayout();
            this.panelParentSeparator.SuspendLayout();
            this.tableLayoutPanelResolution.SuspendLayout();
            this.panelTreeViewParent.SuspendLayout();
            this.toolStripDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.buttonDetails);
            this.BaseButtonBar.Controls.Add(this.buttonOK);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 321);
            this.BaseButtonBar.Size = new System.Drawing.Size(440, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.panelTreeViewParent);
            this.ContentArea.Controls.Add(this.tableLayoutPanelResolution);
            this.ContentArea.Controls.Add(this.panelParentSeparator);
            this.ContentArea.Controls.Add(this.tableLayoutPanelTop);
            this.ContentArea.Size = new System.Drawing.Size(440, 321);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
            this.BaseButtonBar.SetAutoResize508Button(this.buttonOK, true);
            this.buttonOK.AutoSize = true;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.buttonOK.Location = new System.Drawing.Point(278, 8);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 24);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "*OK";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // pictureBoxIcon
            // 
            this.pictureBoxIcon.Location = new System.Drawing.Point(14, 23);
            this.pictureBoxIcon.Margin = new System.Windows.Forms.Padding(4, 13, 12, 13);
            this.pictureBoxIcon.Name = "pictureBoxIcon";
            this.pictureBoxIcon.Size = new System.Drawing.Size(32, 34);
            this.pictureBoxIcon.TabIndex = 0;
            this.pictureBoxIcon.TabStop = false;
            // 
            // tableLayoutPanelDescription
            // 
            this.tableLayoutPanelDescription.Anchor = AnchorStyles.Left;
            this.tableLayoutPanelDescription.AutoSize = true;
            this.tableLayoutPanelDescription.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDescription.ColumnCount = 1;
            this.tableLayoutPanelDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelDescription.Controls.Add(this.labelDescriptionHeader, 0, 0);
            this.tableLayoutPanelDescription.Controls.Add(this.labelDescription, 0, 1);
            this.tableLayoutPanelDescription.Controls.Add(this.linkLabelMoreHelp1, 0, 2);
            this.tableLayoutPanelDescription.Location = new System.Drawing.Point(58, 13);
            this.tableLayoutPanelDescription.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.tableLayoutPanelDescription.Name = "tableLayoutPanelDescription";
            this.tableLayoutPanelDescription.RowCount = 3;
            this.tableLayoutPanelDescription.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDescription.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDescription.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDescription.Size = new System.Drawing.Size(329, 59);
            this.tableLayoutPanelDescription.TabIndex = 1;
            // 
            // labelDescriptionHeader
            // 
            this.labelDescriptionHeader.AutoSize = true;
            this.labelDescriptionHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDescriptionHeader.Location = new System.Drawing.Point(3, 5);
            this.labelDescriptionHeader.Margin = new System.Windows.Forms.Padding(3, 5, 3, 2);
            this.labelDescriptionHeader.Name = "labelDescriptionHeader";
            this.labelDescriptionHeader.Size = new System.Drawing.Size(172, 15);
            this.labelDescriptionHeader.TabIndex = 0;
            this.labelDescriptionHeader.Text = "_Alert Description Header";
            this.labelDescriptionHeader.UseMnemonic = false;
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSize = true;
            this.labelDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDescription.Location = new System.Drawing.Point(3, 22);
            this.labelDescription.Margin = new System.Windows.Forms.Padding(3, 0, 3, 2);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(323, 15);
            this.labelDescription.TabIndex = 1;
            this.labelDescription.Text = "_Description which could be very, very, very, very, very long.";
            this.labelDescription.UseMnemonic = false;
            // 
            // linkLabelMoreHelp1
            // 
            this.linkLabelMoreHelp1.AutoSize = true;
            this.linkLabelMoreHelp1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabelMoreHelp1.Location = new System.Drawing.Point(3, 39);
            this.linkLabelMoreHelp1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 5);
            this.linkLabelMoreHelp1.Name = "linkLabelMoreHelp1";
            this.linkLabelMoreHelp1.Size = new System.Drawing.Size(179, 15);
            this.linkLabelMoreHelp1.TabIndex = 2;
            this.linkLabelMoreHelp1.TabStop = true;
            this.linkLabelMoreHelp1.Text = "ALERT_DIALOG_MORE_HELP";
            this.linkLabelMoreHelp1.UseMnemonic = false;
            this.linkLabelMoreHelp1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelMoreHelp_LinkClicked);
            // 
            // tableLayoutPanelTop
            // 
            this.tableLayoutPanelTop.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelTop.AutoSize = true;
            this.tableLayoutPanelTop.ColumnCount = 2;
            this.tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTop.Controls.Add(this.pictureBoxIcon, 0, 0);
            this.tableLayoutPanelTop.Controls.Add(this.tableLayoutPanelDescription, 1, 0);
            this.tableLayoutPanelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanelTop.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelTop.Name = "tableLayoutPanelTop";
            this.tableLayoutPanelTop.Padding = new System.Windows.Forms.Padding(10);
            this.tableLayoutPanelTop.RowCount = 1;
            this.tableLayoutPanelTop.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelTop.Size = new System.Drawing.Size(440, 85);
            this.tableLayoutPanelTop.TabIndex = 0;
            // 
            // panelParentSeparator
            // 
            this.panelParentSeparator.Controls.Add(this.panelChildSeparator);
            this.panelParentSeparator.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelParentSeparator.Location = new System.Drawing.Point(0, 85);
            this.panelParentSeparator.Name = "panelParentSeparator";
            this.panelParentSeparator.Padding = new System.Windows.Forms.Padding(12, 0, 12, 0);
            this.panelParentSeparator.Size = new System.Drawing.Size(440, 2);
            this.panelParentSeparator.TabIndex = 1;
            // 
            // panelChildSeparator
            // 
            this.panelChildSeparator.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.panelChildSeparator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelChildSeparator.Location = new System.Drawing.Point(12, 0);
            this.panelChildSeparator.Name = "panelChildSeparator";
            this.panelChildSeparator.Size = new System.Drawing.Size(416, 2);
            this.panelChildSeparator.TabIndex = 0;
            // 
            // tableLayoutPanelResolution
            // 
            this.tableLayoutPanelResolution.AutoSize = true;
            this.tableLayoutPanelResolution.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelResolution.ColumnCount = 1;
            this.tableLayoutPanelResolution.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelResolution.Controls.Add(this.linkLabelMoreHelp2, 0, 2);
            this.tableLayoutPanelResolution.Controls.Add(this.labelResolution, 0, 1);
            this.tableLayoutPanelResolution.Controls.Add(this.labelResolutionHeader, 0, 0);
            this.tableLayoutPanelResolution.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanelResolution.Location = new System.Drawing.Point(0, 87);
            this.tableLayoutPanelResolution.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelResolution.Name = "tableLayoutPanelResolution";
            this.tableLayoutPanelResolution.Padding = new System.Windows.Forms.Padding(10);
            this.tableLayoutPanelResolution.RowCount = 3;
            this.tableLayoutPanelResolution.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelResolution.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelResolution.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelResolution.Size = new System.Drawing.Size(440, 77);
            this.tableLayoutPanelResolution.TabIndex = 2;
            // 
            // linkLabelMoreHelp2
            // 
            this.linkLabelMoreHelp2.AutoSize = true;
            this.linkLabelMoreHelp2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabelMoreHelp2.Location = new System.Drawing.Point(13, 47);
            this.linkLabelMoreHelp2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 5);
            this.linkLabelMoreHelp2.Name = "linkLabelMoreHelp2";
            this.linkLabelMoreHelp2.Size = new System.Drawing.Size(179, 15);
            this.linkLabelMoreHelp2.TabIndex = 3;
            this.linkLabelMoreHelp2.TabStop = true;
            this.linkLabelMoreHelp2.Text = "ALERT_DIALOG_MORE_HELP";
            this.linkLabelMoreHelp2.UseMnemonic = false;
            this.linkLabelMoreHelp2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelMoreHelp_LinkClicked);
            // 
            // labelResolution
            // 
            this.labelResolution.AutoSize = true;
            this.labelResolution.Location = new System.Drawing.Point(13, 32);
            this.labelResolution.Margin = new System.Windows.Forms.Padding(3, 0, 3, 2);
            this.labelResolution.Name = "labelResolution";
            this.labelResolution.Size = new System.Drawing.Size(391, 13);
            this.labelResolution.TabIndex = 3;
            this.labelResolution.Text = "_Resolution which could also be very, very, very, very, very, very, very, very" +
                " long.";
            this.labelResolution.UseMnemonic = false;
            // 
            // labelResolutionHeader
            // 
            this.labelResolutionHeader.AutoSize = true;
            this.labelResolutionHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelResolutionHeader.Location = new System.Drawing.Point(13, 15);
            this.labelResolutionHeader.Margin = new System.Windows.Forms.Padding(3, 5, 3, 2);
            this.labelResolutionHeader.Name = "labelResolutionHeader";
            this.labelResolutionHeader.Size = new System.Drawing.Size(168, 15);
            this.labelResolutionHeader.TabIndex = 3;
            this.labelResolutionHeader.Text = "_Alert Resolution Header";
            this.labelResolutionHeader.UseMnemonic = false;
            // 
            // buttonDetails
            // 
            this.buttonDetails.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
            this.BaseButtonBar.SetAutoResize508Button(this.buttonDetails, true);
            this.buttonDetails.AutoSize = true;
            this.buttonDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.buttonDetails.Location = new System.Drawing.Point(359, 8);
            this.buttonDetails.Margin = new System.Windows.Forms.Padding(3, 2, 6, 2);
            this.buttonDetails.Name = "buttonDetails";
            this.buttonDetails.Size = new System.Drawing.Size(75, 24);
            this.buttonDetails.TabIndex = 1;
            this.buttonDetails.Text = "*Details";
            this.buttonDetails.UseVisualStyleBackColor = false;
            this.buttonDetails.Click += new System.EventHandler(this.buttonDetails_Click);
            // 
            // panelTreeViewParent
            // 
            this.panelTreeViewParent.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelTreeViewParent.AutoSize = true;
            this.panelTreeViewParent.Controls.Add(this.treeViewDetails);
            this.panelTreeViewParent.Controls.Add(this.toolStripDetails);
            this.panelTreeViewParent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTreeViewParent.Location = new System.Drawing.Point(0, 164);
            this.panelTreeViewParent.Name = "panelTreeViewParent";
            this.panelTreeViewParent.Size = new System.Drawing.Size(440, 157);
            this.panelTreeViewParent.TabIndex = 3;
            // 
            // treeViewDetails
            // 
            this.treeViewDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewDetails.Location = new System.Drawing.Point(0, 25);
            this.treeViewDetails.Name = "treeViewDetails";
            this.treeViewDetails.ShowNodeToolTips = true;
            this.treeViewDetails.Size = new System.Drawing.Size(440, 132);
            this.treeViewDetails.TabIndex = 0;
            this.treeViewDetails.KeyDown += new System.Windows.Forms.KeyEventHandler(treeViewDetails_KeyDown);
            // 
            // toolStripDetails
            // 
            this.toolStripDetails.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripDetails.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripDetails.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnPrint,
            this.toolStripSeparator1,
            this.btnSave,
            this.toolStripSeparator2,
            this.btnCopy});
            this.toolStripDetails.Location = new System.Drawing.Point(0, 0);
            this.toolStripDetails.Name = "toolStripDetails";
            this.toolStripDetails.Size = new System.Drawing.Size(440, 25);
            this.toolStripDetails.TabIndex = 1;
            // 
            // btnPrint
            // 
            this.btnPrint.Image = global::UI.Properties.Resources.Print_16;
            this.btnPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(48, 22);
            this.btnPrint.Text = "Print";
            this.btnPrint.ToolTipText = "Print message";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // btnSave
            // 
            this.btnSave.Image = global::UI.Properties.Resources.save16;
            this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(52, 22);
            this.btnSave.Text = "Save";
            this.btnSave.ToolTipText = "Save message to text file";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // btnCopy
            // 
            this.btnCopy.Image = global::UI.Properties.Resources.Copy16;
            this.btnCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(52, 22);
            this.btnCopy.Text = "Copy";
            this.btnCopy.ToolTipText = "Copy message to clipboard";
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // AlertDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.buttonOK;
            this.ClientSize = new System.Drawing.Size(440, 361);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(240, 123);
            this.Name = "AlertDialog";
            this.Text = "_Application Name";
            this.Load += new System.EventHandler(this.AlertDialog_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeViewDetails_KeyDown);
            this.ResizeEnd += new System.EventHandler(this.AlertDialog_ResizeEnd);
            this.BaseButtonBar.ResumeLayout(false);
            this.BaseButtonBar.PerformLayout();
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).EndInit();
            this.tableLayoutPanelDescription.ResumeLayout(false);
            this.tableLayoutPanelDescription.PerformLayout();
            this.tableLayoutPanelTop.ResumeLayout(false);
            this.tableLayoutPanelTop.PerformLayout();
            this.panelParentSeparator.ResumeLayout(false);
            this.tableLayoutPanelResolution.ResumeLayout(false);
            this.tableLayoutPanelResolution.PerformLayout();
            this.panelTreeViewParent.ResumeLayout(false);
            this.panelTreeViewParent.PerformLayout();
            this.toolStripDetails.ResumeLayout(false);
            this.toolStripDetails.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Designer-created controls. The label texts double as the dialog's state, and LayoutForm
        /// reads them back to decide what to show.
        /// </summary>
        private UI.Controls.PelvetroButton buttonDetails;
        private UI.Controls.PelvetroButton buttonOK;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTop;
        private System.Windows.Forms.PictureBox pictureBoxIcon;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDescription;
        private System.Windows.Forms.Label labelDescriptionHeader;
        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.LinkLabel linkLabelMoreHelp1;
        private System.Windows.Forms.Panel panelParentSeparator;
        private System.Windows.Forms.Panel panelChildSeparator;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelResolution;
        private System.Windows.Forms.Label labelResolutionHeader;
        private System.Windows.Forms.Label labelResolution;
        private System.Windows.Forms.LinkLabel linkLabelMoreHelp2;
        private System.Windows.Forms.Panel panelTreeViewParent;
        private System.Windows.Forms.TreeView treeViewDetails;
        private System.Windows.Forms.ToolStrip toolStripDetails;
        private System.Windows.Forms.ToolStripButton btnPrint;
        private System.Windows.Forms.ToolStripButton btnSave;
        private System.Windows.Forms.ToolStripButton btnCopy;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
    }
}
