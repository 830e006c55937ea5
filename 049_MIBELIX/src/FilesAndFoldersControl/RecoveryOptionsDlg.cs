/*
 * Shows restore options for files recovered from a server node and turns the choices into a
 * RestoreOptions value. The user picks the original or an alternate location, a single-folder flag
 * and an overwrite rule. Radio and text events keep the browse controls and the OK button enabled
 * to match that choice. On OK the dialog checks either the alternate UNC path or whether the
 * server's drives exist on this machine, and it closes with DialogResult.OK only when those checks
 * pass. Callers read the result through GetFileRestoreOptions after the dialog has closed with OK.
 */
namespace MIBELIX.FilesAndFoldersControl
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    using MIBELIX.MIBELIXObjects;
    using MIBELIX.UIControl;

    using UI.Controls;

    public class RecoveryOptionsDlg : BaseDialogView
    {
        /// <summary>
        /// Server whose backed-up drives OnOkClick lists when restoring to the original location;
        /// nothing else in the dialog reads it.
        /// </summary>
        private RecoveryServerNode recoveryServerNode;
        private IContainer components;

        public RecoveryOptionsDlg(RecoveryServerNode recoveryServerNode)
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();
            // Original location is checked by default in the designer, so the alternate location
            // controls start disabled to match it.
            this.OnOriginalLocationRadioButtonCheckedChanged(this.originalLocationRadioButton, EventArgs.Empty);

            this.recoveryServerNode = recoveryServerNode;
        }

        /// <summary>
        /// Localization
        /// </summary>
        protected override void Localize()
        {
            // Only the two base buttons are set here; every other control gets its text from
            // ApplyResources in InitializeComponent.
            this.okButton.Text = MIBELIX.UIControl.Properties.Resources.OKText;
            this.cancelButton.Text = MIBELIX.UIControl.Properties.Resources.CancelText;
        }

        /// <summary>
        /// Get Copy options
        /// </summary>
        public RestoreOptions GetFileRestoreOptions()
        {
            RestoreOptions destination = new RestoreOptions();
            destination.RestoreToOriginalLocation = this.originalLocationRadioButton.Checked;
            // The alternate path is resolved only when alternate location is chosen. A trailing
            // backslash is stripped, so "D:\Restore\" becomes "D:\Restore".
            if (!destination.RestoreToOriginalLocation)
            {
                // GetFullPath resolves a relative entry against the process's current directory,
                // so "Restore" becomes that directory plus "\Restore". An empty or malformed entry
                // makes it throw, and with no catch here the exception reaches the caller.
                string fullPath = Path.GetFullPath(this.alternateLocationTextBox.Text.Trim());
                if (fullPath.EndsWith(@"\"))
                {
                    // A drive root follows the same rule, so "D:\" is returned as "D:".
                    fullPath = fullPath.Substring(0, fullPath.Length - 1);
                }

                destination.Location = fullPath;
            }
            // Read for either location; with original location the box is disabled but keeps
            // whatever checked state it last had.
            destination.SingleFolder = this.singleFolderCheckBox.Checked;
            // Skip is reached by elimination when neither Overwrite nor Prompt is checked, which
            // is how the never-overwrite choice maps to a rule.
            if (this.overwriteRadioButton.Checked)
            {
                destination.Overwrite = RestoreOptions.OverwriteRule.Overwrite;
            }
            else
            {
                if (this.promptRadioButton.Checked)
                {
                    destination.Overwrite = RestoreOptions.OverwriteRule.Prompt;
                }
                else
                {
                    destination.Overwrite = RestoreOptions.OverwriteRule.Skip;
                }
            }

            return destination;
        }

        /// <summary>
        /// UpdateUserHighContrastSettings
        /// </summary>
        protected override void HighContrast()
        {
            // Replaces the White background set in InitializeComponent.
            this.BackColor = Color.Black;
        }

        /// <summary>
        /// OnLoad
        /// </summary>
        private void OnRecoveryOptionsDlgLoad(object sender, EventArgs e)
        {
            try
            {
                // Runs after the constructor, so original location is still selected and the
                // TextChanged handler fired by this assignment leaves the OK button alone. Any
                // exception while building the default goes to ErrBox, and the box keeps its
                // designer text.
                this.alternateLocationTextBox.Text = GlobalSettings.Instance.InitialDirectory + @"\" + MIBELIX.UIControl.Properties.Resources.RestoreFolderName;
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        /// <summary>
        /// AlternateLocationRadionButtonCheckedChanged
        /// </summary>
        private void OnAlternateLocationRadionButtonCheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.alternateLocationTextBox.Enabled = true;
                this.singleFolderCheckBox.Enabled = true;
                this.browseButton.Enabled = true;

                // OK needs non-empty text that IsValidDirectory accepts after trimming; the length
                // test uses the untrimmed text, so all-blank input is decided by IsValidDirectory
                // with an empty string.
                this.okButton.Enabled = ((0 < this.alternateLocationTextBox.Text.Length) && this.IsValidDirectory(this.alternateLocationTextBox.Text.Trim()));
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        /// <summary>
        /// OriginalLocationRadioButtonCheckedChanged
        /// </summary>
        private void OnOriginalLocationRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.alternateLocationTextBox.Enabled = false;
                this.singleFolderCheckBox.Enabled = false;
                this.browseButton.Enabled = false;
                // With original location OK is always allowed, because the drive checks wait until
                // OnOkClick.
                this.okButton.Enabled = true;
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        /// <summary>
        /// AlternateLocationTextBoxTextChanged
        /// </summary>
        private void OnAlternateLocationTextBoxTextChanged(object sender, EventArgs e)
        {
            try
            {
                // Typing changes OK only while alternate location is chosen; otherwise the state
                // set by the radio handlers stands.
                if (this.alternateLocationRadionButton.Checked)
                {
                    this.okButton.Enabled = ((0 < this.alternateLocationTextBox.Text.Length) && this.IsValidDirectory(this.alternateLocationTextBox.Text.Trim()));
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        /// <summary>
        /// BrowseButtonClick
        /// </summary>
        private void OnBrowseButtonClick(object sender, EventArgs e)
        {
            try
            {
                string userInput = this.alternateLocationTextBox.Text.Trim();

                // A path starting with \\ is treated as UNC and must pass IsValidUNCPath,
                // otherwise the browser is not opened.
                if (userInput.StartsWith(@"\\") && !this.IsValidUNCPath(userInput))
                {
                    return;
                }

                if (!String.IsNullOrEmpty(userInput))
                {
                    // Seeds the browser with the typed path; with an empty box the dialog keeps
                    // its previous SelectedPath.
                    this.folderBrowserDialog.SelectedPath = userInput;
                }

                if (DialogResult.OK == this.folderBrowserDialog.ShowDialog(this))
                {
                    // Setting Text raises TextChanged, which re-evaluates the OK button for the
                    // chosen folder.
                    this.alternateLocationTextBox.Text = this.folderBrowserDialog.SelectedPath;
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        protected override void OnOkClick(object sender, EventArgs e)
        {
            try
            {
                // Collects server drives that have no matching local drive as a comma-separated
                // list, e.g. "E:\, F:\".
                StringBuilder invalidDrives = new StringBuilder();

                if (this.alternateLocationRadionButton.Checked)
                {
                    string userInput = this.alternateLocationTextBox.Text.Trim();
                    if (userInput.StartsWith(@"\\") && !this.IsValidUNCPath(userInput))
                    {
                        // Returning leaves the dialog open with DialogResult unchanged; beyond the
                        // UNC case the alternate path is not rechecked here.
                        return;
                    }
                }
                else if (this.originalLocationRadioButton.Checked)
                {
                    List<RecoveryDriveNode> driveNodeCollection = FilesAndFoldersSearchEngine.GetDrives(this.recoveryServerNode);

                    // Local drive roots such as "C:\"; a server drive counts as present only when
                    // its node text is exactly equal to one of these strings.
                    string[] localDrives = Directory.GetLogicalDrives();

                    // Becomes true once any server drive matches a local one.
                    bool bIsValidDrive = false;

                    foreach (RecoveryDriveNode driveNode in driveNodeCollection)
                    {
                        bool isLocalDrive = false;

                        for (int i = 0; i < localDrives.Length; i++)
                        {
                            if (localDrives[i] == driveNode.Text)
                            {
                                isLocalDrive = true;
                                bIsValidDrive = true;
                                break;
                            }
                        }

                        if (!isLocalDrive)
                        {
                            // The first name goes in without a separator, and later ones get a
                            // leading comma.
                            if (string.IsNullOrEmpty(invalidDrives.ToString()))
                            {
                                invalidDrives.Append(driveNode.Text);
                            }
                            else
                            {
                                invalidDrives.AppendFormat(", {0}", driveNode.Text);
                            }
                        }
                    }

                    // Example: server drives C:\, E:\ and F:\ against local C:\ and D:\ give
                    // bIsValidDrive true and "E:\, F:\", so the user is asked whether to continue.
                    // With no match, or with no server drives at all, a message is shown and the
                    // dialog stays open.
                    if (!bIsValidDrive)
                    {
                        MsgBox.Show(string.Format(MIBELIX.UIControl.Properties.Resources.InvalidDrive, invalidDrives.ToString()));
                        return;
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(invalidDrives.ToString()))
                        {
                            if (DialogResult.No == MsgBox.Show(string.Format(MIBELIX.UIControl.Properties.Resources.SomeInvalidDrive, invalidDrives.ToString()), Application.ProductName, MessageBoxButtons.YesNo))
                            {
                                return;
                            }
                        }
                    }
                }

                // Reached only when every check passed or the user answered Yes; Cancel closes
                // through its designer-set DialogResult without this method.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }
        /// <summary>
        /// Resource clean up
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only a non-null components container is disposed here; the base call handles the
            // rest of the form.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// originalLocationRadioButton.Checked is set to true before its CheckedChanged handler is
        /// attached, so no handler runs during this method; the constructor calls it afterwards.
        /// overwriteRadioButton starts checked, which makes Overwrite the default rule.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecoveryOptionsDlg));
            this.alternateLocationTextBox = new System.Windows.Forms.TextBox();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.restoreOptionsLabel = new System.Windows.Forms.Label();
            this.originalLocationRadioButton = new System.Windows.Forms.RadioButton();
            this.alternateLocationRadionButton = new System.Windows.Forms.RadioButton();
            this.singleFolderCheckBox = new System.Windows.Forms.CheckBox();
            this.restoreFilesToGroupBox = new System.Windows.Forms.GroupBox();
            this.browseButton = new UI.Controls.SymButton();
            this.overwriteGroupBox = new System.Windows.Forms.GroupBox();
            this.neverOverwriteRadioButton = new System.Windows.Forms.RadioButton();
            this.promptRadioButton = new System.Windows.Forms.RadioButton();
            this.overwriteRadioButton = new System.Windows.Forms.RadioButton();
            this.fileRestoreLabel = new System.Windows.Forms.Label();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.restoreFilesToGroupBox.SuspendLayout();
            this.overwriteGroupBox.SuspendLayout();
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
            this.ContentArea.Controls.Add(this.fileRestoreLabel);
            this.ContentArea.Controls.Add(this.restoreOptionsLabel);
            this.ContentArea.Controls.Add(this.overwriteGroupBox);
            this.ContentArea.Controls.Add(this.restoreFilesToGroupBox);
            resources.ApplyResources(this.ContentArea, "ContentArea");
            // 
            // alternateLocationTextBox
            // 
            resources.ApplyResources(this.alternateLocationTextBox, "alternateLocationTextBox");
            this.alternateLocationTextBox.Name = "alternateLocationTextBox";
            this.alternateLocationTextBox.TextChanged += new System.EventHandler(this.OnAlternateLocationTextBoxTextChanged);
            // 
            // restoreOptionsLabel
            // 
            resources.ApplyResources(this.restoreOptionsLabel, "restoreOptionsLabel");
            this.restoreOptionsLabel.Name = "restoreOptionsLabel";
            // 
            // originalLocationRadioButton
            // 
            resources.ApplyResources(this.originalLocationRadioButton, "originalLocationRadioButton");
            this.originalLocationRadioButton.Checked = true;
            this.originalLocationRadioButton.Name = "originalLocationRadioButton";
            this.originalLocationRadioButton.TabStop = true;
            this.originalLocationRadioButton.UseVisualStyleBackColor = true;
            this.originalLocationRadioButton.CheckedChanged += new System.EventHandler(this.OnOriginalLocationRadioButtonCheckedChanged);
            // 
            // alternateLocationRadionButton
            // 
            resources.ApplyResources(this.alternateLocationRadionButton, "alternateLocationRadionButton");
            this.alternateLocationRadionButton.Name = "alternateLocationRadionButton";
            this.alternateLocationRadionButton.UseVisualStyleBackColor = true;
            this.alternateLocationRadionButton.CheckedChanged += new System.EventHandler(this.OnAlternateLocationRadionButtonCheckedChanged);
            // 
            // singleFolderCheckBox
            // 
            resources.ApplyResources(this.singleFolderCheckBox, "singleFolderCheckBox");
            this.singleFolderCheckBox.Name = "singleFolderCheckBox";
            this.singleFolderCheckBox.UseVisualStyleBackColor = true;
            // 
            // restoreFilesToGroupBox
            // 
            this.restoreFilesToGroupBox.Controls.Add(this.browseButton);
            this.restoreFilesToGroupBox.Controls.Add(this.originalLocationRadioButton);
            this.restoreFilesToGroupBox.Controls.Add(this.singleFolderCheckBox);
            this.restoreFilesToGroupBox.Controls.Add(this.alternateLocationTextBox);
            this.restoreFilesToGroupBox.Controls.Add(this.alternateLocationRadionButton);
            resources.ApplyResources(this.restoreFilesToGroupBox, "restoreFilesToGroupBox");
            this.restoreFilesToGroupBox.Name = "restoreFilesToGroupBox";
            this.restoreFilesToGroupBox.TabStop = false;
            // 
            // browseButton
            // 
            resources.ApplyResources(this.browseButton, "browseButton");
            this.browseButton.Name = "browseButton";
            this.browseButton.UseVisualStyleBackColor = false;
            this.browseButton.Click += new System.EventHandler(this.OnBrowseButtonClick);
            // 
            // overwriteGroupBox
            // 
            this.overwriteGroupBox.Controls.Add(this.neverOverwriteRadioButton);
            this.overwriteGroupBox.Controls.Add(this.promptRadioButton);
            this.overwriteGroupBox.Controls.Add(this.overwriteRadioButton);
            resources.ApplyResources(this.overwriteGroupBox, "overwriteGroupBox");
            this.overwriteGroupBox.Name = "overwriteGroupBox";
            this.overwriteGroupBox.TabStop = false;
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
            // fileRestoreLabel
            // 
            resources.ApplyResources(this.fileRestoreLabel, "fileRestoreLabel");
            this.fileRestoreLabel.Name = "fileRestoreLabel";
            // 
            // RecoveryOptionsDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Name = "RecoveryOptionsDlg";
            this.Load += new System.EventHandler(this.OnRecoveryOptionsDlgLoad);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            this.restoreFilesToGroupBox.ResumeLayout(false);
            this.restoreFilesToGroupBox.PerformLayout();
            this.overwriteGroupBox.ResumeLayout(false);
            this.overwriteGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #region Windows Form Designer Declarations

        /// <summary>
        /// Kept between Browse clicks, so its SelectedPath carries over when the text box is empty.
        /// </summary>
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.Label restoreOptionsLabel;
        private System.Windows.Forms.TextBox alternateLocationTextBox;
        private System.Windows.Forms.RadioButton originalLocationRadioButton;
        private System.Windows.Forms.RadioButton alternateLocationRadionButton;
        private System.Windows.Forms.CheckBox singleFolderCheckBox;
        private System.Windows.Forms.GroupBox restoreFilesToGroupBox;
        private System.Windows.Forms.GroupBox overwriteGroupBox;
        private System.Windows.Forms.RadioButton neverOverwriteRadioButton;
        private System.Windows.Forms.RadioButton promptRadioButton;
        private System.Windows.Forms.RadioButton overwriteRadioButton;
        private System.Windows.Forms.Label fileRestoreLabel;
        private SymButton browseButton;

        #endregion
    }
}
