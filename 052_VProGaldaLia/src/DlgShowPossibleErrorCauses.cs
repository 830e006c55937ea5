/*
 * Shows a modal error dialog saying that a connection to a named computer failed, with a read-only
 * box listing possible causes. The computer name is taken in the constructor and formatted into
 * the heading label when LoadStrings runs through the LocalizeText override. The causes text is
 * loaded from the string table on the form's Load event, and the OK button simply closes the form.
 */
namespace VPro.GaldaLia {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Text;
    using System.Resources;
    using Microsoft.Win32;
    using VProObj;
    using VProAuto;
    using VProScheduler;
    using VProProgress;
    using VPro.Resources;
    using UI.Controls;


    public class DlgShowPossibleErrorCauses : VProDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.PictureBox pictureBox1;
        private SymButton m_OKButton;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private Label lblUnableToConnect;
        /// <summary>
        /// Stored by the constructor before InitializeComponent so it is already set when
        /// LoadStrings formats the heading label.
        /// </summary>
        private string m_ComputerName = string.Empty;

        public DlgShowPossibleErrorCauses(string computerName)
        {
            //
            // Required for Windows Form Designer support
            //
            m_ComputerName = computerName;

            InitializeComponent();
            // The Load handler is attached here, after InitializeComponent, rather than in the
            // designer code.
            this.Load += new EventHandler(this.DlgShowPossibleErrorCauses_Load);
        } //End Constructor

        public override void LocalizeText()
        {
            this.LoadStrings();
        } // End LocalizeText

        private void LoadStrings()
        {
            this.m_OKButton.Text = StringTable.GetString("BUTTON_OK");
            this.Text = StringTable.GetString("UIM_TITLE_ESX_CONNECT_ERROR");
            // The computer name is the format argument, so the label reads differently for each
            // computer the dialog is built for.
            this.lblUnableToConnect.Text = StringTable.Format("TITLE_UNABLE_TO_CONNECT", m_ComputerName);

        } //End LoadStrings

        private void DlgShowPossibleErrorCauses_Load(object sender, EventArgs e)
        {
            // Replaces the resource text that InitializeComponent put in the box, so only the
            // string table text is ever seen at run time.
            this.richTextBox1.Text = StringTable.Format("ERR_POSSIBLE_CAUSES");
        } //End DlgShowPossibleErrorCauses_Load

        private void m_OKButton_Click(object sender, EventArgs e)
        {
            this.Close();
        } //End m_OKButton_Click

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is released here; the controls themselves are left to
            // the base Dispose.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        } // End Dispose

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgShowPossibleErrorCauses));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.m_OKButton = new UI.Controls.SymButton();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.lblUnableToConnect = new System.Windows.Forms.Label();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_OKButton);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 226);
            this.BaseButtonBar.Size = new System.Drawing.Size(479, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.lblUnableToConnect);
            this.ContentArea.Controls.Add(this.richTextBox1);
            this.ContentArea.Controls.Add(this.pictureBox1);
            this.ContentArea.Size = new System.Drawing.Size(479, 226);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Image = VPro.GaldaLia.Properties.Resources.status_bad_48;
            this.pictureBox1.Location = new System.Drawing.Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(50, 65);
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            // 
            // m_OKButton
            // 
            this.m_OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_OKButton, true);
            this.m_OKButton.Location = new System.Drawing.Point(392, 10);
            this.m_OKButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_OKButton.Name = "m_OKButton";
            this.m_OKButton.Size = new System.Drawing.Size(75, 23);
            this.m_OKButton.TabIndex = 0;
            this.m_OKButton.Text = "*&OK";
            this.m_OKButton.UseVisualStyleBackColor = false;
            this.m_OKButton.Click += new System.EventHandler(this.m_OKButton_Click);
            // 
            // richTextBox1
            // 
            this.richTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextBox1.BackColor = System.Drawing.Color.White;
            this.richTextBox1.Location = new System.Drawing.Point(12, 82);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new System.Drawing.Size(455, 126);
            this.richTextBox1.TabIndex = 8;
            this.richTextBox1.Text = resources.GetString("richTextBox1.Text");
            this.richTextBox1.WordWrap = false;
            // 
            // lblUnableToConnect
            // 
            this.lblUnableToConnect.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUnableToConnect.AutoSize = true;
            this.lblUnableToConnect.Location = new System.Drawing.Point(68, 29);
            this.lblUnableToConnect.Name = "lblUnableToConnect";
            this.lblUnableToConnect.Size = new System.Drawing.Size(104, 13);
            this.lblUnableToConnect.TabIndex = 9;
            this.lblUnableToConnect.Text = "*Unable To Connect";
            // 
            // DlgShowPossibleErrorCauses
            // 
            this.AcceptButton = this.m_OKButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(479, 266);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(500, 300);
            this.MinimumSize = new System.Drawing.Size(480, 270);
            this.Name = "DlgShowPossibleErrorCauses";
            this.Text = "Dialog Possible Error Causes";
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    } //*** End Class DlgShowPossibleErrorCauses ***
}
