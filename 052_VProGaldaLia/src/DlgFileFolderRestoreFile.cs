/*
 * Shows a modal dialog that asks where restored files should go: their original folder(s), a
 * recovered-files folder on the desktop, or an alternate folder the user types or browses to. Two
 * static fields carry the last accepted alternate path and the last checked radio button into the
 * next dialog created in the same process. Restore_Click checks the alternate path before letting
 * the dialog close: it canonicalizes the text through m_tbFolder_Leave, checks a UNC share, checks
 * the drive and offers to create a missing folder. For a single file it then asks about
 * overwriting an existing target. Callers read FolderName and Overwrite after the dialog returns;
 * FolderName is null for the original location.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Management;
using Microsoft.Win32;
using UI.Forms;

namespace VPro.GaldaLia
{
    public partial class DlgFileFolderRestoreFile : UI.Forms.BaseDialog
    {
	    /// <summary>
	    /// Holds the last alternate path that passed Restore_Click's checks. While it is null,
	    /// LoadStrings fills the text box with the localized recovered-files folder under the
	    /// user's Personal folder.
	    /// </summary>
	    static private string s_sDefaultAltPath = null;
	    /// <summary>
	    /// Holds the Name of the radio button that was checked the last time FolderName was read.
	    /// Until then it matches none of the three button names, so the designer default (Original
	    /// checked) stands.
	    /// </summary>
	    static private string s_sDefaultRadioName = "";	//	default to Restore to Original folder

        private bool m_bCancelClose;
        /// <summary>
        /// When true (the default), Restore_Click checks that a non-UNC drive exists and is not
        /// optical, and offers to create a missing alternate folder. Callers can turn this off
        /// through PromptFolderCreate.
        /// </summary>
        private bool m_bPromptFolderCreate = true;
        /// <summary>
        /// When true (the default), a single-file restore checks whether the target file already
        /// exists and asks the user about overwriting it.
        /// </summary>
        private bool m_bPromptOverwrite = true;
        /// <summary>
        /// A non-null item puts the dialog in single-file mode. Its FolderName is the target when
        /// Original is chosen, and its FileName is the file probed for the overwrite prompt.
        /// </summary>
        private RestoreFileItem m_rfi;
        private bool m_bSingleFileRestore;

        private VProConnection m_Connection;

        public DlgFileFolderRestoreFile(VProConnection conn, RestoreFileItem rfi)
        {
            m_Connection = conn;

            m_rfi = rfi;
            if (m_rfi != null)
            {
                m_bSingleFileRestore = true;	// we're restoring one file from a selected folder
            }

            // InitializeComponent has to run before LoadStrings, because LoadStrings writes to the
            // controls that InitializeComponent creates.
            InitializeComponent();

            LoadStrings();
        }

        public override void LocalizeText()
        {

        }

        /// <summary>
        /// Load the appropriate strings from the string table.
        /// </summary>
        private void LoadStrings()
        {
            // Any exception in this block is swallowed. The lines after the failing one are
            // skipped, so their controls keep their designer text and the remembered radio choice
            // is not restored.
            try
            {
                Text = Resources.StringTable.GetString("TITLE_RESTORE_FILES");

                m_lDestination.Text = Resources.StringTable.GetString("UIM_LABEL_DESTINATION");
                m_rbDesktop.Text = Resources.StringTable.GetString("UIM_BTN_RECOVER_FILE_DESKTOP_FOLDER");
                m_rbAlternate.Text = Resources.StringTable.GetString("UIM_BTN_RECOVER_FILE_ALTERNATE_FOLDER");

                m_folderBrowser.Description = Resources.StringTable.GetString("UIM_MSG_BROWSE_FOR_RECOVERY_FOLDER");

                // In single-file mode the checkbox is hidden and cleared, because Restore_Click
                // sets it from the answer to the overwrite prompt.
                if (m_bSingleFileRestore)
                {
                    m_rbOriginal.Text = Resources.StringTable.GetString("UIM_BTN_RECOVER_FILE_ORIGINAL_FOLDER");
                    m_chbOverwrite.Text = Resources.StringTable.GetString("UIM_BUTTON_OVERWRITE_FILE");
                    m_chbOverwrite.Visible = false;
                    m_chbOverwrite.Checked = false;
                }
                else
                {
                    m_rbOriginal.Text = Resources.StringTable.GetString("UIM_BTN_RECOVER_FILES_ORIGINAL_FOLDERS");
                    m_chbOverwrite.Text = Resources.StringTable.GetString("UIM_BUTTON_OVERWRITE_FILES");
                }

                // On first use the path is built from the Personal folder plus the localized
                // folder name, for example "C:\Users\me\Documents" joined with that name.
                if (s_sDefaultAltPath == null)
                {
                    string sPersonalFolderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                    m_tbFolder.Text = Path.Combine(sPersonalFolderPath, Resources.StringTable.GetString("UIM_FOLDER_RECOVERED_FILES"));
                }
                else
                {
                    m_tbFolder.Text = s_sDefaultAltPath;
                }

                m_btnBrowse.Text = Resources.StringTable.GetString("UIM_BUTTON_BROWSE");
                m_btnRestore.Text = Resources.StringTable.GetString("UIM_BUTTON_RECOVER");
                m_btnCancel.Text = Resources.StringTable.GetString("BUTTON_CANCEL");

                // Checking a button clears the others in the same container and fires their
                // CheckedChanged handlers. Those handlers enable or disable the text box, the
                // Browse button and the Restore button to match the restored choice.
                if (m_rbOriginal.Name == s_sDefaultRadioName)
                {
                    m_rbOriginal.Checked = true;
                }
                else if (m_rbDesktop.Name == s_sDefaultRadioName)
                {
                    m_rbDesktop.Checked = true;
                }
                else if (m_rbAlternate.Name == s_sDefaultRadioName)
                {
                    m_rbAlternate.Checked = true;
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// This is a poor name for this property.
        /// It either returns the path of the folder selected by the user or null if they selected restore to original
        /// </summary>
        public String FolderName
        {
            // The getter has a side effect: it records the checked button in s_sDefaultRadioName,
            // which the next dialog restores. Restore_Click also reads it, so the choice is
            // remembered as soon as Restore is pressed. The Desktop path is the localized
            // recovered-files folder under Desktop, and Restore_Click creates it when it is
            // missing.
            get
            {
                if (m_rbOriginal.Checked)
                {
                    s_sDefaultRadioName = m_rbOriginal.Name;
                    return (null);
                }
                else if (m_rbDesktop.Checked)
                {
                    s_sDefaultRadioName = m_rbDesktop.Name;
                    return (Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop), Resources.StringTable.GetString("UIM_FOLDER_RECOVERED_FILES")));
                }
                else
                {
                    s_sDefaultRadioName = m_rbAlternate.Name;
                    return (m_tbFolder.Text);
                }
            }
        }

        public bool ShowOverwrite
        {
            get { return m_chbOverwrite.Visible; }
            set { m_chbOverwrite.Visible = value; }
        }

        /// <summary>
        /// In single-file mode this reflects the answer given in the overwrite prompt, not a
        /// visible checkbox.
        /// </summary>
        public bool Overwrite
        {
            get { return (m_chbOverwrite.Checked); }
            set { m_chbOverwrite.Checked = value; }
        }

        public bool PromptOverwrite
        {
            set { m_bPromptOverwrite = value; }
        }

        /// <summary>
        /// The Restore button's DialogResult is OK, and WinForms assigns it to the form before this
        /// handler runs. Each early return sets DialogResult to None, which keeps the modal dialog
        /// open so the user can correct the input.
        /// </summary>
        private void Restore_Click(object sender, EventArgs e)
        {
            if (m_rbAlternate.Checked)
            {
                // The emptiness test uses the raw text as typed, because m_tbFolder_Leave may
                // rewrite the box. The text is read again below to pick up the canonical form.
                string sTempPath = m_tbFolder.Text;		// need to save this off because m_tbFolder_Leave might change
                m_tbFolder_Leave(null, null);			//	make sure path is canonicalized in case user didn't hit tab key

                if (sTempPath.Length == 0)
                {
                    AlertDialog.Show(this,
                                        Resources.StringTable.GetString("UIM_ERR_MUST_ENTER_FOLDER"),
                                        Text,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);

                    m_tbFolder.Focus();
                    DialogResult = DialogResult.None;
                    return;
                }

                sTempPath = m_tbFolder.Text;

                try
                {
                    // GetFullPath turns relative forms into rooted paths and throws on malformed
                    // input. The catch reports the path and keeps the dialog open with the text
                    // selected.
                    sTempPath = Path.GetFullPath(sTempPath);

                }
                catch
                {
                    AlertDialog.Show(this,
                                     Resources.StringTable.Format("UIM_ERR_INVALID_PATH_SPECIFIED", sTempPath),
                                     Text,
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Error);

                    m_tbFolder.Focus();
                    m_tbFolder.SelectAll();
                    DialogResult = DialogResult.None;
                    return;
                }

                // Worked example: for "\\server\share\dir", idx2 = 8 (the backslash after
                // "server") and idx = 14, so sShare becomes "\\server\share". For "\\server"
                // alone, idx2 is -1 and the path is rejected. For "\\server\share", idx is -1 and
                // the whole path is treated as the share.
                if (sTempPath.StartsWith("\\\\"))
                {
                    int idx2 = sTempPath.IndexOf('\\', 3);
                    int idx = sTempPath.IndexOf('\\', idx2 + 1);

                    if (idx2 == -1)
                    {
                        AlertDialog.Show(this,
                                Resources.StringTable.Format("ERR_INVALID_PATH", sTempPath),
                                Text,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);

                        DialogResult = DialogResult.None;
                        return;
                    }

                    string sShare = sTempPath;

                    if (idx != -1)
                    {
                        sShare = sTempPath.Substring(0, idx);
                    }
                    // When the share is not reachable, the user is asked for network credentials.
                    // Any nonzero return is treated as failure, and the path is reported as
                    // invalid.
                    if (!Directory.Exists(sShare))
                    {
                        if (0 != UIMainUtils.ValidateNetworkCredentialsDialog(this, sShare, "", ""))
                        {
                            AlertDialog.Show(this,
                                Resources.StringTable.Format("ERR_INVALID_PATH", sTempPath),
                                Text,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);

                            DialogResult = DialogResult.None;
                            return;
                        }
                    }
                }

                // The drive and optical checks apply only to non-UNC paths. The existence check
                // and the offer to create the folder apply to both.
                if (m_bPromptFolderCreate == true)
                {
                    //	If it does not exist, make sure the drive exists...

                    if (!sTempPath.StartsWith("\\\\"))
                    {
                        bool bDriveExists = false;
                        string sDrive = null;
                        DriveInfo[] DriveInfoList = null;

                        // GetFullPath has already turned a non-UNC path into a rooted form such as
                        // "c:\dir" (or "/dir" on Mono), whose root "C:\" (or "/") matches
                        // DriveInfo.Name after upper-casing.
                        sDrive = Path.GetPathRoot(sTempPath).ToUpper();

                        DriveInfoList = DriveInfo.GetDrives();

                        // The comparison is exact. For example, a root of "C:\" matches a
                        // DriveInfo whose Name is "C:\".
                        foreach (DriveInfo dInfo in DriveInfoList)
                        {
                            if (dInfo.Name == sDrive)
                            {
                                bDriveExists = true;
                                break;
                            }
                        }

                        if (bDriveExists == false)
                        {
                            AlertDialog.Show(this,
                                             Resources.StringTable.Format("ERR_INVALID_PATH", sDrive),
                                             Text,
                                             MessageBoxButtons.OK,
                                             MessageBoxIcon.Error);

                            m_tbFolder.Focus();
                            DialogResult = DialogResult.None;
                            return;
                        }
                    
                        // Restoring to an optical drive is refused, and the message names the
                        // drive root.
                        if (ProtectorUtils.IsDriveCD(m_Connection, sTempPath))
                        {
                            AlertDialog.Show(this,
                                             Resources.StringTable.Format("ERR_CANNOT_RESTORE_TO_OPTICAL", sDrive),
                                             Text,
                                             MessageBoxButtons.OK,
                                             MessageBoxIcon.Error);
                            m_tbFolder.Focus();
                            DialogResult = DialogResult.None;
                            return;
                        }
                    }
                    // A missing folder needs the user's consent. No keeps the dialog open, Yes
                    // creates the folder, and a failure to create it shows the exception and keeps
                    // the dialog open.
                    if (!Directory.Exists(sTempPath))
                    {
                        DialogResult dr = AlertDialog.Show(this,
                                                           Resources.StringTable.Format("UIM_QUES_CREATE_FOLDER", sTempPath),
                                                           Text,
                                                           MessageBoxButtons.YesNo,
                                                           MessageBoxIcon.Question);
                        if (DialogResult.No == dr)
                        {
                            m_tbFolder.Focus();
                            DialogResult = DialogResult.None;
                            return;
                        }
                        else if (dr == DialogResult.Yes)
                        {
                            try
                            {
                                Directory.CreateDirectory(sTempPath);
                            }
                            catch (Exception ex)
                            {
                                AlertDialog.ShowError(Text,
                                                      Resources.StringTable.GetString("UIM_ERR_LOCATION_NOT_AVAILABLE"),
                                                      ex,
                                                      this);
                                m_tbFolder.Focus();
                                DialogResult = DialogResult.None;
                                return;
                            }
                        }
                    }
                }
                // This is reached only when every check above has passed. The path is kept for the
                // next dialog.
                s_sDefaultAltPath = sTempPath;
            }

            // When FolderName is null (Original is checked), the item's own folder is probed.
            // Cancel in the overwrite dialog keeps this dialog open, Yes sets Overwrite, and any
            // other answer restores without overwriting. An exception while building or probing
            // the path skips the prompt, and the dialog goes on to close.
            if ((m_bSingleFileRestore) && (m_bPromptOverwrite == true))
            {
                //	for single file restore, check to see if the file already exists, and if it does,
                //	give the user the option to overwrite the existing file...

                string sRestoreFolder = FolderName;
                if (sRestoreFolder == null)
                {
                    sRestoreFolder = m_rfi.FolderName;
                }

                try
                {
                    FileInfo fi = new FileInfo(Path.Combine(sRestoreFolder, m_rfi.FileName));

                    if (fi.Exists == true)
                    {
                        DlgFileFolderOverwriteFile dlg = new DlgFileFolderOverwriteFile(m_rfi.FileName);
                        DialogResult dr = dlg.ShowDialog(this);

                        if (dr == DialogResult.Cancel)
                        {
                            DialogResult = DialogResult.None;
                            return;
                        }
                        else if (dr == DialogResult.Yes)
                        {
                            DialogResult = DialogResult.OK;
                            m_chbOverwrite.Checked = true;
                        }
                        else
                        {
                            DialogResult = DialogResult.OK;
                            m_chbOverwrite.Checked = false;
                        }
                    }
                }
                catch { }

            }

            // The desktop recovered-files folder is created on demand. A failure to create it is
            // ignored, and the dialog still closes.
            if (m_rbDesktop.Checked)
            {
                try
                {
                    string sDir = FolderName;
                    if (!System.IO.Directory.Exists(sDir))
                    {
                        System.IO.Directory.CreateDirectory(sDir);
                    }
                }
                catch { }
            }

            // By this point DialogResult is OK (the button's value), unless the overwrite branch
            // has already set it to OK explicitly.
            this.Close();
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void Browse_Click(object sender, EventArgs e)
        {
            // The browser opens at the folder currently in the text box, and a choice confirmed
            // with OK replaces that text.
            m_folderBrowser.SelectedPath = m_tbFolder.Text;

            if (m_folderBrowser.ShowDialog(this) == DialogResult.OK)
            {
                string sSelectedPath = m_folderBrowser.SelectedPath;
                m_tbFolder.Text = m_folderBrowser.SelectedPath;
            }
        }
        /// <summary>
        /// This runs on both check and uncheck. The text box and the Browse button are usable only
        /// while Alternate is checked, and Restore is disabled if the box is blank. The Original
        /// and Desktop handlers enable Restore again.
        /// </summary>
        private void Alternate_CheckedChanged(object sender, EventArgs e)
        {
            if (m_tbFolder.Text.Trim().Length < 1)
            {
                m_btnRestore.Enabled = false;
            }

            m_tbFolder.Enabled = m_rbAlternate.Checked;
            m_btnBrowse.Enabled = m_rbAlternate.Checked;
        }

        /// <summary>
        /// A true m_bCancelClose cancels exactly one close attempt and is then cleared.
        /// </summary>
        private void DlgFileFolderRestoreFile_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = m_bCancelClose;
            m_bCancelClose = false;
        }

        /// <summary>
        /// Rewrites the typed folder into a canonical path. Text with invalid characters is
        /// selected and refocused. A UNC path is left as it is. A drive-letter path such as
        /// "c:\Users\Default" is normalized. Any other text of two or more characters is treated as
        /// relative to the Personal folder, so "Recovered" becomes that folder joined with
        /// "Recovered" and then normalized. Restore_Click calls this directly, so the rewrite also
        /// happens when the user never leaves the box.
        /// </summary>
        private void m_tbFolder_Leave(object sender, EventArgs e)
        {
            string sTempPath = m_tbFolder.Text;

            if (sTempPath.Length > 0)
            {
                if (!ProtectorUtils.AreFolderCharactersValid(sTempPath, Text))
                {
                    m_tbFolder.SelectAll();
                    m_tbFolder.Focus();
                    DialogResult = DialogResult.None;
                    return;
                }

                if (sTempPath.StartsWith("\\\\"))
                {
                    ;	// if real UNC, leave it alone
                }
                else
                {
                    if (sTempPath.StartsWith("\\"))		// could be root without drive letter (IE "\Users\Default")
                    {
                        sTempPath = UIMainUtils.NormalizePath(sTempPath);
                    }

                    // A single character that is not a backslash fails this test and is written
                    // back unchanged.
                    if (sTempPath.Length > 1)
                    {
                        if (Char.IsLetter(sTempPath[0]) && (sTempPath[1] == ':'))
                        {
                            // this is a true path (IE "c:\Users\Default"), so just call NormalizePath and we're done
                            sTempPath = UIMainUtils.NormalizePath(sTempPath);
                        }
                        else
                        {
                            string sPersonalFolderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                            sTempPath = Path.Combine(sPersonalFolderPath, sTempPath);
                            sTempPath = UIMainUtils.NormalizePath(sTempPath);
                        }
                    }
                    m_tbFolder.Text = sTempPath;
                }
            }
        }

        /// <summary>
        /// Restore is enabled only while the folder text has a non-blank character. Whitespace-only
        /// text counts as empty.
        /// </summary>
        private void m_tbFolder_TextChanged(object sender, EventArgs e)
        {
            if (m_tbFolder.Text.Trim().Length < 1)
            {
                m_btnRestore.Enabled = false;
            }
            else
            {
                m_btnRestore.Enabled = true;
            }
        }

        public bool PromptFolderCreate
        {
            set { m_bPromptFolderCreate = value; }
        }

        /// <summary>
        /// Enables Restore again in case it was disabled while Alternate was checked with a blank
        /// folder.
        /// </summary>
        private void m_rbOriginal_CheckedChanged(object sender, EventArgs e)
        {
            if (m_btnRestore.Enabled == false)
            {
                m_btnRestore.Enabled = true;
            }
        }

        /// <summary>
        /// Enables Restore again in case it was disabled while Alternate was checked with a blank
        /// folder.
        /// </summary>
        private void m_rbDesktop_CheckedChanged(object sender, EventArgs e)
        {
            if (m_btnRestore.Enabled == false)
            {
                m_btnRestore.Enabled = true;
            }
        }

        public override string ContextHelpTopicID
        {
            get { return ("RecoverMyFiles.htm"); }
        }

    }
}
