namespace MIBELIX.GranularRestore
{
    partial class OpenRecoveryPointsDlg
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.RadioButton useLatestRadioButton;
        private System.Windows.Forms.RadioButton useAlternateRadioButton;
        private System.Windows.Forms.TextBox systemIndexTextBox;
        protected System.Windows.Forms.Label systemIndexFilenameLabel;
        protected UI.Controls.SymButton browseSymButton;
        private System.Windows.Forms.RadioButton useAnotherComputersRadioButton;
        private MIBELIX.UIControl.CustomDataGridView computerCustomGridViewList;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.DataGridViewTextBoxColumn computerName;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private UI.Controls.SymButton browseImageLocationButton;
        private System.Windows.Forms.TextBox imageLocationTextBox;
        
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OpenRecoveryPointsDlg));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.useLatestRadioButton = new System.Windows.Forms.RadioButton();
            this.useAlternateRadioButton = new System.Windows.Forms.RadioButton();
            this.systemIndexTextBox = new System.Windows.Forms.TextBox();
            this.systemIndexFilenameLabel = new System.Windows.Forms.Label();
            this.browseSymButton = new UI.Controls.SymButton();
            this.useAnotherComputersRadioButton = new System.Windows.Forms.RadioButton();
            this.computerCustomGridViewList = new MIBELIX.UIControl.CustomDataGridView();
            this.computerName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.browseImageLocationButton = new UI.Controls.SymButton();
            this.imageLocationTextBox = new System.Windows.Forms.TextBox();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.computerCustomGridViewList)).BeginInit();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.BaseButtonBar.SetAutoResize508Button(this.cancelButton, true);
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            // 
            // okButton
            // 
            this.BaseButtonBar.SetAutoResize508Button(this.okButton, true);
            resources.ApplyResources(this.okButton, "okButton");
            // 
            // BaseButtonBar
            // 
            resources.ApplyResources(this.BaseButtonBar, "BaseButtonBar");
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.browseImageLocationButton);
            this.ContentArea.Controls.Add(this.imageLocationTextBox);
            this.ContentArea.Controls.Add(this.computerCustomGridViewList);
            this.ContentArea.Controls.Add(this.useAnotherComputersRadioButton);
            this.ContentArea.Controls.Add(this.useAlternateRadioButton);
            this.ContentArea.Controls.Add(this.systemIndexTextBox);
            this.ContentArea.Controls.Add(this.systemIndexFilenameLabel);
            this.ContentArea.Controls.Add(this.browseSymButton);
            this.ContentArea.Controls.Add(this.useLatestRadioButton);
            resources.ApplyResources(this.ContentArea, "ContentArea");
            // 
            // useLatestRadioButton
            // 
            resources.ApplyResources(this.useLatestRadioButton, "useLatestRadioButton");
            this.useLatestRadioButton.Name = "useLatestRadioButton";
            this.useLatestRadioButton.UseVisualStyleBackColor = true;
            this.useLatestRadioButton.CheckedChanged += new System.EventHandler(this.OnRadioButtonCheckedChanged);
            // 
            // useAlternateRadioButton
            // 
            resources.ApplyResources(this.useAlternateRadioButton, "useAlternateRadioButton");
            this.useAlternateRadioButton.Name = "useAlternateRadioButton";
            this.useAlternateRadioButton.UseVisualStyleBackColor = true;
            this.useAlternateRadioButton.CheckedChanged += new System.EventHandler(this.OnRadioButtonCheckedChanged);
            // 
            // systemIndexTextBox
            // 
            resources.ApplyResources(this.systemIndexTextBox, "systemIndexTextBox");
            this.systemIndexTextBox.Name = "systemIndexTextBox";
            this.systemIndexTextBox.TextChanged += new System.EventHandler(this.OnSystemIndexTextChanged);
            // 
            // systemIndexFilenameLabel
            // 
            resources.ApplyResources(this.systemIndexFilenameLabel, "systemIndexFilenameLabel");
            this.systemIndexFilenameLabel.Name = "systemIndexFilenameLabel";
            // 
            // browseSymButton
            // 
            resources.ApplyResources(this.browseSymButton, "browseSymButton");
            this.browseSymButton.MinimumSize = new System.Drawing.Size(96, 23);
            this.browseSymButton.Name = "browseSymButton";
            this.browseSymButton.UseVisualStyleBackColor = false;
            this.browseSymButton.Click += new System.EventHandler(this.OnBrowseButtonClick);
            // 
            // useAnotherComputersRadioButton
            // 
            resources.ApplyResources(this.useAnotherComputersRadioButton, "useAnotherComputersRadioButton");
            this.useAnotherComputersRadioButton.Name = "useAnotherComputersRadioButton";
            this.useAnotherComputersRadioButton.UseVisualStyleBackColor = true;
            this.useAnotherComputersRadioButton.CheckedChanged += new System.EventHandler(this.OnRadioButtonCheckedChanged);
            // 
            // computerCustomGridViewList
            // 
            this.computerCustomGridViewList.AllowUserToAddRows = false;
            this.computerCustomGridViewList.AllowUserToDeleteRows = false;
            this.computerCustomGridViewList.AllowUserToResizeColumns = false;
            this.computerCustomGridViewList.AllowUserToResizeRows = false;
            this.computerCustomGridViewList.BackgroundColor = System.Drawing.Color.White;
            this.computerCustomGridViewList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.computerCustomGridViewList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.computerCustomGridViewList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.computerCustomGridViewList, "computerCustomGridViewList");
            this.computerCustomGridViewList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.computerCustomGridViewList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.computerName});
            this.computerCustomGridViewList.MultiSelect = false;
            this.computerCustomGridViewList.Name = "computerCustomGridViewList";
            this.computerCustomGridViewList.RowHeadersVisible = false;
            this.computerCustomGridViewList.RowTemplate.Height = 19;
            this.computerCustomGridViewList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.computerCustomGridViewList.ShowEditingIcon = false;
            this.computerCustomGridViewList.StandardTab = true;
            // 
            // computerName
            // 
            this.computerName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.computerName, "computerName");
            this.computerName.Name = "computerName";
            this.computerName.ReadOnly = true;
            // 
            // openFileDialog
            // 
            resources.ApplyResources(this.openFileDialog, "openFileDialog");
            // 
            // folderBrowserDialog
            // 
            resources.ApplyResources(this.folderBrowserDialog, "folderBrowserDialog");
            // 
            // browseImageLocationButton
            // 
            resources.ApplyResources(this.browseImageLocationButton, "browseImageLocationButton");
            this.browseImageLocationButton.Name = "browseImageLocationButton";
            this.browseImageLocationButton.UseVisualStyleBackColor = false;
            this.browseImageLocationButton.Click += new System.EventHandler(this.OnBrowseImageLocationButtonClick);
            // 
            // imageLocationTextBox
            // 
            resources.ApplyResources(this.imageLocationTextBox, "imageLocationTextBox");
            this.imageLocationTextBox.Name = "imageLocationTextBox";
            this.imageLocationTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnImageLocationTextBoxKeyUp);
            // 
            // OpenRecoveryPointsDlg
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.KeyPreview = true;
            this.Name = "OpenRecoveryPointsDlg";
            this.Load += new System.EventHandler(this.OnOpenRecoveryPointsDlgLoad);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OpenRecoveryPointsDlg_KeyDown);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.computerCustomGridViewList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
