using System;
using System.Collections.Generic;
using System.Text;

namespace VPro.GaldaLia
{
    partial class WizPageSelect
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

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizPageSelect));
            this.m_lblPara1 = new System.Windows.Forms.Label();
            this.m_llTellMeMore = new System.Windows.Forms.LinkLabel();
            this.m_rbEnableProduct = new System.Windows.Forms.RadioButton();
            this.m_rbUninstall = new System.Windows.Forms.RadioButton();
            this.m_rbRemindMe = new System.Windows.Forms.RadioButton();
            this.m_cobRemindMeDays = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // m_lblPara1
            // 
            this.m_lblPara1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblPara1.Location = new System.Drawing.Point(7, 7);
            this.m_lblPara1.Name = "m_lblPara1";
            this.m_lblPara1.Size = new System.Drawing.Size(418, 163);
            this.m_lblPara1.TabIndex = 0;
            this.m_lblPara1.Text = resources.GetString("m_lblPara1.Text");
            this.m_lblPara1.UseMnemonic = false;
            // 
            // m_llTellMeMore
            // 
            this.m_llTellMeMore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_llTellMeMore.AutoSize = true;
            this.m_llTellMeMore.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_llTellMeMore.Location = new System.Drawing.Point(341, 279);
            this.m_llTellMeMore.Name = "m_llTellMeMore";
            this.m_llTellMeMore.Size = new System.Drawing.Size(80, 14);
            this.m_llTellMeMore.TabIndex = 1;
            this.m_llTellMeMore.TabStop = true;
            this.m_llTellMeMore.Text = "*Tell me more...";
            this.m_llTellMeMore.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.TellMeMore_LinkClicked);
            // 
            // m_rbEnableProduct
            // 
            this.m_rbEnableProduct.AutoSize = true;
            this.m_rbEnableProduct.Checked = true;
            this.m_rbEnableProduct.Location = new System.Drawing.Point(10, 180);
            this.m_rbEnableProduct.Name = "m_rbEnableProduct";
            this.m_rbEnableProduct.Size = new System.Drawing.Size(183, 18);
            this.m_rbEnableProduct.TabIndex = 2;
            this.m_rbEnableProduct.TabStop = true;
            this.m_rbEnableProduct.Text = "*&Enable product (Recommended)";
            this.m_rbEnableProduct.UseVisualStyleBackColor = true;
            this.m_rbEnableProduct.CheckedChanged += new System.EventHandler(this.EnableProduct_CheckedChanged);
            // 
            // m_rbUninstall
            // 
            this.m_rbUninstall.AutoSize = true;
            this.m_rbUninstall.Location = new System.Drawing.Point(10, 204);
            this.m_rbUninstall.Name = "m_rbUninstall";
            this.m_rbUninstall.Size = new System.Drawing.Size(109, 18);
            this.m_rbUninstall.TabIndex = 3;
            this.m_rbUninstall.Text = "*&Uninstall product";
            this.m_rbUninstall.UseVisualStyleBackColor = true;
            this.m_rbUninstall.CheckedChanged += new System.EventHandler(this.Uninstall_CheckedChanged);
            // 
            // m_rbRemindMe
            // 
            this.m_rbRemindMe.AutoSize = true;
            this.m_rbRemindMe.Location = new System.Drawing.Point(10, 228);
            this.m_rbRemindMe.Name = "m_rbRemindMe";
            this.m_rbRemindMe.Size = new System.Drawing.Size(200, 18);
            this.m_rbRemindMe.TabIndex = 4;
            this.m_rbRemindMe.Text = "*&Remind me to enable the product in:";
            this.m_rbRemindMe.UseVisualStyleBackColor = true;
            this.m_rbRemindMe.CheckedChanged += new System.EventHandler(this.RemindMe_CheckedChanged);
            // 
            // m_cobRemindMeDays
            // 
            this.m_cobRemindMeDays.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cobRemindMeDays.Enabled = false;
            this.m_cobRemindMeDays.FormattingEnabled = true;
            this.m_cobRemindMeDays.Items.AddRange(new object[] {
            "*1 Day",
            "*2 Days",
            "*1 Week",
            "*2 Weeks"});
            this.m_cobRemindMeDays.Location = new System.Drawing.Point(28, 252);
            this.m_cobRemindMeDays.Name = "m_cobRemindMeDays";
            this.m_cobRemindMeDays.Size = new System.Drawing.Size(121, 22);
            this.m_cobRemindMeDays.TabIndex = 5;
            // 
            // WizPageSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_cobRemindMeDays);
            this.Controls.Add(this.m_rbRemindMe);
            this.Controls.Add(this.m_rbUninstall);
            this.Controls.Add(this.m_rbEnableProduct);
            this.Controls.Add(this.m_llTellMeMore);
            this.Controls.Add(this.m_lblPara1);
            this.HeaderTitle = "*Enable <ProductName> <ProductVersion>";
            this.Name = "WizPageSelect";
            this.Size = new System.Drawing.Size(424, 300);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label m_lblPara1;
        private System.Windows.Forms.LinkLabel m_llTellMeMore;
        private System.Windows.Forms.RadioButton m_rbEnableProduct;
        private System.Windows.Forms.RadioButton m_rbUninstall;
        private System.Windows.Forms.RadioButton m_rbRemindMe;
        private System.Windows.Forms.ComboBox m_cobRemindMeDays;
    }
}
