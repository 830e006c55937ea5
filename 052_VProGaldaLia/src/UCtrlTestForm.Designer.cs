using System.ComponentModel;
using System.Windows.Forms;
using UI.Controls;

namespace VPro.GaldaLia
{
    partial class UCtrlTestForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private Panel pnlBase;
        private SymButton btnOk;
        private SymButton btnRefresh;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlBase = new System.Windows.Forms.Panel();
            this.btnOk = new UI.Controls.SymButton();
            this.btnRefresh = new UI.Controls.SymButton();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.btnRefresh);
            this.BaseButtonBar.Controls.Add(this.btnOk);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 346);
            this.BaseButtonBar.Size = new System.Drawing.Size(479, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.pnlBase);
            this.ContentArea.Size = new System.Drawing.Size(479, 346);
            // 
            // pnlBase
            // 
            this.pnlBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBase.Location = new System.Drawing.Point(0, 0);
            this.pnlBase.Name = "pnlBase";
            this.pnlBase.Size = new System.Drawing.Size(479, 346);
            this.pnlBase.TabIndex = 0;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.btnOk, true);
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(401, 9);
            this.btnOk.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 25);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "*&OK";
            this.btnOk.UseVisualStyleBackColor = false;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.btnRefresh, true);
            this.btnRefresh.Location = new System.Drawing.Point(320, 9);
            this.btnRefresh.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(75, 25);
            this.btnRefresh.TabIndex = 3;
            this.btnRefresh.Text = "&Refresh";
            this.btnRefresh.UseVisualStyleBackColor = false;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // UCtrlTestForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnOk;
            this.ClientSize = new System.Drawing.Size(479, 386);
            this.Name = "UCtrlTestForm";
            this.Text = "User Control Test Dialog - ";
            this.Activated += new System.EventHandler(this.UCtrlTestForm_Activated);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
