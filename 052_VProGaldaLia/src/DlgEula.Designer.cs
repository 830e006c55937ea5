using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Diagnostics;

namespace VPro.GaldaLia
{
	public class DlgEULA : UI.Forms.BaseDialog
	{
		private System.ComponentModel.IContainer components = null;
		private UI.Controls.SymButton m_btnOK;
		private UI.Controls.SymButton m_btnCancel;
		private System.Windows.Forms.RichTextBox rtEula;

		public DlgEULA()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		    LocalizeText();

			ShowLicenseAgreement();
		}

        public override void LocalizeText()
        {
            this.Text = Resources.StringTable.GetString("LICENSE_AGREEMENT_HEADER");
            this.m_btnOK.Text = Resources.StringTable.GetString("BUTTON_OK");
            this.m_btnCancel.Text = Resources.StringTable.GetString("BUTTON_CANCEL");
        }


	    private void ShowLicenseAgreement()
		{
            try
            {

                FileInfo fileInfo = new FileInfo(Application.ExecutablePath);
                DirectoryInfo diDir = new DirectoryInfo(Path.Combine(fileInfo.Directory.Parent.FullName, "Shared"));
                FileInfo[] aFiles = diDir.GetFiles("EULA*.rtf");

                string sFilePath = "";

                foreach (FileInfo file in aFiles)
                {
                    sFilePath = file.FullName;
                    break;
                }

                if ((sFilePath.Length > 0) && File.Exists(sFilePath))
                {
                    rtEula.LoadFile(sFilePath, RichTextBoxStreamType.RichText);
                }

            }
            catch 
            {
            }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.m_btnOK = new UI.Controls.SymButton();
            this.m_btnCancel = new UI.Controls.SymButton();
            this.rtEula = new System.Windows.Forms.RichTextBox();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_btnOK);
            this.BaseButtonBar.Controls.Add(this.m_btnCancel);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 406);
            this.BaseButtonBar.Size = new System.Drawing.Size(632, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.rtEula);
            this.ContentArea.Size = new System.Drawing.Size(632, 406);
            // 
            // m_btnOK
            // 
            this.m_btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnOK, true);
            this.m_btnOK.Location = new System.Drawing.Point(464, 6);
            this.m_btnOK.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 23);
            this.m_btnOK.TabIndex = 101;
            this.m_btnOK.Text = "*OK";
            this.m_btnOK.UseVisualStyleBackColor = false;
            this.m_btnOK.Click += new System.EventHandler(this.m_btnOK_Click);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnCancel, true);
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(545, 6);
            this.m_btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 102;
            this.m_btnCancel.Text = "*Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = false;
            this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
            // 
            // rtEula
            // 
            this.rtEula.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtEula.Location = new System.Drawing.Point(0, 0);
            this.rtEula.Name = "rtEula";
            this.rtEula.ReadOnly = true;
            this.rtEula.Size = new System.Drawing.Size(632, 406);
            this.rtEula.TabIndex = 0;
            this.rtEula.Text = "";
            this.rtEula.DetectUrls = true;
            this.rtEula.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.rtEula_LinkClicked);
            
            // 
            // DlgEULA
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(632, 446);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgEULA";
            this.Text = "DlgEULA";
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ResumeLayout(false);
        }

		#endregion
         

		private void m_btnCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void m_btnOK_Click(object sender, EventArgs e)
		{
					 
			this.Close();
		}

		private void rtEula_LinkClicked(object sender, LinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start(e.LinkText);	
		}
	}
}
