/*
 * A Windows Forms control that previews one mail message: subject, sender and recipient rows, an
 * attachment list, and a body shown in either a rich text box or an embedded web browser.
 * DisplayMessage drives the flow. It clears the previous preview, fills the header, and lists
 * attachments, saving hidden ones to the temporary directory. It then picks a disk-backed or
 * in-memory body render and stacks the visible rows top to bottom in UpdateSizes. The
 * newBrowserWindow flag is shared by the render methods and the Navigating handler, so that only
 * the body load itself passes and later link clicks go to the shell.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;
using MIBELIX.MessageObjectProcessor;
using MIBELIX.UIControl;
using MIBELIX.UIControl.Properties;
using ShimLibrary;
using Process = System.Diagnostics.Process;

namespace MIBELIX.ExchangeMailControl
{
    public partial class MessagePreview : UserControl
    {
        /// <summary>
        /// Vertical gap in pixels placed between each stacked header row by UpdateSizes.
        /// </summary>
        private int lineSpacing = 3;
        /// <summary>
        /// Height of one subject line; the subject box grows in whole multiples of it.
        /// </summary>
        private int subjectLineHeight;
        private int userLineHeight;
        /// <summary>
        /// False lets the next browser navigation through; the Navigating handler sets it true, and
        /// every navigation after that is cancelled.
        /// </summary>
        private bool newBrowserWindow;
        /// <summary>
        /// Path of the reusable HTML file that RestoreToDiskAndDisplay overwrites for each message.
        /// </summary>
        private string tmpFileName = string.Empty;

        public MessagePreview()
        {
            InitializeComponent();

            // Designer heights are a starting value only; Localize replaces both from the fonts.
            subjectLineHeight = subjectTextBox.Height;
            userLineHeight = toTextBox.Height;
            // Takes only the file name of a fresh system temp file, moves it under the
            // application's temporary directory and changes it to .htm, e.g. "tmpA1B2.tmp" becomes
            // "<TemporaryDirectory>\tmpA1B2.htm".
            tmpFileName = Path.ChangeExtension(GlobalSettings.Instance.TemporaryDirectory + Path.DirectorySeparatorChar +
                Path.GetFileName(Path.GetTempFileName()), ".htm");

            SystemImageListHelper.SetListViewImageList(attachmentsListView, SysImageList.Instance.ImgList, false);
            Localize();
            HighContrast();
        }

        #region Initialization

        private void Localize()
        {
            // One text line plus two pixels of padding, e.g. a 13-pixel font gives 15; UpdateSizes
            // multiplies this by the wrapped line count.
            subjectLineHeight = subjectTextBox.Font.Height + 2;
            userLineHeight = toTextBox.Font.Height + 2;

            fromTextBox.Height += 2;
            attachmentsListView.Height += 2;
        }

        private void HighContrast()
        {
            // Recolours nothing unless Windows high contrast mode is on at construction time.
            if (SystemInformation.HighContrast)
            {
                containerPanel.BackColor = Color.Black;
                BackColor = Color.Gray;
                subjectTextBox.BackColor = Color.Black;
                fromTextBox.BackColor = Color.Black;
                toTextBox.BackColor = Color.Black;
                ccTextBox.BackColor = Color.Black;
                bccTextBox.BackColor = Color.Black;
                attachmentsListView.BackColor = Color.Black;
                richTextBox.BackColor = Color.Black;
                toLabel.ForeColor = Color.Lime;
                ccLabel.ForeColor = Color.Lime;
                bccLabel.ForeColor = Color.Lime;
                attachmentsLabel.ForeColor = Color.Lime;
            }
        }

        #endregion

        #region Public methods

        public void DisplayMessage(ManagedMailMessage msg)
        {
            // Also disposes the attachments of the previous message and hides every row, so cc,
            // bcc and attachment rows appear only if something below turns them on again.
            ClearMessagePreview();

            subjectTextBox.Text = msg.Subject;
            fromTextBox.Text = msg.From;
            toTextBox.Text = msg.To;

            // now that we have data we can display it
            subjectTextBox.Visible = true;
            fromTextBox.Visible = true;
            toTextBox.Visible = true;
            toLabel.Visible = true;
            groupBox.Visible = true;

            MessageContent msgContent = msg.Content;
            // Must run before the body is rendered, because its return value tells whether hidden
            // attachments were written to the temporary directory.
            bool bAttachmentsToHide = DisplayAttachments(msg);
            // An HTML body with hidden attachments is written to a file in the same folder as
            // those saved attachments; every other case renders from memory.
            if (bAttachmentsToHide && (msgContent.ContentType == MessageContentType.HtmlTextContent))
            {
                RestoreToDiskAndDisplay(msg);
            }
            else
            {
                RestoreToMemoryAndDisplay(msgContent);
            }
            // Runs last so layout uses the final text, wrapping and visibility of each row.
            UpdateSizes();
        }

        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        private void RestoreToDiskAndDisplay(ManagedMailMessage msg)
        {
            // Clearing the flag lets the about:blank navigation through; the Navigating handler
            // then sets it true again.
            newBrowserWindow = false;
            webBrowser.Navigate("about:blank"); // Allows the freeing of the previous file - Note this triggers the Navigating event handler
            // FileMode.Create truncates the previous message's file, so one file serves every
            // preview.
            FileStream temp = File.Open(tmpFileName, FileMode.Create, FileAccess.Write);
            if (temp != null)
            {
                MessageContent msgContent = msg.Content;
                temp.Write(msgContent.ByteArray, 0, msgContent.ByteArray.GetLength(0));
                temp.Close();
                richTextBox.Visible = false;
                webBrowser.Visible = true;
                // Reset again because the about:blank navigation set the flag; without this the
                // handler would cancel loading the file.
                newBrowserWindow = false;
                webBrowser.Navigate(tmpFileName); // Load it in the browser when the file is closed and flushed
            }
        }

        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        private void RestoreToMemoryAndDisplay(MessageContent email)
        {
            switch (email.ContentType)
            {
                case MessageContentType.HtmlTextContent:
                    richTextBox.Visible = false;
                    webBrowser.Visible = true;
                    // Relative references in the HTML stream are resolved with the temporary
                    // directory as the current directory.
                    Directory.SetCurrentDirectory(GlobalSettings.Instance.TemporaryDirectory);
                    webBrowser.DocumentStream = new MemoryStream(email.ByteArray);
                    newBrowserWindow = false;
                    break;
                case MessageContentType.RtfTextContent:
                    webBrowser.Visible = false;
                    richTextBox.Visible = true;
                    // RTF is decoded as ASCII, which is enough for the RTF markup itself.
                    richTextBox.Rtf = new ASCIIEncoding().GetString(email.ByteArray);
                    break;
                case MessageContentType.PlainTextContent:
                    richTextBox.Visible = false;
                    webBrowser.Visible = true;
                    // Plain text is read with the system default encoding unless a byte order mark
                    // says otherwise, then escaped and shown as HTML.
                    webBrowser.DocumentText = PlainTextToHtml(new StreamReader(new MemoryStream(email.ByteArray), Encoding.Default, true).ReadToEnd());
                    newBrowserWindow = false;
                    break;
            }
        }

        /// <summary>
        /// Clear the preview and dispose of all of the attachments.
        /// </summary>
        public void ClearMessagePreview()
        {
            // Attachments that were added to the list are owned by their list items and are
            // released here before the items are dropped.
            foreach (object item in attachmentsListView.Items)
            {
                // MEMLEAK //
                // since this is a ListViewItem object being
                // cleared we need to dispose of the manual
                // managed attachment ourselfs.
                var attachmentItem = (item as AttachmentItem);
                attachmentItem.Attachment.Dispose();
            }

            // ListView.Clear removes the items and the columns.
            attachmentsListView.Clear();

            subjectTextBox.Visible = false;
            fromTextBox.Visible = false;
            toTextBox.Visible = false;
            toLabel.Visible = false;
            ccLabel.Visible = false;
            ccTextBox.Visible = false;
            bccLabel.Visible = false;
            bccTextBox.Visible = false;
            attachmentsLabel.Visible = false;
            attachmentsListView.Visible = false;
            groupBox.Visible = false;

            // Leaves the empty rich text box as the visible body, which is also what stays on
            // screen for a content type that RestoreToMemoryAndDisplay does not handle.
            richTextBox.Visible = true;
            webBrowser.Visible = false;

            richTextBox.Rtf = string.Empty;
        }

        #endregion

        #region Private methods

        private void UpdateSizes()
        {
            int length = subjectTextBox.Text.Length;
            if (length > 0)
            {
                // The line index of the last character gives the wrapped line count, e.g. text
                // ending on line index 2 gives a height of 3 * subjectLineHeight, which is 45 with
                // a 15-pixel line.
                int line = subjectTextBox.GetLineFromCharIndex(length - 1);
                subjectTextBox.Height = (line + 1)* subjectLineHeight;
            }

            length = toTextBox.Text.Length;
            if (length > 0)
            {
                // Recipient rows are capped at two lines: any text that wraps to a second line or
                // beyond gets 2 * userLineHeight.
                if (toTextBox.GetLineFromCharIndex(length - 1) >= 1)
                {
                    toTextBox.Height = 2*userLineHeight;
                }
                else
                {
                    toTextBox.Height = userLineHeight;
                }
            }

            length = ccTextBox.Text.Length;
            if (length > 0)
            {
                if (ccTextBox.GetLineFromCharIndex(length - 1) >= 1)
                {
                    ccTextBox.Height = 2*userLineHeight;
                }
                else
                {
                    ccTextBox.Height = userLineHeight;
                }
            }

            length = bccTextBox.Text.Length;
            if (length > 0)
            {
                if (bccTextBox.GetLineFromCharIndex(length - 1) >= 1)
                {
                    bccTextBox.Height = 2*userLineHeight;
                }
                else
                {
                    bccTextBox.Height = userLineHeight;
                }
            }

            // Rows are stacked downward from the subject, each at the previous bottom plus
            // lineSpacing, and hidden rows take no space.
            int top = subjectTextBox.Bottom + lineSpacing;
            fromTextBox.Top = top;

            top = fromTextBox.Bottom + lineSpacing;
            if (toLabel.Visible)
            {
                toLabel.Top = top;
                toTextBox.Top = top;
                top = toTextBox.Bottom + lineSpacing;
            }

            if (ccLabel.Visible)
            {
                ccLabel.Top = top;
                ccTextBox.Top = top;
                top = ccTextBox.Bottom + lineSpacing;
            }

            if (bccLabel.Visible)
            {
                bccLabel.Top = top;
                bccTextBox.Top = top;
                top = bccTextBox.Bottom + lineSpacing;
            }

            if (attachmentsLabel.Visible)
            {
                attachmentsLabel.Top = top;
                attachmentsListView.Top = top;
                top = attachmentsListView.Bottom + lineSpacing;
            }

            if (groupBox.Visible)
            {
                groupBox.Top = top;
                top = groupBox.Bottom + lineSpacing;
            }

            webBrowser.Top = top;
            // The body fills what is left, e.g. a 400-pixel panel with top at 150 leaves 250.
            webBrowser.Height = containerPanel.Height - top;

            richTextBox.Top = top;
            richTextBox.Height = containerPanel.Height - top;
        }

        private void OpenAttachment()
        {
            // Each selected attachment is saved under a sanitised name in the temporary directory
            // and then opened through its shell file association.
            foreach (AttachmentItem item in attachmentsListView.SelectedItems)
            {
                try
                {
                    string fname = GlobalSettings.Instance.TemporaryDirectory + Path.DirectorySeparatorChar +
                                    ExchangeMailUtil.GetSafeName(item.FileName);
                    if (SaveAttachment(item, fname))
                    {
                        // Runs only if the save succeeded; SaveAttachment has already reported any
                        // save error.
                        Process.Start(new System.Diagnostics.ProcessStartInfo(fname));
                    }
                }
                catch (Exception)
                {
                    string msg = string.Format(Resources.UnableToOpenAttachment, item.FileName);
                    ErrBox.Show(Resources.ProductName, msg);
                }
            }
        }

        /// <summary>
        /// Walks the attachments, lists the visible supported ones and saves the hidden ones to
        /// disk; it returns true if at least one hidden attachment was saved.
        /// </summary>
        private bool DisplayAttachments(ManagedMailMessage msg)
        {
            bool result = false;
            try
            {
                if (msg.HasAttach)
                {
                    List<AttachmentItem> attachments = new List<AttachmentItem>();
                    bool first = true;
                    ShimError error = new ShimError();
                    // The true argument starts the walk at the first attachment, and later calls
                    // pass false to advance; a non-zero error code ends the loop.
                    ManagedAttachment attachment = msg.GetAttachment(true, ref error);
                    while (error.m_errorCode == 0)
                    {
                        var item = new AttachmentItem();
                        item.Attachment = attachment;
                        if (item.IsSupported)
                        {
                            // Hidden attachments are never listed. They are written to the
                            // temporary directory and released at once.
                            if (item.IsHidden)
                            {
                                SaveAttachment(item, GlobalSettings.Instance.TemporaryDirectory +
                                                     Path.DirectorySeparatorChar +
                                                     ExchangeMailUtil.GetSafeName(item.FileName));
                                result = true;
                                attachment.Dispose();
                            }
                            else
                            {
                                // The attachment row becomes visible only when the first visible
                                // supported attachment is found.
                                if (first)
                                {
                                    attachmentsLabel.Visible = true;
                                    attachmentsListView.Visible = true;
                                    first = false;
                                }

                                // Not disposed here: ownership passes to the list item, and
                                // ClearMessagePreview releases it.
                                attachments.Add(item);
                            }
                        }
                        else
                        {
                            //MEMLEAK// 
                            // unless the attachment is thrown into a collection
                            // that gets displayed in the UI we need to dispose of
                            // it manually due to the COM object being created
                            // using AllocCoTaskMem.
                            attachment.Dispose();
                        }
                        attachment = msg.GetAttachment(false, ref error);
                    }

                    //MEMLEAK//
                    // this clears the last attachment that was created on the 
                    // failure of msg.GetAttachment(). This encapsulates
                    // any attachment memleak concerns regardless of which loop
                    // condition caused the exit.
                    attachment.Dispose();

                    // SortByWidth puts the widest name first before the items are added to the
                    // view.
                    attachments.Sort(new SortByWidth());
                    foreach (AttachmentItem item in attachments)
                    {
                        attachmentsListView.Items.Add(item);
                    }
                }
            }
            catch (Exception e)
            {
                DebugController.OutputDebugInfo(e.ToString());
                ExchangeMailUtil.IsNetworkAccessible();
            }
            return result;
        }

        /// <summary>
        /// Writes one attachment to filename and returns false, after showing an error box, if
        /// anything throws.
        /// </summary>
        private bool SaveAttachment(AttachmentItem item, string filename)
        {
            try
            {
                // Attachments that are mail messages are written out by the item itself rather
                // than as raw content bytes.
                if (item.IsEmailMessage)
                {
                    item.RestoreAttachment(filename);
                }
                else
                {
                    var attachmentContent = item.Attachment.Content;
                    // FileMode.Create overwrites any existing file of the same name.
                    FileStream file = File.Open(filename, FileMode.Create);
                    if (file != null)
                    {
                        file.Write(attachmentContent.ByteArray, 0, attachmentContent.ByteArray.Length);
                        file.Close();
                    }
                }
            }
            catch (Exception e)
            {
                DebugController.OutputDebugInfo(e.ToString());
                ErrBox.Show(Resources.ProductName, string.Format(Resources.SaveAttachmentError, filename));
                return false;
            }
            return true;
        }

        #endregion

        #region Event handlers

        private void OnSubjectTextBoxResize(object sender, EventArgs e)
        {
            try
            {
                UpdateSizes();
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        /// <summary>
        /// Orders attachments by rendered name width, widest first: with widths 80 for x and 120
        /// for y, 120.CompareTo(80) is positive, so y sorts before x.
        /// </summary>
        internal class SortByWidth : IComparer<AttachmentItem>
        {
            public int Compare(AttachmentItem x, AttachmentItem y)
            {
                // A 1x1 bitmap only provides a Graphics object to measure text with.
                Graphics graphics = Graphics.FromImage(new Bitmap(1, 1));
                SizeF xSize = graphics.MeasureString(x.FormattedName, x.Font);
                SizeF ySize = graphics.MeasureString(y.FormattedName, y.Font);
                return ySize.Width.CompareTo(xSize.Width);
            }
        }

        private void OnSaveAsAttachmentMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                // Opens one save dialog per selected attachment.
                foreach (AttachmentItem item in attachmentsListView.SelectedItems)
                {
                    if (!string.IsNullOrEmpty(item.FileName))
                    {
						// Suggests the sanitised attachment name; an empty name falls back to the
						// localised no-subject text.
						saveFileDialog.FileName =
							Path.GetFileName(ExchangeMailUtil.GetSafeFileName(item.FileName, true));
                    }
                    else
                    {
                        saveFileDialog.FileName =
                            Path.GetFileName(ExchangeMailUtil.GetSafeFileName(Resources.NoSubject, true));
                    }
                    if (DlgBox.ShowDialog(saveFileDialog) == DialogResult.OK)
                    {
                        SaveAttachment(item, saveFileDialog.FileName);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        private void OnOpenAttachmentMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                OpenAttachment();
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        private void OnAttachmentsListViewDoubleClick(object sender, EventArgs e)
        {
            try
            {
                OpenAttachment();
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        private static string PlainTextToHtml(string text)
        {
            StringBuilder sb = new StringBuilder(text);
            // The ampersand is escaped first so the entities added next are not escaped a second
            // time.
            sb.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
            // Line endings are normalised to "\n" first so a CRLF gives one <br>, e.g. "a<b\r\nc"
            // becomes "a&lt;b<br>c".
            sb.Replace("\r\n", "\n").Replace("\r", "\n").Replace("\n", "<br>");
            return sb.ToString();
        }

        /// <summary>
        /// True only for absolute http, https and mailto URIs; relative, file and other schemes are
        /// rejected, so nothing is started for them.
        /// </summary>
        private static bool IsShellLink(string target)
        {
            Uri uri;
            return Uri.TryCreate(target, UriKind.Absolute, out uri) &&
                   (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps || uri.Scheme == Uri.UriSchemeMailto);
        }

        private void OnRichTextBoxLinkClicked(object sender, LinkClickedEventArgs e)
        {
            try
            {
                if (IsShellLink(e.LinkText))
                {
                    // Opens the link with whatever the shell associates with its scheme.
                    Process.Start(e.LinkText);
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        private void OnWebBrowserNavigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            try
            {
                // The first navigation after the flag is cleared is the body load itself and
                // passes, and it arms the flag.
                if (!newBrowserWindow)
                    newBrowserWindow = true;
                else
                {
                    // Every later navigation, such as a clicked link, is cancelled in the control
                    // and, if it is an allowed scheme, handed to the shell instead.
                    e.Cancel = true;
                    string target = e.Url.ToString();
                    if (IsShellLink(target))
                    {
                        Process.Start(target);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        /// <summary>
        /// Re-runs the stacking so the body keeps filling the panel as the control changes size.
        /// </summary>
        private void OnMessagePreviewResize(object sender, EventArgs e)
        {
            try
            {
                UpdateSizes();
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer-created components are disposed only on an explicit Dispose, not from a
            // finaliser.
            if (disposing ) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
