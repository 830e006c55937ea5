/*
 * Wizard page where the user picks the source media for the modifiable SRD wizard: a local folder,
 * a UNC share or an .iso file. On Load it clears the wizard's SourceLocation and fills the
 * localized strings. It then prefills the path with the LOR destination if IsLorInstalled reports
 * one and the user agrees, or else with the first CD drive that IsValidSrd accepts. Editing the
 * text box enables Next by a quick shape check and switches the browse control between folder and
 * file mode. Next does the real validation, connecting to a share if needed, runs the LOR boot
 * check in SetupLor mode, and only then calls SelectSrd and records SourceLocation.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using VPro.GaldaLia.Resources;
using UI;
using UI.Themes;
using UI.Forms;
using System.Linq;
using System.Text;

namespace VPro.GaldaLia
{
    public class WizPageModifiableSrdSource : RandomAccessOrWizardBasePage
    {
        /// <summary>
        /// Assigned from WizParent in Activate and OnLoad and null before then, which is why
        /// Activate, the TextChanged handler and EnablePage test it before calling
        /// UpdatePageButtons.
        /// </summary>
        private WizardModifiableSrd parentWizard;
        private const string ISO_EXTENSION = ".iso";
        /// <summary>
        /// These two codes are looked for as substrings of an exception's Message text in Next, not
        /// compared with an error code: the warning one lets the user continue or cancel, and the
        /// blocked one closes the wizard.
        /// </summary>
        private const string LOR_SETUP_BOOT_WARNING_CODE = "0xECA31B72";
        private const string LOR_SETUP_BOOT_BLOCKED_CODE = "0xECA31B71";
        /// <summary>
        /// Set by LoadStrings to LABEL_BIT formatted with "64" or "32", and inserted into most of
        /// Next's error messages; if OsArchitecture returns neither value it stays null.
        /// </summary>
        private string stringBit;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label m_SourceSrdLocation;
        private System.Windows.Forms.TextBox m_tbSourceFolder;
        private System.Windows.Forms.FolderBrowserDialog m_FolderBrowserDialog;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label m_Note;
        private UCtrlModifiableSRDSourceBrowse uCtrlDestinationBrowseButton;
        private System.Windows.Forms.OpenFileDialog m_OpenFileDialog;
        /// <summary>
        /// Left empty; the page's text is filled by LoadStrings when the Load event fires.
        /// </summary>
        public override void LocalizeText()
        {
        }
        /// <summary>
        /// Reads m_SreApiWrapper through parentWizard, so it can only run after OnLoad has assigned
        /// parentWizard.
        /// </summary>
        private void LoadStrings()
        {
            this.HeaderTitle = StringTable.GetString("UIM_TITLE_SOURCE_LOCATION");
            this.HeaderDescription = StringTable.GetString("LABEL_SELECT_SOURCE_RECOVERY_ENVIRONMENT_LOCATION_SUBTITLE");
            m_SourceSrdLocation.Text = StringTable.GetString("UIM_SELECT_SOURCE_RECOVERY_ENVIRONMENT_LOCATION");
            // OsArchitecture is queried once per comparison; if neither branch matches, stringBit
            // keeps its previous value and the note is formatted with that.
            if (this.parentWizard.m_SreApiWrapper.OsArchitecture() == SreAPICom.eSRE_OSARCHITECTURE.eSRE_OSARCHITECTURE_64BIT)
            {
                this.stringBit = StringTable.Format("LABEL_BIT", (object)"64");
            }
            else if (this.parentWizard.m_SreApiWrapper.OsArchitecture() == SreAPICom.eSRE_OSARCHITECTURE.eSRE_OSARCHITECTURE_32BIT)
            {
                this.stringBit = StringTable.Format("LABEL_BIT", (object)"32");
            }
            m_Note.Text = StringTable.Format("UIM_MODSRD_SOURCE_NOTE", (object)this.stringBit);
            uCtrlDestinationBrowseButton.BrowseButtonText = StringTable.GetString("BUTTON_BROWSE_O");
         } 
        /// <summary>
        /// The text box starts empty, so Next stays disabled until a path is filled in or typed.
        /// </summary>
        public WizPageModifiableSrdSource()
        {
            InitializeComponent();
            m_tbSourceFolder.Text = string.Empty;
        }
        /// <summary>
        /// Runs each time the page becomes current. With an empty path it forces Next off and
        /// refreshes the wizard buttons; with text already present it leaves Next as the
        /// TextChanged handler last set it.
        /// </summary>
        public override void Activate()
        {
            this.parentWizard = (WizardModifiableSrd)this.WizParent;
            if (string.IsNullOrEmpty(m_tbSourceFolder.Text))
            {
                EnableButtonNext = false;
                if (this.parentWizard != null)
                {
                    this.parentWizard.UpdatePageButtons();
                }
            }
        }
        private void OnLoad(object sender, EventArgs e)
        {
            this.parentWizard = (WizardModifiableSrd)this.WizParent;
            // SourceLocation is cleared here and assigned again only when Next reaches a SelectSrd
            // call that does not throw.
            this.parentWizard.m_wizardSettings.SourceLocation = null;
            LoadStrings();

            // If the user answers No, the box stays empty and the CD drive search below runs
            // instead.
            if (this.parentWizard.m_SreApiWrapper.IsLorInstalled())
            {
                 string strMessage = StringTable.GetString("QUES_CONFIRM_LOR_REINSTALL");
                 string sourceFolderPath = this.parentWizard.m_SreApiWrapper.GetLorDestination();

                 if (System.Windows.Forms.DialogResult.Yes == AlertDialog.Show(this, strMessage, this.ParentForm.Text,
                     MessageBoxButtons.YesNo, MessageBoxIcon.Information))
                 {
                     m_tbSourceFolder.Text = sourceFolderPath;
                 }
            }

            // Check if SR Disk is present
            if (string.IsNullOrEmpty(m_tbSourceFolder.Text))
            {
                // Drives are probed in the order GetCdDrives returns them and the first one
                // IsValidSrd accepts is taken; if none passes, the box stays empty and Next stays
                // disabled.
                string[] cdRomDrives;
                cdRomDrives = this.parentWizard.m_SreApiWrapper.GetCdDrives().ToArray();
                foreach (string cdRomDrive in cdRomDrives)
                {
                    if (this.parentWizard.m_SreApiWrapper.IsValidSrd(cdRomDrive))
                    {
                        m_tbSourceFolder.Text = cdRomDrive;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Enables Next only when the trimmed text starts with two backslashes or the text is at
        /// least two characters long and contains a colon anywhere. For example "C:" and "\\srv"
        /// enable it, while "C" or "media" disable it. The browse mode is recomputed only in the
        /// enabling case.
        /// </summary>
        private void m_tbSourceFolder_TextChange(object sender, System.EventArgs e)
        {
            bool enableNextButton = false;
            if (m_tbSourceFolder.Text.Trim().StartsWith("\\\\") ||
                (2 <= m_tbSourceFolder.Text.Length &&
                 m_tbSourceFolder.Text.Contains(":")))
            {
                enableNextButton = true;
                uCtrlDestinationBrowseButton.SetBrowseTypeByLocation(m_tbSourceFolder.Text);
            }

            EnableButtonNext = enableNextButton;

            if (this.parentWizard != null)
            {
                this.parentWizard.UpdatePageButtons();
            }
        }
        /// <summary>
        /// The chosen dialog may have replaced the text, so the browse mode is recomputed from the
        /// new path afterwards.
        /// </summary>
        private void uCtrlDestinationBrowseButton_BrowseClick(UCtrlModifiableSRDSourceBrowse.BrowseType browseType)
        {
            if (browseType== UCtrlModifiableSRDSourceBrowse.BrowseType.Folder)
            {
                BrowseForFolder();
            }
            else
            {
                BrowseForISOFile();
            }

            uCtrlDestinationBrowseButton.SetBrowseTypeByLocation(m_tbSourceFolder.Text);
        }
        /// <summary>
        /// Returns false to keep the wizard on this page. The first try block runs under a wait
        /// cursor, and its finally restores the default cursor on every return, including the early
        /// ones.
        /// </summary>
        public override bool Next()
        {
            try
            {
                parentWizard.Cursor = Cursors.WaitCursor;

                string fullPath = m_tbSourceFolder.Text.Trim();
                if (fullPath.StartsWith("\\\\"))
                {
                    // Reduces a UNC path to its \\server\share part. Example: "\\srv\share\dir"
                    // plus "\" gives "\\srv\share\dir"; the backslash after "srv" is at index 5,
                    // the next one at 11, so Substring(0, 11) yields "\\srv\share". If the second
                    // backslash is missing, the whole directory name is kept.
                    string serverPath = Path.GetDirectoryName(fullPath + "\\");
                    if (serverPath != null)
                    {
                        int endPos = serverPath.IndexOf("\\", 2);  // find the first slash
                        if (endPos != -1)
                        {
                            endPos = serverPath.IndexOf("\\", endPos + 1); // find the second slash
                                                                           // find next delimiter in the path after <server>\<folder>
                            if (endPos != -1)
                            {
                                serverPath = serverPath.Substring(0, endPos);
                            }
                        }
                    }
                    else
                    {
                        // Reached when GetDirectoryName returns null for the path with a trailing
                        // backslash added.
                        AlertDialog.Show(
                            StringTable.Format("ERR_INVALID_PATH", fullPath),
                            ParentForm.Text,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    // verify if credentials are needed
                    try
                    {
                        // Listing the share's directories is used as a reachability test. On any
                        // failure ConnectToServer is called with the parent window handle and the
                        // listing is retried once; a second failure rejects the path.
                        Directory.GetDirectories(serverPath);
                    }
                    catch
                    {
                        // try to connect to the server
                        VProUtils.ConnectToServer(ParentForm.Handle, serverPath);

                        // if still not able to connect to the server then give up
                        try
                        {
                            Directory.GetDirectories(serverPath);
                        }
                        catch
                        {
                            AlertDialog.Show(
                                StringTable.Format("ERR_CREDENTIALS_REQUIRED", fullPath),
                                ParentForm.Text,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                }
                else if (uCtrlDestinationBrowseButton.CurrentBrowseType == UCtrlModifiableSRDSourceBrowse.BrowseType.Folder)
                {
                    // In folder mode the path must be an existing directory. An existing file gets
                    // the invalid-path detail, while a path that does not exist gets the ISO hint
                    // detail.
                    if (!Directory.Exists(fullPath))
                    {
                        if (File.Exists(fullPath))
                        {
                            AlertDialog.Show(StringTable.Format("UIM_ERR_SELECT_VALID_SOURCE_SRD", this.stringBit) +
                                Environment.NewLine + StringTable.Format("ERR_INVALID_PATH", fullPath),
                            ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            AlertDialog.Show(StringTable.Format("UIM_ERR_SELECT_VALID_SOURCE_SRD", this.stringBit) +
                                Environment.NewLine + StringTable.Format("UIM_ERR_SELECT_VALID_SOURCE_ISO_SRD", fullPath),
                             ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                        return false;
                    }
                }
                else
                {
                    // In ISO mode the extension test is case-insensitive through ToLower, so
                    // "DISK.ISO" passes. It also catches files picked under the dialog's "All
                    // files" filter.
                    if (!fullPath.ToLower().EndsWith(ISO_EXTENSION))
                    {
                        AlertDialog.Show(StringTable.Format("UIM_ERR_SELECT_VALID_SOURCE_SRD", this.stringBit) +
                            Environment.NewLine + StringTable.Format("UIM_ERR_SELECT_VALID_SOURCE_ISO_SRD", fullPath),
                         ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    if (!File.Exists(fullPath))
                    {
                        AlertDialog.Show(StringTable.Format("UIM_ERR_SELECT_VALID_SOURCE_SRD", this.stringBit) +
                            Environment.NewLine + StringTable.Format("ERR_INVALID_PATH", fullPath),
                         ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
            }
            finally
            {
                parentWizard.Cursor = Cursors.Default;
            }

            // Select the Source Location
            try
            {
                //first check if user clicks on setup lor mode, if yes then prompt user that source srd content will be changed and is not reversible
                if (this.parentWizard != null && this.parentWizard.SrdMode == WizardModifiableSrd.ModifiableSrdMode.SetupLor)
                {
                    try
                    {
                        // RequireBootUpdatesForLOR reports its outcome by throwing. A message with
                        // the warning code shows DlgLORSetupPlatformWarning, and only Cancel
                        // closes the wizard. The blocked code closes it after the error is
                        // acknowledged. Any other exception is swallowed and selection continues.
                        parentWizard.m_SreApiWrapper.RequireBootUpdatesForLOR();
                    }
                    catch (Exception msg)
                    {
                        string strWarning = string.Empty;
                        if (msg != null && msg.Message.Contains(LOR_SETUP_BOOT_WARNING_CODE))
                        {
                            strWarning = StringTable.Format("UIM_WAR_MODIFIED_SYS_FILES_LOR", strWarning);

                            DlgLORSetupPlatformWarning dlg = new DlgLORSetupPlatformWarning(strWarning);
                            if (dlg.ShowDialog(this) == DialogResult.Cancel)
                            {
                                // Closing the wizard ends this step here, so SelectSrd below
                                // is not run.
                                WizParent.Close();
                                return false;
                            }
                        }
                        else if (msg != null && msg.Message.Contains(LOR_SETUP_BOOT_BLOCKED_CODE))
                        {
                            strWarning = StringTable.Format("UIM_ERR_LOR_SETUP_NOT_COMPATIBLE", strWarning);
                            if (AlertDialog.Show(strWarning, this.ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error) == DialogResult.OK)
                            {
                                WizParent.Close();
                                return false;
                            }
                        }
                    }
                }

                // SourceLocation is assigned only after SelectSrd returns without throwing.
                this.parentWizard.m_SreApiWrapper.SelectSrd(m_tbSourceFolder.Text);
                this.parentWizard.m_wizardSettings.SourceLocation = m_tbSourceFolder.Text;
            }
            catch (COMException CEx)
            {
                // The two listed COM codes and the generic catch below show the message with the
                // bit string, while any other COMException shows it with a single space in its
                // place; each path returns false.
                if (CEx.ErrorCode == unchecked((int)0xECA30423))
                {
                    AlertDialog.Show(StringTable.Format("UIM_ERR_SELECT_VALID_SOURCE_SRD", this.stringBit),
                       ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (CEx.ErrorCode == unchecked((int)0xECA30424))
                {
                    AlertDialog.Show(StringTable.Format("UIM_ERR_SELECT_VALID_SOURCE_SRD", this.stringBit),
                        ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    AlertDialog.Show(StringTable.Format("UIM_ERR_SELECT_VALID_SOURCE_SRD", " "),
                        ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }
            catch
            {
                AlertDialog.Show(StringTable.Format("UIM_ERR_SELECT_VALID_SOURCE_SRD", this.stringBit),
                        ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Switches the browse control, the path box and both Back and Next together, then has the
        /// wizard refresh its buttons when parentWizard is set.
        /// </summary>
        private void EnablePage(bool bEnabled)
        {
            uCtrlDestinationBrowseButton.Enabled = bEnabled;
            m_tbSourceFolder.Enabled = bEnabled;
            EnableButtonNext = bEnabled;
            EnableButtonBack = bEnabled;		// this page only

            if (this.parentWizard != null)
            {
                this.parentWizard.UpdatePageButtons();
            }

        }

        /// <summary>
        /// For a UNC path that Directory.Exists cannot yet see, ConnectToServer is tried first. The
        /// current text seeds the dialog's starting folder, and the text is replaced only on OK. A
        /// NotSupportedException shows the must-enter-folder message instead.
        /// </summary>
        private void BrowseForFolder()
        {
            try
            {
                // Connect to remote drive if we are entering an UNC path
                if (m_tbSourceFolder.Text.Trim().StartsWith(@"\\") &&
                    !System.IO.Directory.Exists(m_tbSourceFolder.Text.Trim()))
                {
                    VProUtils.ConnectToServer(ParentForm.Handle, m_tbSourceFolder.Text.Trim());
                }

                m_FolderBrowserDialog.SelectedPath = m_tbSourceFolder.Text;
                if (m_FolderBrowserDialog.ShowDialog(this) == DialogResult.OK)
                {
                    m_tbSourceFolder.Text = m_FolderBrowserDialog.SelectedPath;
                }
            }
            catch (NotSupportedException)
            {
                AlertDialog.Show(this, StringTable.GetString("UIM_ERR_MUST_ENTER_FOLDER"),
                         ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void BrowseForISOFile()
        {
            // AutoUpgradeEnabled is found through reflection and set to false only when the
            // property exists, so the dialog opens in its older style.
            System.Reflection.PropertyInfo isAutoUpgradeEnabled =
                typeof(System.Windows.Forms.OpenFileDialog).GetProperty(nameof(OpenFileDialog.AutoUpgradeEnabled));

            if (isAutoUpgradeEnabled != null)
            {
                isAutoUpgradeEnabled.SetValue(m_OpenFileDialog, false, null);
            }

            // A blank box leaves InitialDirectory at its designer value "."; RestoreDirectory is
            // set in InitializeComponent.
            if (!string.IsNullOrEmpty(m_tbSourceFolder.Text.Trim()))
            {
                m_OpenFileDialog.InitialDirectory = m_tbSourceFolder.Text.Trim();
            }

            // The path changes only on OK with a non-empty FileName; Cancel leaves the box
            // untouched.
            if ((m_OpenFileDialog.ShowDialog(this) == DialogResult.OK) &&
                (m_OpenFileDialog.FileName != string.Empty))
            {
                m_tbSourceFolder.Text = m_OpenFileDialog.FileName;
            }
        }

        /// <summary>
        /// Disposes the designer container when disposing is true, then lets the base page dispose
        /// the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout code. It wires TextChanged to m_tbSourceFolder_TextChange, BrowseClick
        /// to uCtrlDestinationBrowseButton_BrowseClick and Load to OnLoad, and sets the file filter
        /// with ISO first. The label, note and button texts here are replaced by LoadStrings at
        /// Load.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizPageModifiableSrdSource));
            this.m_SourceSrdLocation = new System.Windows.Forms.Label();
            this.m_tbSourceFolder = new System.Windows.Forms.TextBox();
            this.m_FolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.m_Note = new System.Windows.Forms.Label();
            this.uCtrlDestinationBrowseButton = new UCtrlModifiableSRDSourceBrowse();
            this.m_OpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // m_SourceSrdLocation
            // 
            this.m_SourceSrdLocation.AutoSize = true;
            this.m_SourceSrdLocation.Location = new System.Drawing.Point(19, 47);
            this.m_SourceSrdLocation.Name = "m_SourceSrdLocation";
            this.m_SourceSrdLocation.Size = new System.Drawing.Size(242, 13);
            this.m_SourceSrdLocation.TabIndex = 0;
            this.m_SourceSrdLocation.Text = "*Jalnelor System Recovery Disk media location:";
            // 
            // m_tbSourceFolder
            // 
            this.m_tbSourceFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbSourceFolder.Location = new System.Drawing.Point(19, 64);
            this.m_tbSourceFolder.Name = "m_tbSourceFolder";
            this.m_tbSourceFolder.Size = new System.Drawing.Size(332, 20);
            this.m_tbSourceFolder.TabIndex = 1;
            this.m_tbSourceFolder.TextChanged += new System.EventHandler(this.m_tbSourceFolder_TextChange);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::VPro.GaldaLia.Properties.Resources.icon_Information_32;
            this.pictureBox1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBox1.Location = new System.Drawing.Point(19, 158);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.TabIndex = 18;
            this.pictureBox1.TabStop = false;
            // 
            // m_Note
            // 
            this.m_Note.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_Note.Location = new System.Drawing.Point(57, 158);
            this.m_Note.Name = "m_Note";
            this.m_Note.Size = new System.Drawing.Size(410, 162);
            this.m_Note.TabIndex = 19;
            this.m_Note.Text = resources.GetString("m_Note.Text");
            // 
            // uCtrlDestinationBrowseButton
            // 
            this.uCtrlDestinationBrowseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.uCtrlDestinationBrowseButton.Location = new System.Drawing.Point(357, 59);
            this.uCtrlDestinationBrowseButton.Name = "uCtrlDestinationBrowseButton";
            this.uCtrlDestinationBrowseButton.Size = new System.Drawing.Size(117, 25);
            this.uCtrlDestinationBrowseButton.TabIndex = 21;
            this.uCtrlDestinationBrowseButton.BrowseClick += new UCtrlModifiableSRDSourceBrowse.BrowseClickHandler(this.uCtrlDestinationBrowseButton_BrowseClick);
            // 
            // m_OpenFileDialog
            // 
            this.m_OpenFileDialog.Filter = "ISO file (*.iso)|*.iso|All files (*.*)|*.*";
            this.m_OpenFileDialog.InitialDirectory = ".";
            this.m_OpenFileDialog.RestoreDirectory = true;
            // 
            // WizPageModifiableSrdSource
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.uCtrlDestinationBrowseButton);
            this.Controls.Add(this.m_Note);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.m_tbSourceFolder);
            this.Controls.Add(this.m_SourceSrdLocation);
            this.Name = "WizPageModifiableSrdSource";
            this.Size = new System.Drawing.Size(481, 320);
            this.Load += new System.EventHandler(this.OnLoad);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
