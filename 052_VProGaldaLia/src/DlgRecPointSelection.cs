/*
 * Hosts a recovery point selection control in a dialog with OK and Cancel buttons. The control
 * fills the content area, and its selection-changed event turns the OK button on or off. Clicking
 * OK asks the control to advance with Next(). If Next() returns false, the dialog stays open.
 * SelectedRestorePointItem reads the choice straight from the hosted control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using VProAuto;
using UI;
using UI.Controls;
using UI.Forms;

namespace VPro.GaldaLia
{
    public class DlgRecPointSelection : VProDialog
    {
        //
        // private data members
        //

        private UCtrlRecPointSelection m_uCtrlRecPointSelection;
        private System.ComponentModel.IContainer components = null;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private UI.Controls.SymButton m_btnOK;
        private UI.Controls.SymButton m_btnCancel;
        
        //
        // public properties
        //
        public RestorePointItem SelectedRestorePointItem
        {
            get
            {
                // Nothing is cached in the dialog, so this returns whatever the control holds when
                // it is read, including after the dialog has closed.
                return m_uCtrlRecPointSelection.SelectedRestorePointItem;
            }
        }
        
        //
        // public methods
        //
        public DlgRecPointSelection (VProConnection vProConn)
            : base(vProConn)
        {
            InitializeComponent();
            // The base class is also given the connection, but the control below is built from
            // this field, so it must be set before that line.
            m_Connection = vProConn;

            m_uCtrlRecPointSelection = new UCtrlRecPointSelection (m_Connection);
            // OK is created disabled in InitializeComponent, so it stays off until the control
            // raises this event with true.
            m_uCtrlRecPointSelection.RecoveryPointSelectionChanged += new UCtrlRecPointSelection.RecoveryPointSelectionHandler (this.SetButtonEnabledState);
            m_uCtrlRecPointSelection.Dock = DockStyle.Fill;
            ContentArea.Controls.Add (m_uCtrlRecPointSelection);
        }

        public override void LocalizeText()
        {
            Text = Resources.StringTable.GetString("TITLE_SELECT_RECOVERY_POINT");
            m_btnOK.Text = Resources.StringTable.GetString("BUTTON_OK");
            m_btnCancel.Text = Resources.StringTable.GetString("BUTTON_CANCEL");
        }

        private void DlgRecPointSelection_Load(object sender, System.EventArgs e)
        {
        }

        //
        // Events
        //
        public void SetButtonEnabledState (bool bEnabled)
        {
            // This is the only place after setup that changes whether OK is enabled.
            m_btnOK.Enabled = bEnabled;
        }
        
        private void m_btnOK_Click(object sender, System.EventArgs e)
        {
            // m_btnOK has DialogResult.OK, which would close the dialog after this handler
            // returns. Resetting it to None when Next() fails keeps the dialog open.
            if (!m_uCtrlRecPointSelection.Next())
            {
                this.DialogResult = DialogResult.None;
            }
        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);

        }

        private void InitializeComponent()
        {
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.m_btnOK = new UI.Controls.SymButton();
            this.m_btnCancel = new UI.Controls.SymButton();
            this.BaseButtonBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_btnOK);
            this.BaseButtonBar.Controls.Add(this.m_btnCancel);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 324);
            this.BaseButtonBar.Size = new System.Drawing.Size(638, 40);
            this.BaseButtonBar.TabIndex = 5;
            // 
            // ContentArea
            // 
            this.ContentArea.Size = new System.Drawing.Size(638, 324);
            // 
            // m_btnOK
            // 
            this.m_btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
								BaseButtonBar.SetAutoResize508Button(this.m_btnOK, true);
            this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnOK.Enabled = false;
            this.m_btnOK.Location = new System.Drawing.Point(475, 10);
            this.m_btnOK.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 23);
            this.m_btnOK.TabIndex = 6;
            this.m_btnOK.Text = "*OK";
            this.m_btnOK.UseVisualStyleBackColor = false;
            this.m_btnOK.Click += new System.EventHandler(this.m_btnOK_Click);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
								BaseButtonBar.SetAutoResize508Button(this.m_btnCancel, true);
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(556, 10);
            this.m_btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 7;
            this.m_btnCancel.Text = "*Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = false;
            // 
            // DlgRecPointSelection
            // 
            this.AcceptButton = this.m_btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(638, 364);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(636, 330);
            this.Name = "DlgRecPointSelection";
            this.Text = "*Select Recovery Point";
            this.Load += new System.EventHandler(this.DlgRecPointSelection_Load);
            this.BaseButtonBar.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
