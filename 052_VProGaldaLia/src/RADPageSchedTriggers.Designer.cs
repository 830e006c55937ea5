#pragma warning disable 1591

using System;
using System.Windows.Forms;

namespace VPro.GaldaLia
{
    public partial class RADPageSchedTriggers
    {

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // free os resources
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);     // fire up the base form's dispose function
        }
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_cbApplication = new System.Windows.Forms.CheckBox();
            this.m_cbUserLogoff = new System.Windows.Forms.CheckBox();
            this.m_lMegaBytes = new System.Windows.Forms.Label();
            this.m_udMaxChanges = new System.Windows.Forms.NumericUpDown();
            this.m_cbDriveChanges = new System.Windows.Forms.CheckBox();
            this.m_cbUserLogon = new System.Windows.Forms.CheckBox();
            this.m_lTriggerDesc = new System.Windows.Forms.Label();
            this.m_btnSelect = new UI.Controls.PelvetroButton();
            this.m_cbApplicationInstall = new System.Windows.Forms.CheckBox();
            this.m_lblNoApplications = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_udMaxChanges)).BeginInit();
            this.SuspendLayout();
            //
            // m_cbApplication
            //
            this.m_cbApplication.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cbApplication.AutoSize = true;
            this.m_cbApplication.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_cbApplication.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_cbApplication.Location = new System.Drawing.Point(28, 80);
            this.m_cbApplication.Name = "m_cbApplication";
            this.m_cbApplication.Size = new System.Drawing.Size(207, 19);
            this.m_cbApplication.TabIndex = 3;
            this.m_cbApplication.Text = "*Specified applications are &launched";
            this.m_cbApplication.CheckedChanged += new System.EventHandler(this.m_cbApplication_CheckedChanged);
            //
            // m_cbUserLogoff
            //
            this.m_cbUserLogoff.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cbUserLogoff.AutoSize = true;
            this.m_cbUserLogoff.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_cbUserLogoff.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_cbUserLogoff.Location = new System.Drawing.Point(28, 166);
            this.m_cbUserLogoff.Name = "m_cbUserLogoff";
            this.m_cbUserLogoff.Size = new System.Drawing.Size(212, 19);
            this.m_cbUserLogoff.TabIndex = 6;
            this.m_cbUserLogoff.Text = "*Any user logs o&ff from the computer";
            this.m_cbUserLogoff.CheckedChanged += new System.EventHandler(this.OnChanged);
            //
            // m_lMegaBytes
            //
            this.m_lMegaBytes.AutoSize = true;
            this.m_lMegaBytes.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lMegaBytes.Location = new System.Drawing.Point(122, 219);
            this.m_lMegaBytes.Name = "m_lMegaBytes";
            this.m_lMegaBytes.Size = new System.Drawing.Size(26, 14);
            this.m_lMegaBytes.TabIndex = 0;
            this.m_lMegaBytes.Text = "*MB";
            //
            // m_udMaxChanges
            //
            this.m_udMaxChanges.Location = new System.Drawing.Point(47, 216);
            this.m_udMaxChanges.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.m_udMaxChanges.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.m_udMaxChanges.Name = "m_udMaxChanges";
            this.m_udMaxChanges.Size = new System.Drawing.Size(72, 20);
            this.m_udMaxChanges.TabIndex = 8;
            this.m_udMaxChanges.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_udMaxChanges.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.m_udMaxChanges.ValueChanged += new System.EventHandler(this.OnChanged);
            //
            // m_cbDriveChanges
            //
            this.m_cbDriveChanges.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cbDriveChanges.AutoSize = true;
            this.m_cbDriveChanges.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_cbDriveChanges.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_cbDriveChanges.Location = new System.Drawing.Point(28, 194);
            this.m_cbDriveChanges.Name = "m_cbDriveChanges";
            this.m_cbDriveChanges.Size = new System.Drawing.Size(207, 19);
            this.m_cbDriveChanges.TabIndex = 7;
            this.m_cbDriveChanges.Text = "*The data &added to a drive exceeds:";
            this.m_cbDriveChanges.CheckedChanged += new System.EventHandler(this.OnChanged);
            //
            // m_cbUserLogon
            //
            this.m_cbUserLogon.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cbUserLogon.AutoSize = true;
            this.m_cbUserLogon.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_cbUserLogon.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_cbUserLogon.Location = new System.Drawing.Point(28, 138);
            this.m_cbUserLogon.Name = "m_cbUserLogon";
            this.m_cbUserLogon.Size = new System.Drawing.Size(197, 19);
            this.m_cbUserLogon.TabIndex = 5;
            this.m_cbUserLogon.Text = "*Any user logs &on to the computer";
            this.m_cbUserLogon.CheckedChanged += new System.EventHandler(this.OnChanged);
            //
            // m_lTriggerDesc
            //
            this.m_lTriggerDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lTriggerDesc.Location = new System.Drawing.Point(21, 14);
            this.m_lTriggerDesc.Name = "m_lTriggerDesc";
            this.m_lTriggerDesc.Size = new System.Drawing.Size(358, 40);
            this.m_lTriggerDesc.TabIndex = 1;
            this.m_lTriggerDesc.Text = "*In addition to the scheduled backup, create a backup recovery point in response" +
                " to the following event triggers:";
            //
            // m_btnSelect
            //
            this.m_btnSelect.AutoSize = true;
            this.m_btnSelect.Location = new System.Drawing.Point(47, 103);
            this.m_btnSelect.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnSelect.Name = "m_btnSelect";
            this.m_btnSelect.Size = new System.Drawing.Size(75, 24);
            this.m_btnSelect.TabIndex = 4;
            this.m_btnSelect.Text = "*Select...";
            this.m_btnSelect.UseVisualStyleBackColor = false;
            this.m_btnSelect.Click += new System.EventHandler(this.m_btnSelect_Click);
            //
            // m_cbApplicationInstall
            //
            this.m_cbApplicationInstall.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cbApplicationInstall.AutoSize = true;
            this.m_cbApplicationInstall.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_cbApplicationInstall.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_cbApplicationInstall.Location = new System.Drawing.Point(28, 55);
            this.m_cbApplicationInstall.Name = "m_cbApplicationInstall";
            this.m_cbApplicationInstall.Size = new System.Drawing.Size(176, 19);
            this.m_cbApplicationInstall.TabIndex = 2;
            this.m_cbApplicationInstall.Text = "*Any application gets &installed";
            //
            // m_lblNoApplications
            //
            this.m_lblNoApplications.AutoSize = true;
            this.m_lblNoApplications.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblNoApplications.Location = new System.Drawing.Point(161, 108);
            this.m_lblNoApplications.Name = "m_lblNoApplications";
            this.m_lblNoApplications.Size = new System.Drawing.Size(127, 14);
            this.m_lblNoApplications.TabIndex = 9;
            this.m_lblNoApplications.Text = " No applications selected";
            //
            // RADPageSchedTriggers
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_lblNoApplications);
            this.Controls.Add(this.m_cbApplicationInstall);
            this.Controls.Add(this.m_btnSelect);
            this.Controls.Add(this.m_cbApplication);
            this.Controls.Add(this.m_cbUserLogoff);
            this.Controls.Add(this.m_lMegaBytes);
            this.Controls.Add(this.m_udMaxChanges);
            this.Controls.Add(this.m_cbDriveChanges);
            this.Controls.Add(this.m_cbUserLogon);
            this.Controls.Add(this.m_lTriggerDesc);
            this.HeaderDescription = "UIM_TAB_TITLE_SCHEDULING";
            this.HeaderTitle = "RAD_TITLE_GENERAL";
            this.Name = "RADPageSchedTriggers";
            this.PageGroup = "TAB_AGENTPP_DEFAULTS";
            this.PageTitle = "UIM_TAB_TITLE_SCHEDULING";
            this.Size = new System.Drawing.Size(400, 299);
            this.Load += new System.EventHandler(this.RADPageSchedTriggers_Load);
            ((System.ComponentModel.ISupportInitialize)(this.m_udMaxChanges)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #region Variables

        private System.ComponentModel.IContainer components;
        private CheckBox m_cbApplication;
        private CheckBox m_cbUserLogoff;
        private Label m_lMegaBytes;
        private NumericUpDown m_udMaxChanges;
        private CheckBox m_cbDriveChanges;
        private CheckBox m_cbUserLogon;
        private Label m_lTriggerDesc;
        private UI.Controls.PelvetroButton m_btnSelect;
        private CheckBox m_cbApplicationInstall;
        private Label m_lblNoApplications;
        #endregion

    }
}

#pragma warning restore 1591
