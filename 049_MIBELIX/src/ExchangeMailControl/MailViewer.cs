/*
 * Shows a mail folder's messages in a list beside a reading pane, and keeps the pane showing the
 * message chosen in the list. The constructor subscribes to the list's inner grid, so selection
 * changes and sorts both go through one handler. That handler asks the selected item for its
 * message and passes it to the preview. Clearing empties both halves together, so the pane never
 * shows a message that is no longer listed.
 */
using System;
using System.Windows.Forms;

using ShimLibrary;

using MIBELIX.ExchangeMailControl;
using MIBELIX.UIControl;
using MIBELIX.MIBELIXObjects;

namespace MIBELIX.ExchangeMailControl
{
    #region MailViewer
    public class MailViewer : UserControl
    {
        public MailViewer()
        {
            InitializeComponent();

            // Sorting is routed to the same handler as selection, so the preview is recomputed
            // from the grid's selection once the rows are reordered.
            messageList.dataGridView.SelectionChanged += new EventHandler(OnSelectedIndexChanged);
            messageList.dataGridView.Sorted += new EventHandler(OnSorted);
        }

        #region Public Properties
        public bool HideReadingPane
        {
            // Panel2 holds messagePreview, so collapsing it hides the reading pane and leaves only
            // the message list visible.
            get { return splitContainer.Panel2Collapsed; }
            set { splitContainer.Panel2Collapsed = value; }
        }
        #endregion

        #region Public Methods
        public void ClearMessageList()
        {
            messageList.ClearMessageList();

            messagePreview.ClearMessagePreview();
        }
        #endregion

        #region Event Handlers
        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                DataGridView dataGridView = sender as DataGridView;
                if (dataGridView == null)
                {
                    return;
                }

                // With no selected rows the preview is cleared. Otherwise the first selected row
                // whose bound item is an EmailMessageItem is displayed, and rows bound to any
                // other type are skipped; if none match, the preview is left as it was.
                if (dataGridView.SelectedRows.Count == 0)
                {
                    this.messagePreview.ClearMessagePreview();
                }
                else
                {
                    foreach (DataGridViewRow row in dataGridView.SelectedRows)
                    {
                        EmailMessageItem message = row.DataBoundItem as EmailMessageItem;
                        if (message != null)
                        {
                            this.messagePreview.DisplayMessage(message.GetMessage());
                            break;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                ErrBox.Show(exception);
            }
        }

        /// <summary>
        /// Any exception from the shared handler is reported here as well as inside it, so a sort
        /// never raises an error out of the grid event.
        /// </summary>
        private void OnSorted(object sender, EventArgs e)
        {
            try
            {
                this.OnSelectedIndexChanged(sender, e);
            }
            catch (Exception exception)
            {
                ErrBox.Show(exception);
            }
        }
        #endregion

        #region Component Designer generated code
        private System.ComponentModel.IContainer components = null;
        private MessagePreview messagePreview;
        public MessageList messageList;
        private System.Windows.Forms.SplitContainer splitContainer;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MailViewer));
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.messageList = new MessageList();
            this.messagePreview = new MessagePreview();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.splitContainer, "splitContainer");
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Panel1.Controls.Add(this.messageList);
            this.splitContainer.Panel2.Controls.Add(this.messagePreview);
            this.splitContainer.SplitterDistance = 330;
            // 
            // messageList
            // 
            resources.ApplyResources(this.messageList, "messageList");
            this.messageList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.messageList.Name = "messageList";
            this.messageList.ShowDeletedMessages = false;
            this.messageList.StateChangeCallback = null;
            // 
            // messagePreview
            // 
            this.messagePreview.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.messagePreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.messagePreview, "messagePreview");
            this.messagePreview.Name = "messagePreview";
            // 
            // MailViewer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(208)))), ((int)(((byte)(215)))));
            this.Controls.Add(this.splitContainer);
            this.Name = "MailViewer";
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
    #endregion
}
