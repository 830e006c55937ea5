/*
 * Modal dialog that collects a restore destination folder, a single-folder flag, and an overwrite
 * rule, then hands them back as a RestoreOptions. On load, the text box is filled with
 * GlobalSettings' initial directory plus a folder name from resources. Every edit re-checks
 * whether OK is enabled, and Browse seeds a folder browser with the current text. OK closes with
 * DialogResult.OK unless the text is a UNC path that IsValidUNCPath rejects. The caller then calls
 * GetFileRestoreOptions, which turns the control values into the result. The designer gives Cancel
 * DialogResult.Cancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using MIBELIX.UIControl;
using System.IO;
using GlobalSettings = MIBELIX.UIControl.GlobalSettings;

namespace MIBELIX.SharePointControl
{
    /// <summary>
    /// This dialog lets the user choose the restore location, whether to restore
    /// into a single folder, and how existing files are overwritten.
    /// </summary>
    public class RecoveryOptionsDlg : MIBELIX.UIControl.BaseDialogView
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton neverOverwriteRadioButton;
        private System.Windows.Forms.RadioButton promptRadioButton;
        private System.Windows.Forms.RadioButton overwriteRadioButton;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox singleFolderCheckBox;
        private System.Windows.Forms.TextBox restoreOptionTextBox;
        private System.Windows.Forms.Button browseButton;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;

        public RecoveryOptionsDlg()
        {
            //
            // Required for Windows Form Designer support
            //
		    InitializeComponent();
        }

        protected override void Localize()
        {
            okButton.Text = MIBELIX.UIControl.Properties.Resources.OKText;
            cancelButton.Text = MIBELIX.UIControl.Properties.Resources.CancelText;
        }

        public MIBELIX.MIBELIXObjects.RestoreOptions GetFileRestoreOptions()
        {
            MIBELIX.MIBELIXObjects.RestoreOptions restoreOptions = new MIBELIX.MIBELIXObjects.RestoreOptions();
            // GetFullPath resolves a relative path against the current directory and throws on an
            // empty path. For example, " C:\Restore\ " is trimmed, resolved, and then cut to
            // "C:\Restore". A drive root such as "C:\" becomes "C:".
            string restorationFolder = Path.GetFullPath(this.restoreOptionTextBox.Text.Trim());
            if(restorationFolder.EndsWith(@"\"))
            {
                restorationFolder = restorationFolder.Substring(0,restorationFolder.Length - 1);
            }
            restoreOptions.Location = restorationFolder;
            restoreOptions.SingleFolder = this.singleFolderCheckBox.Checked;

            // The designer checks the overwrite button by default. If neither overwrite nor prompt
            // is checked, the rule falls through to never.
            if (this.overwriteRadioButton.Checked)
                restoreOptions.Overwrite = MIBELIX.MIBELIXObjects.RestoreOptions.OverwriteRule.OverwriteObjectsServer;
            else if (this.promptRadioButton.Checked)
                restoreOptions.Overwrite = MIBELIX.MIBELIXObjects.RestoreOptions.OverwriteRule.OverwritePromptUser;
            else
                restoreOptions.Overwrite = MIBELIX.MIBELIXObjects.RestoreOptions.OverwriteRule.OverwriteNever;

            return restoreOptions;
        }

        protected override void HighContrast()
        {
            // Only the form background changes; the labels and group boxes keep the white
            // background set in the designer.
            this.BackColor = System.Drawing.Color.Black;
        }

        protected override void OnLoad(object sender, System.EventArgs e)
        {
            try
			{
				//get the default restore location
				this.restoreOptionTextBox.Text = GlobalSettings.Instance.InitialDirectory + "\\" + MIBELIX.UIControl.Properties.Resources.RestoreFolderName;
			}
			catch(Exception ex)
			{
				ErrBox.Show(ex);
			}
        }
        private void OnBrowseButtonClick(object sender, System.EventArgs e)
        {
            try
            {
                string currentPath = restoreOptionTextBox.Text.Trim();

                //If the path is a UNC path that is invalid, stop Restore from being performed
                if ((currentPath.StartsWith(@"\\")) &&
                    (!this.IsValidUNCPath(currentPath)))
                {
                    // Here a rejected UNC path just means the folder browser is not opened.
                    return;
                }

                // Empty text leaves whatever path the browser last held.
                if (currentPath.Length != 0)
                {
                    this.folderBrowserDialog.SelectedPath = currentPath;
                }

                if (this.folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Setting Text fires OnTextBoxTextChanged, so the OK button is re-evaluated
                    // for the chosen folder.
                    this.restoreOptionTextBox.Text = this.folderBrowserDialog.SelectedPath;
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        private void OnTextBoxTextChanged(object sender, System.EventArgs e)
        {
            try
            {
                string restoreTextBoxValue = this.restoreOptionTextBox.Text.Trim(); ;
                // The length test uses the untrimmed text, so whitespace-only text passes it and
                // an empty string goes to IsValidDirectory.
                this.okButton.Enabled = ((this.restoreOptionTextBox.Text.Length > 0) && IsValidDirectory(restoreTextBoxValue));
            }
            catch(Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        protected override void OnOkClick(object sender, EventArgs e)
        {
            try
            {
                string restorationFolder = restoreOptionTextBox.Text.Trim();

                //If the path is a UNC path that is invalid, stop Restore from being performed
                if ((restorationFolder.StartsWith(@"\\")) &&
                    (!this.IsValidUNCPath(restorationFolder)))
                {
                    // The dialog stays open with DialogResult unchanged, so the user can edit the
                    // path.
                    return;
                }

                // Setting DialogResult before Close is what ShowDialog returns to the caller, who
                // then reads GetFileRestoreOptions.
                this.DialogResult = DialogResult.OK;

                this.Close();
            }
            catch(Exception ex)
            {
                ErrBox.Show(ex);
            }
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecoveryOptionsDlg));
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.neverOverwriteRadioButton = new System.Windows.Forms.RadioButton();
            this.promptRadioButton = new System.Windows.Forms.RadioButton();
            this.overwriteRadioButton = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.singleFolderCheckBox = new System.Windows.Forms.CheckBox();
            this.restoreOptionTextBox = new System.Windows.Forms.TextBox();
            this.browseButton = new System.Windows.Forms.Button();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.BaseButtonBar.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            BaseButtonBar.SetAutoResize508Button(this.cancelButton, true);
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            // 
            // okButton
            // 
            BaseButtonBar.SetAutoResize508Button(this.okButton, true);
            resources.ApplyResources(this.okButton, "okButton");
            // 
            // BaseButtonBar
            // 
            resources.ApplyResources(this.BaseButtonBar, "BaseButtonBar");
            // 
            // ContentArea
            // 
            resources.ApplyResources(this.ContentArea, "ContentArea");
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.White;
            this.label3.Name = "label3";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.White;
            this.groupBox2.Controls.Add(this.neverOverwriteRadioButton);
            this.groupBox2.Controls.Add(this.promptRadioButton);
            this.groupBox2.Controls.Add(this.overwriteRadioButton);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // neverOverwriteRadioButton
            // 
            resources.ApplyResources(this.neverOverwriteRadioButton, "neverOverwriteRadioButton");
            this.neverOverwriteRadioButton.Name = "neverOverwriteRadioButton";
            this.neverOverwriteRadioButton.UseVisualStyleBackColor = true;
            // 
            // promptRadioButton
            // 
            resources.ApplyResources(this.promptRadioButton, "promptRadioButton");
            this.promptRadioButton.Name = "promptRadioButton";
            this.promptRadioButton.UseVisualStyleBackColor = true;
            // 
            // overwriteRadioButton
            // 
            resources.ApplyResources(this.overwriteRadioButton, "overwriteRadioButton");
            this.overwriteRadioButton.Checked = true;
            this.overwriteRadioButton.Name = "overwriteRadioButton";
            this.overwriteRadioButton.TabStop = true;
            this.overwriteRadioButton.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.White;
            this.groupBox1.Controls.Add(this.singleFolderCheckBox);
            this.groupBox1.Controls.Add(this.restoreOptionTextBox);
            this.groupBox1.Controls.Add(this.browseButton);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // singleFolderCheckBox
            // 
            resources.ApplyResources(this.singleFolderCheckBox, "singleFolderCheckBox");
            this.singleFolderCheckBox.Name = "singleFolderCheckBox";
            this.singleFolderCheckBox.UseVisualStyleBackColor = true;
            // 
            // restoreOptionTextBox
            // 
            resources.ApplyResources(this.restoreOptionTextBox, "restoreOptionTextBox");
            this.restoreOptionTextBox.Name = "restoreOptionTextBox";
            this.restoreOptionTextBox.TextChanged += new System.EventHandler(this.OnTextBoxTextChanged);
            // 
            // browseButton
            // 
            resources.ApplyResources(this.browseButton, "browseButton");
            this.browseButton.Name = "browseButton";
            this.browseButton.UseVisualStyleBackColor = true;
            this.browseButton.Click += new System.EventHandler(this.OnBrowseButtonClick);
            // 
            // RecoveryOptionsDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label3);
            this.Name = "RecoveryOptionsDlg";
            this.Controls.SetChildIndex(this.ContentArea, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.BaseButtonBar, 0);
            this.BaseButtonBar.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
