using System.Windows.Forms;
namespace VPro.GaldaLia
{
    partial class DlgAddOpenStoragePlugin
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
            this.components = new System.ComponentModel.Container();
            this.m_tbOpenStoragePluginPath = new System.Windows.Forms.TextBox();
            this.m_btnBrowse = new UI.Controls.SymButton();
            this.m_lblOpenStoragePluginPath = new System.Windows.Forms.Label();
            this.m_tbOpenStoragePluginName = new System.Windows.Forms.TextBox();
            this.m_lblOpenStoragePluginName = new System.Windows.Forms.Label();
            this.m_btnCancel = new UI.Controls.SymButton();
            this.m_btnOk = new UI.Controls.SymButton();
            this.m_gbInfoOpenStoragePlugin = new System.Windows.Forms.GroupBox();
            this.m_gbOptionalParameters = new System.Windows.Forms.GroupBox();
            this.m_tbDescription = new System.Windows.Forms.TextBox();
            this.m_lblOpenStoragedescription = new System.Windows.Forms.Label();
            this.m_folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.m_ttextDlgOpenStoragePlugin = new System.Windows.Forms.ToolTip(this.components);
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.m_gbInfoOpenStoragePlugin.SuspendLayout();
            this.m_gbOptionalParameters.SuspendLayout();
            this.SuspendLayout();            
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_btnCancel);
            this.BaseButtonBar.Controls.Add(this.m_btnOk);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 269);
            this.BaseButtonBar.Size = new System.Drawing.Size(580, 40);
            this.BaseButtonBar.TabIndex = 0;            
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_gbOptionalParameters);
            this.ContentArea.Controls.Add(this.m_gbInfoOpenStoragePlugin);
            this.ContentArea.Size = new System.Drawing.Size(580, 269);            
            // m_tbOpenStoragePluginPath
            // 
            this.m_tbOpenStoragePluginPath.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.m_tbOpenStoragePluginPath.Location = new System.Drawing.Point(9, 86);
            this.m_tbOpenStoragePluginPath.Name = "m_tbOpenStoragePluginPath";
            this.m_tbOpenStoragePluginPath.ReadOnly = true;
            this.m_tbOpenStoragePluginPath.Size = new System.Drawing.Size(459, 20);
            this.m_tbOpenStoragePluginPath.TabIndex = 4;
            this.m_tbOpenStoragePluginPath.TextChanged += new System.EventHandler(this.m_tbOpenStoragePluginName_TextChanged);            
            // m_btnBrowse
            // 
            this.m_btnBrowse.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.m_btnBrowse.Location = new System.Drawing.Point(471, 85);
            this.m_btnBrowse.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnBrowse.Name = "m_btnBrowse";
            this.m_btnBrowse.Size = new System.Drawing.Size(95, 23);
            this.m_btnBrowse.TabIndex = 5;
            this.m_btnBrowse.Text = "*Browse...";
            this.m_btnBrowse.UseVisualStyleBackColor = false;
            this.m_btnBrowse.Click += new System.EventHandler(this.m_btnBrowse_Click);            
            // m_lblOpenStoragePluginPath
            // 
            this.m_lblOpenStoragePluginPath.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.m_lblOpenStoragePluginPath.AutoSize = true;
            this.m_lblOpenStoragePluginPath.Location = new System.Drawing.Point(6, 69);
            this.m_lblOpenStoragePluginPath.Name = "m_lblOpenStoragePluginPath";
            this.m_lblOpenStoragePluginPath.Size = new System.Drawing.Size(132, 13);
            this.m_lblOpenStoragePluginPath.TabIndex = 3;
            this.m_lblOpenStoragePluginPath.Text = "*OpenStorage plugin path:";            
            // m_tbOpenStoragePluginName
            // 
            this.m_tbOpenStoragePluginName.Location = new System.Drawing.Point(9, 38);
            this.m_tbOpenStoragePluginName.Name = "m_tbOpenStoragePluginName";
            this.m_tbOpenStoragePluginName.Size = new System.Drawing.Size(452, 20);
            this.m_tbOpenStoragePluginName.TabIndex = 2;
            this.m_tbOpenStoragePluginName.TextChanged += new System.EventHandler(this.m_tbOpenStoragePluginName_TextChanged);            
            // m_lblOpenStoragePluginName
            // 
            this.m_lblOpenStoragePluginName.AutoSize = true;
            this.m_lblOpenStoragePluginName.Location = new System.Drawing.Point(6, 22);
            this.m_lblOpenStoragePluginName.Name = "m_lblOpenStoragePluginName";
            this.m_lblOpenStoragePluginName.Size = new System.Drawing.Size(137, 13);
            this.m_lblOpenStoragePluginName.TabIndex = 1;
            this.m_lblOpenStoragePluginName.Text = "*OpenStorage plugin name:";            
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnCancel, true);
            this.m_btnCancel.Location = new System.Drawing.Point(475, 10);
            this.m_btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(95, 23);
            this.m_btnCancel.TabIndex = 8;
            this.m_btnCancel.Text = "*Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = false;
            this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);            
            // m_btnOk
            // 
            this.m_btnOk.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnOk, true);
            this.m_btnOk.Location = new System.Drawing.Point(377, 10);
            this.m_btnOk.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnOk.Name = "m_btnOk";
            this.m_btnOk.Size = new System.Drawing.Size(95, 23);
            this.m_btnOk.TabIndex = 8;
            this.m_btnOk.Text = "*OK";
            this.m_btnOk.UseVisualStyleBackColor = false;
            this.m_btnOk.Click += new System.EventHandler(this.m_btnOk_Click);            
            // m_gbInfoOpenStoragePlugin
            // 
            this.m_gbInfoOpenStoragePlugin.Controls.Add(this.m_lblOpenStoragePluginName);
            this.m_gbInfoOpenStoragePlugin.Controls.Add(this.m_lblOpenStoragePluginPath);
            this.m_gbInfoOpenStoragePlugin.Controls.Add(this.m_btnBrowse);
            this.m_gbInfoOpenStoragePlugin.Controls.Add(this.m_tbOpenStoragePluginPath);
            this.m_gbInfoOpenStoragePlugin.Controls.Add(this.m_tbOpenStoragePluginName);
            this.m_gbInfoOpenStoragePlugin.Location = new System.Drawing.Point(5, 12);
            this.m_gbInfoOpenStoragePlugin.Name = "m_gbInfoOpenStoragePlugin";
            this.m_gbInfoOpenStoragePlugin.Size = new System.Drawing.Size(569, 116);
            this.m_gbInfoOpenStoragePlugin.TabIndex = 0;
            this.m_gbInfoOpenStoragePlugin.TabStop = false;
            this.m_gbInfoOpenStoragePlugin.Text = "*Please select a folder which is containing all required files for OpenStorage p" +
                "lugin";            
            // m_gbOptionalParameters
            // 
            this.m_gbOptionalParameters.Controls.Add(this.m_tbDescription);
            this.m_gbOptionalParameters.Controls.Add(this.m_lblOpenStoragedescription);
            this.m_gbOptionalParameters.Location = new System.Drawing.Point(5, 134);
            this.m_gbOptionalParameters.Name = "m_gbOptionalParameters";
            this.m_gbOptionalParameters.Size = new System.Drawing.Size(569, 121);
            this.m_gbOptionalParameters.TabIndex = 6;
            this.m_gbOptionalParameters.TabStop = false;
            this.m_gbOptionalParameters.Text = "*Optional parameters";            
            // m_tbDescription
            // 
            this.m_tbDescription.Location = new System.Drawing.Point(9, 39);
            this.m_tbDescription.MaxLength = 500;
            this.m_tbDescription.Multiline = true;
            this.m_tbDescription.Name = "m_tbDescription";
            this.m_tbDescription.Size = new System.Drawing.Size(553, 73);
            this.m_tbDescription.TabIndex = 7;            
            // m_lblOpenStoragedescription
            // 
            this.m_lblOpenStoragedescription.AutoSize = true;
            this.m_lblOpenStoragedescription.Location = new System.Drawing.Point(6, 22);
            this.m_lblOpenStoragedescription.Name = "m_lblOpenStoragedescription";
            this.m_lblOpenStoragedescription.Size = new System.Drawing.Size(63, 13);
            this.m_lblOpenStoragedescription.TabIndex = 7;
            this.m_lblOpenStoragedescription.Text = "Description:";            
            // DlgAddOpenStoragePlugin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(580, 309);            
            this.Name = "DlgAddOpenStoragePlugin";
            this.Text = "*Add OpenStorage Plugin";
            this.Activated += new System.EventHandler(this.DlgAddOpenStoragePlugin_Activated);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.m_gbInfoOpenStoragePlugin.ResumeLayout(false);
            this.m_gbInfoOpenStoragePlugin.PerformLayout();
            this.m_gbOptionalParameters.ResumeLayout(false);
            this.m_gbOptionalParameters.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private TextBox m_tbOpenStoragePluginPath;
        private UI.Controls.SymButton m_btnBrowse;
        private Label m_lblOpenStoragePluginPath;
        private TextBox m_tbOpenStoragePluginName;
        private Label m_lblOpenStoragePluginName;
        private UI.Controls.SymButton m_btnCancel;
        private UI.Controls.SymButton m_btnOk;
        private GroupBox m_gbInfoOpenStoragePlugin;
        private GroupBox m_gbOptionalParameters;
        private TextBox m_tbDescription;
        private Label m_lblOpenStoragedescription;
        private FolderBrowserDialog m_folderBrowserDialog;
        private ToolTip m_ttextDlgOpenStoragePlugin;
       
    }
}
