using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;

namespace MIBELIX.ExchangeMailControl
{
    partial class MessagePreview
    {
        private IContainer components;
        private Panel containerPanel;
        private RichTextBox fromTextBox;
        private RichTextBox subjectTextBox;
        private GroupBox groupBox;
        private WebBrowser webBrowser;
        private RichTextBox richTextBox;
        private RichTextBox toTextBox;
        private Label bccLabel;
        private Label ccLabel;
        private Label toLabel;
        private RichTextBox bccTextBox;
        private RichTextBox ccTextBox;
        private Label attachmentsLabel;
        private ListView attachmentsListView;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem openAttachmentMenuItem;
        private ToolStripMenuItem saveAsAttachmentMenuItem;
        private SaveFileDialog saveFileDialog;

        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MessagePreview));
            containerPanel = new Panel();
            attachmentsListView = new ListView();
            contextMenuStrip = new ContextMenuStrip(components);
            openAttachmentMenuItem = new ToolStripMenuItem();
            saveAsAttachmentMenuItem = new ToolStripMenuItem();
            attachmentsLabel = new Label();
            bccTextBox = new RichTextBox();
            ccTextBox = new RichTextBox();
            toTextBox = new RichTextBox();
            bccLabel = new Label();
            ccLabel = new Label();
            toLabel = new Label();
            fromTextBox = new RichTextBox();
            subjectTextBox = new RichTextBox();
            groupBox = new GroupBox();
            webBrowser = new WebBrowser();
            richTextBox = new RichTextBox();
            saveFileDialog = new SaveFileDialog();
            containerPanel.SuspendLayout();
            contextMenuStrip.SuspendLayout();
            SuspendLayout();
            // 
            // containerPanel
            // 
            containerPanel.BackColor = Color.White;
            containerPanel.BorderStyle = BorderStyle.FixedSingle;
            containerPanel.Controls.Add(attachmentsListView);
            containerPanel.Controls.Add(attachmentsLabel);
            containerPanel.Controls.Add(bccTextBox);
            containerPanel.Controls.Add(ccTextBox);
            containerPanel.Controls.Add(toTextBox);
            containerPanel.Controls.Add(bccLabel);
            containerPanel.Controls.Add(ccLabel);
            containerPanel.Controls.Add(toLabel);
            containerPanel.Controls.Add(fromTextBox);
            containerPanel.Controls.Add(subjectTextBox);
            containerPanel.Controls.Add(groupBox);
            containerPanel.Controls.Add(webBrowser);
            containerPanel.Controls.Add(richTextBox);
            resources.ApplyResources(containerPanel, "containerPanel");
            containerPanel.Name = "containerPanel";
            // 
            // attachmentsListView
            // 
            resources.ApplyResources(attachmentsListView, "attachmentsListView");
            attachmentsListView.BorderStyle = BorderStyle.None;
            attachmentsListView.ContextMenuStrip = contextMenuStrip;
            attachmentsListView.MultiSelect = false;
            attachmentsListView.Name = "attachmentsListView";
            attachmentsListView.UseCompatibleStateImageBehavior = false;
            attachmentsListView.View = View.SmallIcon;
            attachmentsListView.DoubleClick += OnAttachmentsListViewDoubleClick;
            // 
            // contextMenuStrip
            // 
            contextMenuStrip.Items.AddRange(new ToolStripItem[] { openAttachmentMenuItem, saveAsAttachmentMenuItem });
            contextMenuStrip.Name = "contextMenuStrip1";
            resources.ApplyResources(contextMenuStrip, "contextMenuStrip");
            // 
            // openAttachmentMenuItem
            // 
            resources.ApplyResources(openAttachmentMenuItem, "openAttachmentMenuItem");
            openAttachmentMenuItem.Name = "openAttachmentMenuItem";
            openAttachmentMenuItem.Click += OnOpenAttachmentMenuItemClick;
            // 
            // saveAsAttachmentMenuItem
            // 
            saveAsAttachmentMenuItem.Name = "saveAsAttachmentMenuItem";
            resources.ApplyResources(saveAsAttachmentMenuItem, "saveAsAttachmentMenuItem");
            saveAsAttachmentMenuItem.Click += OnSaveAsAttachmentMenuItemClick;
            // 
            // attachmentsLabel
            // 
            resources.ApplyResources(attachmentsLabel, "attachmentsLabel");
            attachmentsLabel.ForeColor = Color.Gray;
            attachmentsLabel.Name = "attachmentsLabel";
            // 
            // bccTextBox
            // 
            resources.ApplyResources(bccTextBox, "bccTextBox");
            bccTextBox.BackColor = Color.White;
            bccTextBox.BorderStyle = BorderStyle.None;
            bccTextBox.Name = "bccTextBox";
            bccTextBox.ReadOnly = true;
            // 
            // ccTextBox
            // 
            resources.ApplyResources(ccTextBox, "ccTextBox");
            ccTextBox.BackColor = Color.White;
            ccTextBox.BorderStyle = BorderStyle.None;
            ccTextBox.Name = "ccTextBox";
            ccTextBox.ReadOnly = true;
            // 
            // toTextBox
            // 
            resources.ApplyResources(toTextBox, "toTextBox");
            toTextBox.BackColor = Color.White;
            toTextBox.BorderStyle = BorderStyle.None;
            toTextBox.Name = "toTextBox";
            toTextBox.ReadOnly = true;
            // 
            // bccLabel
            // 
            resources.ApplyResources(bccLabel, "bccLabel");
            bccLabel.ForeColor = Color.Gray;
            bccLabel.Name = "bccLabel";
            // 
            // ccLabel
            // 
            resources.ApplyResources(ccLabel, "ccLabel");
            ccLabel.ForeColor = Color.Gray;
            ccLabel.Name = "ccLabel";
            // 
            // toLabel
            // 
            resources.ApplyResources(toLabel, "toLabel");
            toLabel.ForeColor = Color.Gray;
            toLabel.Name = "toLabel";
            // 
            // fromTextBox
            // 
            resources.ApplyResources(fromTextBox, "fromTextBox");
            fromTextBox.BackColor = Color.White;
            fromTextBox.BorderStyle = BorderStyle.None;
            fromTextBox.Name = "fromTextBox";
            fromTextBox.ReadOnly = true;
            // 
            // subjectTextBox
            // 
            resources.ApplyResources(subjectTextBox, "subjectTextBox");
            subjectTextBox.BackColor = Color.White;
            subjectTextBox.BorderStyle = BorderStyle.None;
            subjectTextBox.Name = "subjectTextBox";
            subjectTextBox.ReadOnly = true;
            subjectTextBox.Resize += OnSubjectTextBoxResize;
            // 
            // groupBox
            // 
            resources.ApplyResources(groupBox, "groupBox");
            groupBox.Name = "groupBox";
            groupBox.TabStop = false;
            // 
            // webBrowser
            // 
            resources.ApplyResources(webBrowser, "webBrowser");
            webBrowser.IsWebBrowserContextMenuEnabled = false;
            webBrowser.Name = "webBrowser";
            webBrowser.Navigating += OnWebBrowserNavigating;
            // 
            // richTextBox
            // 
            richTextBox.BackColor = Color.White;
            richTextBox.BorderStyle = BorderStyle.None;
            resources.ApplyResources(richTextBox, "richTextBox");
            richTextBox.Name = "richTextBox";
            richTextBox.ReadOnly = true;
            richTextBox.LinkClicked += OnRichTextBoxLinkClicked;
            // 
            // MessagePreview
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(203, 208, 215);
            BorderStyle = BorderStyle.FixedSingle;
            Controls.Add(containerPanel);
            Name = "MessagePreview";
            Resize += OnMessagePreviewResize;
            containerPanel.ResumeLayout(false);
            contextMenuStrip.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
