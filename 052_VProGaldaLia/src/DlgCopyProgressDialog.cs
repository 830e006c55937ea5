/*
 * Shows the progress of a move operation and lets a worker thread update it. Each public Do*
 * method checks InvokeRequired and, off the UI thread, re-calls itself through Invoke. Invoke runs
 * the call on the UI thread and blocks the caller until it finishes. Load fixes the bar's range at
 * 0 to 100, so DoSetProgress takes a percentage. Cancel asks for confirmation before setting
 * DialogResult to Cancel.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

namespace VPro.GaldaLia
{
    /// <summary>
    /// Summary description for CopyProgressDialog.
    /// </summary>
    public class DlgCopyProgressDialog : VProDialog
    {
        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.Label m_lblOperationText;
        public System.Windows.Forms.ProgressBar m_Progress;
        private System.Windows.Forms.PictureBox pictureBox1;
        public System.Windows.Forms.Label m_lblPercent;
        public System.Windows.Forms.Label m_lblTo;
        public System.Windows.Forms.Label m_lblFrom;
        public UI.Controls.SymButton m_Cancel;
        public DlgCopyProgressDialog(VProConnection vProConn) : base(vProConn)
        {
            InitializeComponent();
        }

        /// <summary>
        /// The parameterless constructor uses the base's default constructor, so no connection is
        /// supplied.
        /// </summary>
        public DlgCopyProgressDialog() 
        {
            InitializeComponent();
        }

        public override void LocalizeText()
        {
            m_lblOperationText.Text = Resources.StringTable.GetString("UIM_IDS_LABEL_PROGRESS_OPERATION");
            m_Cancel.Text = Resources.StringTable.GetString("BUTTON_CANCEL");
            m_lblPercent.Text = Resources.StringTable.GetString("UIM_ZERO_PERCENT");
            this.Text = Resources.StringTable.GetString("UIM_IDS_LABEL_MOVING");
            // The From and To labels start blank; they are public so the owner can fill them, from
            // another thread through DoSetText.
            m_lblFrom.Text = "";
            m_lblTo.Text = "";
        }

        private void CopyProgressDialog_Load(object sender, System.EventArgs e)
        {
            m_Progress.Minimum = 0;
            // DoSetProgress must stay within this range, since ProgressBar.Value throws
            // ArgumentOutOfRangeException outside Minimum..Maximum.
            m_Progress.Maximum = 100; 
        }

        private void m_Cancel_Click(object sender, System.EventArgs e)
        {
            // m_Cancel carries DialogResult.Cancel, and the button sets it on the form before this
            // handler runs. Resetting to None keeps the dialog open unless the user answers Yes.
            this.DialogResult = DialogResult.None;
            if (UI.Forms.AlertDialog.Show(Resources.StringTable.GetString("UIM_MSG_CONFIRM_MOVE_CANCEL"), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        delegate void DoCloseCallback();
        public void DoClose()
        {
            if (this.InvokeRequired)
            {
                DoCloseCallback d = new DoCloseCallback(DoClose);
                // The delegate points back at DoClose, so the second call finds InvokeRequired
                // false and closes the form on its own thread.
                this.Invoke(d);
            }
            else
            {
                this.Close();
            }
        }

        delegate void DoSetTextCallback(Control c, string sText);
        public void DoSetText(Control c, string sText)
        {
            if (this.InvokeRequired)
            {
                DoSetTextCallback d = new DoSetTextCallback(DoSetText);
                // The arguments are boxed into an object array in the delegate's parameter order:
                // control first, then text.
                this.Invoke(d, new object[] { c, sText });
            }

            else
            {
                c.Text = sText;
            }
        }

        delegate void DoEnableCallback(Control c, bool bEnable);
        public void DoEnable(Control c, bool bEnable)
        {
            if (this.InvokeRequired)
            {
                DoEnableCallback d = new DoEnableCallback(DoEnable);
                // Same marshalling pattern as DoSetText; the bool is boxed in the argument array.
                this.Invoke(d, new object[] { c, bEnable });
            }

            else
            {
                c.Enabled = bEnable;
            }

        }

        delegate void DoSetProgressCallback(int iValue);
        public void DoSetProgress(int iValue)
        {
            if (this.InvokeRequired)
            {
                DoSetProgressCallback d = new DoSetProgressCallback(DoSetProgress);
                this.Invoke(d, new object[] { iValue });
            }

            else
            {
                m_Progress.Value = iValue;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Disposes designer components only on an explicit Dispose, not during finalization.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Code IDE generated
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_lblOperationText = new System.Windows.Forms.Label();
            this.m_Progress = new System.Windows.Forms.ProgressBar();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.m_lblPercent = new System.Windows.Forms.Label();
            this.m_lblTo = new System.Windows.Forms.Label();
            this.m_lblFrom = new System.Windows.Forms.Label();
            this.m_Cancel = new UI.Controls.SymButton();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_Cancel);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 152);
            this.BaseButtonBar.Size = new System.Drawing.Size(368, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_lblOperationText);
            this.ContentArea.Controls.Add(this.m_Progress);
            this.ContentArea.Controls.Add(this.pictureBox1);
            this.ContentArea.Controls.Add(this.m_lblPercent);
            this.ContentArea.Controls.Add(this.m_lblTo);
            this.ContentArea.Controls.Add(this.m_lblFrom);
            this.ContentArea.Size = new System.Drawing.Size(368, 152);
            // 
            // m_lblOperationText
            // 
            this.m_lblOperationText.BackColor = System.Drawing.Color.Transparent;
            this.m_lblOperationText.Location = new System.Drawing.Point(8, 36);
            this.m_lblOperationText.Name = "m_lblOperationText";
            this.m_lblOperationText.Size = new System.Drawing.Size(352, 28);
            this.m_lblOperationText.TabIndex = 0;
            this.m_lblOperationText.Text = "*Operation text";
            this.m_lblOperationText.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // m_Progress
            // 
            this.m_Progress.Location = new System.Drawing.Point(8, 72);
            this.m_Progress.Name = "m_Progress";
            this.m_Progress.Size = new System.Drawing.Size(304, 24);
            this.m_Progress.TabIndex = 1;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::VPro.GaldaLia.Properties.Resources.ani_fldr2fldr;
            this.pictureBox1.Location = new System.Drawing.Point(92, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(187, 32);
            this.pictureBox1.TabIndex = 9;
            this.pictureBox1.TabStop = false;
            // 
            // m_lblPercent
            // 
            this.m_lblPercent.Location = new System.Drawing.Point(320, 72);
            this.m_lblPercent.Name = "m_lblPercent";
            this.m_lblPercent.Size = new System.Drawing.Size(40, 24);
            this.m_lblPercent.TabIndex = 2;
            this.m_lblPercent.Text = "0%";
            this.m_lblPercent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblTo
            // 
            this.m_lblTo.BackColor = System.Drawing.Color.Transparent;
            this.m_lblTo.Location = new System.Drawing.Point(8, 128);
            this.m_lblTo.Name = "m_lblTo";
            this.m_lblTo.Size = new System.Drawing.Size(352, 16);
            this.m_lblTo.TabIndex = 4;
            this.m_lblTo.Text = "*To";
            // 
            // m_lblFrom
            // 
            this.m_lblFrom.BackColor = System.Drawing.Color.Transparent;
            this.m_lblFrom.Location = new System.Drawing.Point(8, 104);
            this.m_lblFrom.Name = "m_lblFrom";
            this.m_lblFrom.Size = new System.Drawing.Size(351, 16);
            this.m_lblFrom.TabIndex = 3;
            this.m_lblFrom.Text = "*From";
            // 
            // m_Cancel
            // 
            this.BaseButtonBar.SetAutoResize508Button(this.m_Cancel, true);
            this.m_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_Cancel.Location = new System.Drawing.Point(288, 9);
            this.m_Cancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_Cancel.Name = "m_Cancel";
            this.m_Cancel.Size = new System.Drawing.Size(75, 25);
            this.m_Cancel.TabIndex = 1;
            this.m_Cancel.Text = "*Cancel";
            this.m_Cancel.UseVisualStyleBackColor = false;
            this.m_Cancel.Click += new System.EventHandler(this.m_Cancel_Click);
            // 
            // DlgCopyProgressDialog
            // 
            this.AcceptButton = this.m_Cancel;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_Cancel;
            this.ClientSize = new System.Drawing.Size(368, 192);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "DlgCopyProgressDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Moving... ";
            this.Load += new System.EventHandler(this.CopyProgressDialog_Load);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion 

    }
}
