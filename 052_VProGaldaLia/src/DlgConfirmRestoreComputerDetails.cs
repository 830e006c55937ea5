/*
 * Shows a restore summary read-only with OK, Cancel and Custom buttons and lets the caller tell
 * the three apart by the dialog result. The designer gives the buttons the results Yes, Cancel and
 * No. The constructor copies the summary into the text box and loads the localized strings before
 * aligning the buttons. On the first activation only, the text box's tab stops are set through a
 * window message and focus moves to OK.
 */
using System;
using System.Windows.Forms;
using System.Text;

namespace VPro.GaldaLia
{
    /// <summary>
    /// Shows the restore summary before starting, supports custom button.
    /// </summary>
    public class DlgConfirmRestoreComputerDetails : UI.Forms.BaseDialog
    {
        /// <summary>
        /// Activated fires each time the form regains focus, so this flag limits the setup to the
        /// first one.
        /// </summary>
        bool m_Activated;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label m_lblDesc;
        private System.Windows.Forms.TextBox m_tbSummary;
        private UI.Controls.SymButton m_btnCustom;
        private UI.Controls.SymButton m_btnOK;
        private UI.Controls.SymButton m_btnCancel;
        private System.Windows.Forms.Label m_lblExplainCustom;

        /// <summary>
        /// Initializes the UI.
        /// </summary>
        /// <param name="confirmText">The restore summary to show</param>
        public DlgConfirmRestoreComputerDetails(string confirmText)
        {
            InitializeComponent();
            m_tbSummary.Text = confirmText;

            // Must follow InitializeComponent, since it writes to controls created there.
            LoadStrings();
        }

        /// <summary>
        /// Not implemented.
        /// </summary>
        public override void LocalizeText()
        {
        }

        private void LoadStrings()
        {
            Text = Resources.StringTable.GetString("TITLE_RESTORE_MY_COMPUTER");
            m_lblDesc.Text = Resources.StringTable.GetString("LABEL_RECOVERY_SUMMARY");
            m_btnOK.Text = Resources.StringTable.GetString("BUTTON_OK");
            m_btnCancel.Text = Resources.StringTable.GetString("BUTTON_CANCEL");
            m_btnCustom.Text = Resources.StringTable.GetString("BUTTON_CUSTOM_BACKUP_C");
            m_lblExplainCustom.Text = Resources.StringTable.GetString("LABEL_CLICK_CUSTOM_RECOVERY_OPTIONS");

            // aligns the buttons after the strings are loaded
            UI.Controls.ButtonAligner aligner = new UI.Controls.ButtonAligner();
            aligner.AddControl(m_btnOK);
            aligner.AddControl(m_btnCancel);
            aligner.AddControl(m_btnCustom);
            aligner.Layout();
        }

        private void DlgConfirmRestoreComputer2_Activated(object sender, EventArgs e)
        {
            if (!m_Activated)
            {
                // set the tab stops of the summary text box (EM_SETTABSTOPS)
                int[] rgo = new int[1];
                rgo[0] = 8;

                // One stop of 8 dialog units spaces every tab at that
                // width, so tabbed columns in the summary line up.
                VProUtils.SendMessage(m_tbSummary.Handle, VProUtils.EM_SETTABSTOPS, 1, rgo);

                // do not select the contents of the text box when the window is first shown
                m_btnOK.Focus();
                m_tbSummary.SelectionLength = 0;

                // Set last, so a later activation skips the message and the focus change.
                m_Activated = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// The buttons have no Click handlers; their DialogResult values close the modal dialog.
        /// WordWrap off and both scroll bars keep long tabbed lines from wrapping.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_lblDesc = new System.Windows.Forms.Label();
            this.m_tbSummary = new System.Windows.Forms.TextBox();
            this.m_btnOK = new UI.Controls.SymButton();
            this.m_btnCancel = new UI.Controls.SymButton();
            this.m_btnCustom = new UI.Controls.SymButton();
            this.m_lblExplainCustom = new System.Windows.Forms.Label();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_btnCustom);
            this.BaseButtonBar.Controls.Add(this.m_btnOK);
            this.BaseButtonBar.Controls.Add(this.m_btnCancel);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 389);
            this.BaseButtonBar.Size = new System.Drawing.Size(419, 40);
            this.BaseButtonBar.TabIndex = 0;
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_lblExplainCustom);
            this.ContentArea.Controls.Add(this.m_tbSummary);
            this.ContentArea.Controls.Add(this.m_lblDesc);
            this.ContentArea.Size = new System.Drawing.Size(419, 389);
            // 
            // m_lblDesc
            // 
            this.m_lblDesc.AutoSize = true;
            this.m_lblDesc.Location = new System.Drawing.Point(7, 7);
            this.m_lblDesc.Name = "m_lblDesc";
            this.m_lblDesc.Size = new System.Drawing.Size(106, 13);
            this.m_lblDesc.TabIndex = 0;
            this.m_lblDesc.Text = "*Recovery Summary:";
            // 
            // m_tbSummary
            // 
            this.m_tbSummary.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbSummary.BackColor = System.Drawing.SystemColors.Window;
            this.m_tbSummary.Location = new System.Drawing.Point(7, 24);
            this.m_tbSummary.Multiline = true;
            this.m_tbSummary.Name = "m_tbSummary";
            this.m_tbSummary.ReadOnly = true;
            this.m_tbSummary.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.m_tbSummary.Size = new System.Drawing.Size(403, 322);
            this.m_tbSummary.TabIndex = 100;
            this.m_tbSummary.WordWrap = false;
            // 
            // m_btnOK
            // 
            this.m_btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnOK, true);
            this.m_btnOK.AutoSize = true;
            this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.m_btnOK.Location = new System.Drawing.Point(95, 10);
            this.m_btnOK.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 24);
            this.m_btnOK.TabIndex = 0;
            this.m_btnOK.Text = "*OK";
            this.m_btnOK.UseVisualStyleBackColor = false;
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnCancel, true);
            this.m_btnCancel.AutoSize = true;
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(200, 10);
            this.m_btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 24);
            this.m_btnCancel.TabIndex = 1;
            this.m_btnCancel.Text = "*Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = false;
            // 
            // m_btnCustom
            // 
            this.m_btnCustom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnCustom, true);
            this.m_btnCustom.AutoSize = true;
            this.m_btnCustom.DialogResult = System.Windows.Forms.DialogResult.No;
            this.m_btnCustom.Location = new System.Drawing.Point(305, 10);
            this.m_btnCustom.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnCustom.Name = "m_btnCustom";
            this.m_btnCustom.Size = new System.Drawing.Size(75, 24);
            this.m_btnCustom.TabIndex = 2;
            this.m_btnCustom.Text = "*Custom...";
            this.m_btnCustom.UseVisualStyleBackColor = false;
            // 
            // m_lblExplainCustom
            // 
            this.m_lblExplainCustom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblExplainCustom.Location = new System.Drawing.Point(7, 346);
            this.m_lblExplainCustom.Name = "m_lblExplainCustom";
            this.m_lblExplainCustom.Size = new System.Drawing.Size(403, 34);
            this.m_lblExplainCustom.TabIndex = 101;
            this.m_lblExplainCustom.Text = "*To view or change the recovery options, click Custom.";
            this.m_lblExplainCustom.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // DlgConfirmRestoreComputerDetails
            // 
            this.AcceptButton = this.m_btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(419, 429);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(425, 412);
            this.Name = "DlgConfirmRestoreComputerDetails";
            this.Text = "*Easy Restore";
            this.Activated += new System.EventHandler(this.DlgConfirmRestoreComputer2_Activated);
            this.BaseButtonBar.ResumeLayout(false);
            this.BaseButtonBar.PerformLayout();
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
