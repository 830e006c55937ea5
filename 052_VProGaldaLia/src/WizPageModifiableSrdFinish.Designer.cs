using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using UI.Forms;
using UI.Controls;

namespace VPro.GaldaLia
{
    partial class WizPageModifiableSrdFinish
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_labelTitle = new System.Windows.Forms.Label();
            this.m_tbSummary = new System.Windows.Forms.TextBox();
            this.m_lblFinishClickWillCreateSrd = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_labelTitle
            // 
            this.m_labelTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_labelTitle.Location = new System.Drawing.Point(8, 4);
            this.m_labelTitle.Name = "m_labelTitle";
            this.m_labelTitle.Size = new System.Drawing.Size(502, 95);
            this.m_labelTitle.TabIndex = 0;
            this.m_labelTitle.Text = "*Completing the Custom SRD Wizard";
            // 
            // m_tbSummary
            // 
            this.m_tbSummary.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbSummary.BackColor = System.Drawing.SystemColors.Window;
            this.m_tbSummary.Location = new System.Drawing.Point(11, 102);
            this.m_tbSummary.Multiline = true;
            this.m_tbSummary.Name = "m_tbSummary";
            this.m_tbSummary.ReadOnly = true;
            this.m_tbSummary.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.m_tbSummary.Size = new System.Drawing.Size(499, 218);
            this.m_tbSummary.TabIndex = 1;
            this.m_tbSummary.Text = "*Summary goes here";
            this.m_tbSummary.WordWrap = false;
            // 
            // m_lblFinishClickWillCreateSrd
            // 
            this.m_lblFinishClickWillCreateSrd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblFinishClickWillCreateSrd.Location = new System.Drawing.Point(8, 336);
            this.m_lblFinishClickWillCreateSrd.Name = "m_lblFinishClickWillCreateSrd";
            this.m_lblFinishClickWillCreateSrd.Size = new System.Drawing.Size(502, 23);
            this.m_lblFinishClickWillCreateSrd.TabIndex = 2;
            this.m_lblFinishClickWillCreateSrd.Text = "*Pressing the Finish button will start the creation of your custom SRD.";
            // 
            // WizPageModifiableSrdFinish
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_lblFinishClickWillCreateSrd);
            this.Controls.Add(this.m_tbSummary);
            this.Controls.Add(this.m_labelTitle);
            this.Name = "WizPageModifiableSrdFinish";
            this.ShowButtonFinish = true;
            this.ShowButtonNext = false;
            this.ShowHeader = false;
            this.Size = new System.Drawing.Size(549, 387);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


        private Label m_labelTitle;

        private TextBox m_tbSummary;

        private Label m_lblFinishClickWillCreateSrd;

    }
}
