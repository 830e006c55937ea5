using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MIBELIX.ExchangeMailControl
{
    partial class RestoreMailViewer
    {
        private IContainer components;
        public SplitContainer splitContainer;
        public MailboxList mailBoxList;
        public MailboxViewer mailboxViewer;

        private void InitializeComponent()
        {
            splitContainer = new SplitContainer();
            mailBoxList = new MailboxList();
            mailboxViewer = new MailboxViewer();
            splitContainer.Panel1.SuspendLayout();
            splitContainer.Panel2.SuspendLayout();
            splitContainer.SuspendLayout();
            SuspendLayout();
            // 
            // splitContainer
            // 
            splitContainer.BackColor = Color.Transparent;
            splitContainer.Dock = DockStyle.Fill;
            splitContainer.Location = new Point(0, 0);
            splitContainer.Name = "splitContainer";
            splitContainer.Orientation = Orientation.Horizontal;
            splitContainer.Panel1.Controls.Add(mailBoxList);
            splitContainer.Panel2.Controls.Add(mailboxViewer);
            splitContainer.Size = new Size(712, 539);
            splitContainer.SplitterDistance = 153;
            splitContainer.TabIndex = 1;
            // 
            // mailBoxList
            // 
            mailBoxList.BackColor = Color.FromArgb(203, 208, 215);
            mailBoxList.Dock = DockStyle.Fill;
            mailBoxList.Location = new Point(0, 0);
            mailBoxList.Name = "mailBoxList";
            mailBoxList.SelectionChangeCallback = null;
            mailBoxList.ShowDeletedMessages = false;
            mailBoxList.Size = new Size(712, 153);
            mailBoxList.StateChangeCallback = null;
            mailBoxList.TabIndex = 0;
            // 
            // mailboxViewer
            // 
            mailboxViewer.BackColor = Color.FromArgb(203, 208, 215);
            mailboxViewer.Dock = DockStyle.Fill;
            mailboxViewer.HideReadingPane = false;
            mailboxViewer.Location = new Point(0, 0);
            mailboxViewer.Name = "mailboxViewer";
            mailboxViewer.ShowDeletedMessages = false;
            mailboxViewer.Size = new Size(712, 382);
            mailboxViewer.TabIndex = 0;
            mailboxViewer.Load += OnMailboxViewerLoad;
            // 
            // RestoreMailViewer
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(203, 208, 215);
            Controls.Add(splitContainer);
            Margin = new Padding(0);
            Name = "RestoreMailViewer";
            Size = new Size(712, 539);
            splitContainer.Panel1.ResumeLayout(false);
            splitContainer.Panel2.ResumeLayout(false);
            splitContainer.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
