/*
 * Shows a read-only block of localized instruction text with a single Close button. The
 * constructor builds the controls and prepares the rich text box, then calls LoadStrings.
 * LoadStrings looks up every string, sets the title and button text, and finally hands off to
 * InitMessage, which joins the strings into the box's text. Links clicked in the text are opened
 * through the shell.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

using VPro;
using VPro.Resources;

namespace VPro.GaldaLia
{
	/// <summary>
	/// Summary description for DlgNTBackupInfo.
	/// </summary>
	public class DlgNTBackupInfo : UI.Forms.BaseDialog
	{
		private string  title;
		private string  subTitle1;
		private string  para1Line1;

		private string  subTitle2;
		private string  para2Line1;
		private string  para2Line2;
		private string  para2Line3;
		private string  para2Line4;

		private string  subTitle3;
		private string  para3Line1;
      
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

        /// <summary>
        /// Fills the whole content area; its designer text is always replaced by InitMessage before
        /// the dialog is shown.
        /// </summary>
        private System.Windows.Forms.RichTextBox richTextBox;
        private UI.Controls.SymButton btnClose;
        
		public DlgNTBackupInfo()
		{		
		    InitializeComponent();
            
            this.richTextBox.Font = this.Font;
            this.richTextBox.ReadOnly = true;
            // The event fires only for text the box has recognised as a link, and the handler
            // below receives that link text.
            this.richTextBox.LinkClicked += new LinkClickedEventHandler(richTextBox_LinkClicked);
			
			// Must come after InitializeComponent, because LoadStrings and InitMessage write to
			// btnClose and richTextBox, which are null until then.
			LoadStrings();
		}

        public override void LocalizeText()
        {
        }

		private void LoadStrings()
		{
			title							= StringTable.GetString("STR_NTBACKUPINSTRUCTIONS_TITLE");
   
			subTitle1						= StringTable.GetString("STR_NTBACKUPINSTRUCTIONS_SUBTITLE1");
			// Only the first and third paragraphs are format strings; both get the product name,
			// while every other entry is a plain lookup.
			para1Line1						= StringTable.Format("STR_NTBACKUPINSTRUCTIONS_PARA1_LINE1",UIMainUtils.GetProductNameForControls());

			subTitle2						= StringTable.GetString("STR_NTBACKUPINSTRUCTIONS_SUBTITLE2");
			para2Line1						= StringTable.GetString("STR_NTBACKUPINSTRUCTIONS_PARA2_LINE1");
			para2Line2						= StringTable.GetString("STR_NTBACKUPINSTRUCTIONS_PARA2_LINE2");
			para2Line3						= StringTable.GetString("STR_NTBACKUPINSTRUCTIONS_PARA2_LINE3");
			para2Line4						= StringTable.GetString("STR_NTBACKUPINSTRUCTIONS_PARA2_LINE4");

			subTitle3						= StringTable.GetString("STR_NTBACKUPINSTRUCTIONS_SUBTITLE3");
			para3Line1						= StringTable.Format("STR_NTBACKUPINSTRUCTIONS_PARA3_LINE1",UIMainUtils.GetProductNameForControls());

			this.btnClose.Text			    = StringTable.GetString("BUTTON_CLOSE");
			
			this.Text						= title;

			InitMessage();
		}
		private void InitMessage()
		{
			// Each section is its subtitle followed by its lines, one per line, then a blank line;
			// section three also has a blank line between subtitle and text, so it reads subtitle,
			// empty line, text, empty line.
			StringBuilder theMessage = new StringBuilder();
			
			//first paragraph
			theMessage.Append(subTitle1+ "\n");			
			theMessage.Append(para1Line1+ "\n");
			theMessage.Append("\n");
			
			theMessage.Append(subTitle2+ "\n");			
			theMessage.Append(para2Line1+ "\n");
			theMessage.Append(para2Line2+ "\n");
			theMessage.Append(para2Line3+ "\n");
			theMessage.Append(para2Line4+ "\n");
			theMessage.Append("\n");

			theMessage.Append(subTitle3+ "\n");
			theMessage.Append("\n");
			theMessage.Append(para3Line1+ "\n");			
			theMessage.Append("\n");		
			
			this.richTextBox.Text = theMessage.ToString();
		}
		private void richTextBox_LinkClicked(object sender, LinkClickedEventArgs e)
		{
			try
			{
				// A failure to open the link is caught and only logged, so the dialog stays open
				// and the user sees no error.
				Process.Start(e.LinkText);
			}
			catch(Exception exp)
			{
				ProtectorUtils.OutputDebugInfo(exp, "DlgNTBackupInfo::richTextBox_LinkClicked");
			}
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

        private void InitializeComponent()
        {
            this.richTextBox = new System.Windows.Forms.RichTextBox();
            this.btnClose = new UI.Controls.SymButton();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.btnClose);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 336);
            this.BaseButtonBar.Size = new System.Drawing.Size(580, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.richTextBox);
            this.ContentArea.Size = new System.Drawing.Size(580, 336);
            // 
            // richTextBox
            // 
            this.richTextBox.BackColor = System.Drawing.Color.White;
            this.richTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox.Location = new System.Drawing.Point(0, 0);
            this.richTextBox.Name = "richTextBox";
            this.richTextBox.ReadOnly = true;
            this.richTextBox.Size = new System.Drawing.Size(580, 336);
            this.richTextBox.TabIndex = 0;
            this.richTextBox.Text = "*Instructions";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.btnClose, true);
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(497, 10);
            this.btnClose.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "*&Close";
            this.btnClose.UseVisualStyleBackColor = false;
            // 
            // DlgNTBackupInfo
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(580, 376);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgNTBackupInfo";
            this.Text = "*Additional Steps Required";
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ResumeLayout(false);
        }
	}
}
