/*
 * Shows the progress of a long operation from a background worker: a status line, a 0–100 progress
 * bar, an animated picture and a Cancel button. Each Do* method checks InvokeRequired and, off the
 * UI thread, passes itself to Invoke so the change runs on the thread that created the dialog.
 * Cancel asks for confirmation and only raises the public CancelRequired flag for the caller to
 * read. EnableClose switches the dialog to its finished state, swapping Cancel for a Done button
 * that closes it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using UI.Forms;

namespace VPro.GaldaLia
{
    public class DlgDownloadOpenStorageFilesProgress : VProDialog
    {
        /// <summary>
        /// Set to true only after the user confirms cancelling; the dialog stops nothing itself,
        /// and both constructors reset it to false.
        /// </summary>
        public bool CancelRequired = false;
        private System.ComponentModel.IContainer components = null;

        public System.Windows.Forms.Label m_lblOperationText;
        public System.Windows.Forms.ProgressBar m_Progress;
        private PictureBox pictureBox1;
        public Label m_lblFrom;
        public UI.Controls.SymButton m_Cancel;
        public System.Windows.Forms.Label m_lblPercent;
        public UI.Controls.SymButton m_Close;

        // Delegate definitions for methods to call cross thread
        private delegate void DoCloseCallback();
        /// <summary>
        /// Delegate types matching the Do* signatures, so each method can wrap itself and be re-run
        /// through Control.Invoke.
        /// </summary>
        private delegate void DoSetTextCallback(Control c, string sText);
        private delegate void DoEnableCallback(Control c, bool bEnable);
        private delegate void DoSetProgressCallback(int iValue);

        public DlgDownloadOpenStorageFilesProgress(VProConnection vProConn)
            : base(vProConn)
        {
            InitializeComponent();
            CancelRequired = false;
        }

        public DlgDownloadOpenStorageFilesProgress()
        {
            InitializeComponent();
            CancelRequired = false;
        }

        /// <summary>
        /// Call this method when need to change the text in a control from a separate tread.
        /// Needs to do invokation because:
        /// Control.Text property setter can only be accessed from the thread that owns the control.
        /// </summary>
        /// <param name="c"></param>
        /// <param name="sText"></param>
        public void DoSetText(Control c, string sText)
        {
            // InvokeRequired required compares the thread ID of the calling thread to the 
            // thread ID of the creating thread. If these threads are different, it returns true.
            if (this.InvokeRequired)
            {
                // Invoke is synchronous, so the worker waits until the UI thread has set the text;
                // the return keeps the setter from also running on the worker thread.
                DoSetTextCallback d = new DoSetTextCallback(DoSetText);
                this.Invoke(d, new object[] { c, sText });
                return;
            }
            else
                c.Text = sText;
        }

        /// <summary>
        /// Enable a control from a separate thread
        /// </summary>
        /// <param name="c"></param>
        /// <param name="bEnable"></param>
        public void DoEnable(Control c, bool bEnable)
        {
            // InvokeRequired required compares the thread ID of the calling thread to the 
            // thread ID of the creating thread. If these threads are different, it returns true.
            if (this.InvokeRequired)
            {
                DoEnableCallback d = new DoEnableCallback(DoEnable);
                this.Invoke(d, new object[] { c, bEnable });
                return;
            }
            else
                c.Enabled = bEnable;
        }

        /// <summary>
        /// The value must lie within the 0..100 range set at load; ProgressBar throws
        /// ArgumentOutOfRangeException for a value such as 101 or -1. The percent label is not
        /// updated here.
        /// </summary>
        public void DoSetProgress(int iValue)
        {
            if (this.InvokeRequired)
            {
                DoSetProgressCallback d = new DoSetProgressCallback(DoSetProgress);
                this.Invoke(d, new object[] { iValue });
                return;
            }
            else
                m_Progress.Value = iValue;
        }

        public override void LocalizeText()
        {
            this.m_lblOperationText.Text = Resources.StringTable.GetString("OST_DOWNLOAD_DOWNLOADING");
            this.m_Cancel.Text = Resources.StringTable.GetString("BUTTON_CANCEL");
            this.m_Close.Text = Resources.StringTable.GetString("BUTTON_DONE");
            this.m_lblPercent.Text = Resources.StringTable.GetString("UIM_ZERO_PERCENT");

            this.Text = Resources.StringTable.GetString("OST_DOWNLOAD_TITLE");
            // The source line starts blank and stays blank until a caller fills it through
            // DoSetText.
            this.m_lblFrom.Text = "";
        }

        private void CopyProgressDialog_Load(object sender, EventArgs e)
        {
            // Fixes the bar to a percentage scale; Done stays hidden until EnableClose reveals it.
            m_Progress.Minimum = 0;
            m_Progress.Maximum = 100;

            this.m_Close.Visible = false;
        }

        private void m_Cancel_Click(object sender, EventArgs e)
        {
            // Once EnableClose has disabled Cancel, any route into this handler simply closes the
            // dialog.
            if (this.m_Cancel.Enabled)
            {
                // Clears the Cancel result the button carries, so the dialog stays open while the
                // question is shown and after a No.
                this.DialogResult = DialogResult.None;

                if (AlertDialog.Show(Resources.StringTable.GetString("QUES_CANCEL"), this.Text,
                                   MessageBoxButtons.YesNo,
                                   MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // After a Yes only the flag and the status text change; the dialog remains
                    // open until the caller closes it.
                    CancelRequired = true;
                    this.m_lblOperationText.Text = Resources.StringTable.GetString("OST_DOWNLOAD_CANCELLING");
                }
            }
            else
                DoClose();
        }

        /// <summary>
        /// Touches controls directly without marshalling, so it must run on the UI thread.
        /// </summary>
        public void EnableClose()
        {
            pictureBox1.Image = Properties.Resources._32_status_green;
            pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;

            this.m_lblOperationText.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.m_lblOperationText.TextAlign = ContentAlignment.MiddleCenter;
            this.m_lblOperationText.Text = Resources.StringTable.GetString("UIM_TITLE_SUCCESS");

            m_lblFrom.Text = "";
            this.m_Cancel.Visible = false;
            this.m_Cancel.Enabled = false;
            this.m_Close.Visible = true;
            this.m_Close.Select();
        }

        /// <summary>
        /// Invoke is called with no arguments because Close takes none.
        /// </summary>
        public void DoClose()
        {
            if (this.InvokeRequired)
            {
                DoCloseCallback d = new DoCloseCallback(DoClose);
                this.Invoke(d);
                return;
            }
            else
                this.Close();
        }

        private void m_Close_Click(object sender, EventArgs e)
        {
            DoClose();
        }

        #region Windows Form Designer generated code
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
            m_lblOperationText = new Label();
            m_Progress = new ProgressBar();
            pictureBox1 = new PictureBox();
            m_lblFrom = new Label();
            m_Cancel = new UI.Controls.SymButton();
            m_Close = new UI.Controls.SymButton();
            m_lblPercent = new Label();
            BaseButtonBar.SuspendLayout();
            ContentArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
            SuspendLayout();
            // 
            // BaseButtonBar
            // 
            BaseButtonBar.Controls.Add(m_Close);
            BaseButtonBar.Controls.Add(m_Cancel);
            BaseButtonBar.Location = new System.Drawing.Point(0, 152);
            BaseButtonBar.Size = new System.Drawing.Size(368, 40);
            // 
            // ContentArea
            // 
            ContentArea.Controls.Add(m_lblOperationText);
            ContentArea.Controls.Add(m_Progress);
            ContentArea.Controls.Add(pictureBox1);
            ContentArea.Controls.Add(m_lblPercent);
            ContentArea.Controls.Add(m_lblFrom);
            ContentArea.Size = new System.Drawing.Size(368, 152);
            // 
            // m_lblOperationText
            // 
            m_lblOperationText.BackColor = System.Drawing.Color.Transparent;
            m_lblOperationText.Location = new System.Drawing.Point(8, 60);
            m_lblOperationText.Name = "m_lblOperationText";
            m_lblOperationText.Size = new System.Drawing.Size(352, 16);
            m_lblOperationText.TabIndex = 0;
            m_lblOperationText.Text = "*Operation text";
            // 
            // m_Progress
            // 
            m_Progress.Location = new System.Drawing.Point(8, 104);
            m_Progress.Name = "m_Progress";
            m_Progress.Size = new System.Drawing.Size(304, 24);
            m_Progress.TabIndex = 1;
            // 
            // pictureBox1
            // 
            pictureBox1.Image = Properties.Resources.ani_fldr2fldr;
            pictureBox1.Location = new System.Drawing.Point(92, 9);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(187, 32);
            pictureBox1.TabIndex = 9;
            pictureBox1.TabStop = false;
            // 
            // m_lblFrom
            // 
            m_lblFrom.BackColor = System.Drawing.Color.Transparent;
            m_lblFrom.Location = new System.Drawing.Point(8, 83);
            m_lblFrom.Name = "m_lblFrom";
            m_lblFrom.Size = new System.Drawing.Size(351, 16);
            m_lblFrom.TabIndex = 3;
            m_lblFrom.Text = "*From";
            // 
            // m_Cancel
            // 
            BaseButtonBar.SetAutoResize508Button(m_Cancel, true);
            m_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            m_Cancel.Location = new System.Drawing.Point(288, 9);
            m_Cancel.Margin = new Padding(3, 2, 3, 2);
            m_Cancel.Name = "m_Cancel";
            m_Cancel.Size = new System.Drawing.Size(75, 25);
            m_Cancel.TabIndex = 2;
            m_Cancel.Text = "*Cancel";
            m_Cancel.UseVisualStyleBackColor = false;
            m_Cancel.Click += new EventHandler(m_Cancel_Click);
            // 
            // m_Close
            // 
            BaseButtonBar.SetAutoResize508Button(m_Close, true);
            m_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            m_Close.Location = new System.Drawing.Point(287, 9);
            m_Close.Margin = new Padding(3, 2, 3, 2);
            m_Close.Name = "m_Close";
            m_Close.Size = new System.Drawing.Size(75, 25);
            m_Close.TabIndex = 1;
            m_Close.Text = "*Close";
            m_Close.UseVisualStyleBackColor = false;
            m_Close.MouseClick += new MouseEventHandler(m_Close_Click);
            // 
            // m_lblPercent
            // 
            m_lblPercent.Location = new System.Drawing.Point(320, 103);
            m_lblPercent.Name = "m_lblPercent";
            m_lblPercent.Size = new System.Drawing.Size(40, 24);
            m_lblPercent.TabIndex = 2;
            m_lblPercent.Text = "0%";
            m_lblPercent.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // DlgDownloadOpenStorageFilesProgress
            // 
            AcceptButton = m_Cancel;
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            CancelButton = m_Cancel;
            ClientSize = new System.Drawing.Size(368, 192);
            ControlBox = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            Name = "DlgDownloadOpenStorageFilesProgress";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Moving... ";
            Load += new EventHandler(CopyProgressDialog_Load);
            BaseButtonBar.ResumeLayout(false);
            ContentArea.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
