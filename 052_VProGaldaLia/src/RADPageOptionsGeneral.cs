using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using VPro.GaldaLia.Resources;
using Push;
using UI.Controls;
using UI.Forms;

namespace VPro.GaldaLia
{
    /// <summary>
    /// Settings page for the default backup destination, the computer-name prefix, per-machine
    /// folders and the splash screen. Nothing is written back until Apply runs, and Apply writes
    /// nothing until the Load handler has finished.
    /// </summary>
    public class RADPageOptionsGeneral : RandomAccessDialogPage
    {
        /// <summary>
        /// Raised from Apply with the old and new default folder paths, in that order, in a
        /// two-element array. The eventType argument is always null here.
        /// </summary>
        public delegate int PropertiesChanged(VProConnection vProConn, Object eventType, Object[] args);

        public event PropertiesChanged OnPropertiesChanged = null;

        private bool               initialized = false;
        protected VProConnection   m_Connection;
        protected List<VProObj.IImageLocation> m_lDest;
        private VProAuto.IProtectorAuto m_Protector;
        private Form parentForm;

        //
        // Constructor(s)
        //
        public RADPageOptionsGeneral(Form parentFrm, VProConnection vProConn)
        {
            // Call Windows.Forms Designer required method
            InitializeComponent();
            parentForm = parentFrm;        
            m_Connection = vProConn;
            if (vProConn != null)
            {
                m_Protector = vProConn.Protector;
            }
            
            // Give the Destination control the information it needs for it to do its own work
            m_ucDestination.Connection = m_Connection;

            // Set handlers for the Destination control
            m_ucDestination.DestinationChanged 
                += new UCtrlDestinationDetails.DestinationChangedDelegate(this.Destination_DestinationChanged);
            m_ucDestination.FolderTextChanged 
                += new UCtrlDestinationDetails.FolderTextChangedDelegate(this.Destination_FolderTextChanged);

            //
            //  Localize controls.
            //
            this.LocalizeText();
        }

        //
        // Methods
        //
        public override void LocalizeText()
        {
            this.PageTitle        = StringTable.GetString("RAD_TITLE_GENERAL");
            PageGroup             = StringTable.GetString("TAB_AGENTPP_DEFAULTS");
            this.HeaderTitle      = StringTable.GetString("RAD_TITLE_GENERAL");
            this.HeaderDescription= StringTable.GetString("RAD_GENERAL_DESC");
            m_chkbxComputerName.Text = StringTable.GetString("LABEL_ADD_COMPUTER_NAME");
            m_chkbxCreateFolder.Text = StringTable.GetString("LABEL_CREATE_UNIQUE_FOLDER");
            m_chkbxShowSplash.Text   = StringTable.GetString("CHK_SHOW_SPLASH_SCREEN");

            m_ucDestination.FolderPrompt = StringTable.GetString("LABEL_AGENTPP_LOCATION");
        }

        private void RADPageOptionsGeneral_Load(object sender, EventArgs e)
        {
            // need to synchronize some behavior after control initialization
            try
            {
                // check to see if this is v5 or v6. If not, disable the checkbox
                try
                {
                    // Each setting is read through its own cast. An agent that lacks that
                    // interface throws here, and only the matching checkbox is then cleared and
                    // disabled.
                    VProAuto.IProtectorAuto2 protector = (VProAuto.IProtectorAuto2)m_Protector;
                    m_chkbxComputerName.Checked =
                            protector.PrependUniqueFileName;
                }
                catch
                {
                    //This was not a v5 agent, so unselect the checkbox
                    m_chkbxComputerName.Checked = false;
                    m_chkbxComputerName.Enabled = false;
                }

                // This is kept separate from the block above so that an older agent lacking only
                // this interface still shows the computer-name setting.
                try
                {
                    VProAuto.IProtectorAuto5 protector5 = 
                        (VProAuto.IProtectorAuto5)m_Protector;
                    m_chkbxCreateFolder.Checked = protector5.CreateMachineSpecificFolder;
                }
                catch
                {
                    //This was not a v5 agent, so unselect the checkbox
                    m_chkbxCreateFolder.Checked = false;
                    m_chkbxCreateFolder.Enabled = false;
                }

                // The splash screen stays on unless the value is stored and equals exactly 0. A
                // missing value or any other number leaves the box checked.
                m_chkbxShowSplash.Checked = true;
                int? nSplash = VProUtils.GetCurrentUserRegistryInt("AllowSplash");
                if (nSplash.HasValue && nSplash.Value == 0)
                {
                    m_chkbxShowSplash.Checked = false;
                }


                //
                //  Initialize destination list.
                //
                string  strErr = ProtectorUtils.InitLocationTypes(m_Protector);
                // An empty string means success. Any message is thrown into the outer catch, which
                // shows it once and skips the rest of the loading.
                if (strErr != "")
                    throw new Exception(strErr);

                List<VProObj.IImageLocation> backupDestinations = m_Connection.GetBackupDestinations();
                m_lDest = new List<VProObj.IImageLocation>();
                foreach (VProObj.IImageLocation imageLocation in backupDestinations)
                {
                    // FTP and ESX locations are left out of the list, so neither can be picked as
                    // the default. A typed FTP path is refused again in Apply.
                    if (imageLocation is VProObj.IFtpLocation || imageLocation is VProObj.IESXLocation)
                        continue;

                    m_lDest.Add(imageLocation);
                }
                m_ucDestination.DestinationList = m_lDest;

                VProObj.FolderLocation  folLoc = m_Protector.DefaultImageLocation 
                                                    as VProObj.FolderLocation;
                if (folLoc != null)
                    m_ucDestination.FolderPath = VProUtils.GetLocationDisplayPath(folLoc);
            }
            catch (Exception exc)
            {
                // Error getting the Default Options - warn and exit
                AlertDialog.Show(
                    StringTable.GetString("ERR_OPTIONS_SETTINGS") + "\n" + exc.Message,
                    this.Text, 
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
         
            // This is set even when loading failed, so Apply still runs after an error. The
            // checkboxes may then hold their designer defaults.
            initialized = true;

            m_ucDestination.SetFolderFocus();
        }

        public override bool Apply()
        {
            VProObj.FolderLocation      folder = null;

            // Before Load has run, nothing was read from the agent. Reporting success here keeps
            // untouched defaults from being written back.
            if (!initialized)
                return true;
            if (!UIMainUtils.CheckControlAccess(m_Connection, null))
                return false;

            VProObj.IImageLocation      imageLoc = m_ucDestination.Destination;
            string  destPath = m_ucDestination.FolderPath.Trim();
            bool    blnFolderFromTxtbox = false;

            //
            // Get folder location.
            //
            if (imageLoc == null)
            {
                //
                //  They entered a folder path directly in the txt box. See if it
                //  is a legal folder path.
                //
                if (destPath.Length > 0 && 
                    !ProtectorUtils.AreFolderCharactersValid(destPath, this.Text))
                {
                    m_ucDestination.SetFolderFocus();
                    return false;
                }

                // Passed by ref, so destPath may come back changed. The later length checks and
                // path assignments use the returned value.
                folder = ProtectorUtils.GetLocationType(m_Connection, ref destPath);
                if (folder == null)
                    folder = ProtectorUtils.s_FolderLocTemplate;
                // Only a typed path gets copied and edited below. A location picked from the list
                // is used as it is.
                blnFolderFromTxtbox = true;
            }
            else
                folder = imageLoc as VProObj.FolderLocation;

            //
            //  last minute disallow FTP... User may type FTP path in the txt box...
            //
            if (folder is VProObj.FtpLocation)
            {
                AlertDialog.Show(
                    StringTable.GetString("ERR_CANNOT_BACKUP_TO_FTP"),
                    this.ParentForm.Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return false;
            }

            //
            // See if they want to update Open Storage
            //
            if (folder is VProObj.IOstLocation)
                VPro.GaldaLia.VProUtils.ParseOpenStoragePath(destPath, folder as VProObj.IOstLocation);

            //
            //  See if they add new location or browse it.
            //
            if (folder != null && blnFolderFromTxtbox)
            {
                //
                //  See if they also want to edit the folder.
                //
                folder = (VProObj.FolderLocation)folder.Copy();
                if (folder is VProObj.IOstLocation)
                    VPro.GaldaLia.VProUtils.ParseOpenStoragePath(destPath, folder as VProObj.IOstLocation);
                else
                    folder.Path = destPath;

                if (folder is VProObj.IOstLocation)
                {

                    Form    f = new DlgOpenStorageDestination(m_Connection, folder, m_lDest);
                    f.ShowDialog(this);

                    // Cancelling either dialog stops Apply without saving anything.
                    if (f.DialogResult == DialogResult.OK)
                    {
                        m_ucDestination.Destination = folder;
                    }
                    else
                        return false;
                }
                else if (folder is VProObj.INetworkLocation)
                {
                    Form f = new DlgNetworkDestination(m_Connection, folder, true);
                    f.ShowDialog(this);

                    if (f.DialogResult == DialogResult.OK)
                    {
                        m_ucDestination.Destination = folder;
                    }
                    else
                        return false;
                }
            }
            
            // A fresh GUID is set as FileSpec while validating and prompting. It is cleared to an
            // empty string before the location is saved.
            if (folder != null)
            {
                // Since this is the defaults page, it contains potentially restricted data
                // so mark all impacted locations properly
                folder.FileSpec = Guid.NewGuid().ToString();

                // Makes sure the drive name for the backup visible drive has a valid name.
                // The user may have modified the drive name, and we don't want to allow an
                // invalid drive name to be saved.
                if (!VProUtils.PromptForDriveNameAsNeeded(this.ParentForm, m_Connection, folder))
                {
                    return false;
                }
            }

            // notify if destination is OneDrive
            try
            {
                // The check is skipped when folder is null.
                VProAuto.IProtectorAuto15 protector = (VProAuto.IProtectorAuto15)m_Connection.Protector;
                if (folder != null && protector.IsOneDriveDestination(folder.Path))
                {
                    AlertDialog.Show(this, StringTable.GetString("MSG_ONE_DRIVE_SPLIT_IMAGE"), this.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (NotImplementedException)
            {
                // This operation is not supported by the operating system
                // continue execution 
            }

            
            //
            //  Verify path is not too long.
            //
            if (destPath.Length + 1 > 210)
            {
                AlertDialog.Show(
                    StringTable.Format("ERR_PATH_TOO_LONG", 210),
                    this.Text, 
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                return false;
            }

            if (folder != null && destPath.Length > 0)
            {
                bool    blnCreateFolder = false;
                VProObj.LocationConstraints con = new VProObj.LocationConstraintsClass();
                con.Context = VProObj.eLOCATION_CONTEXT.eLOCATION_CONTEXT_DEFAULT_OPTIONS;
                //
                //  See if next image file name already exists at the specified location. If so, ask the user if it is OK
                //  to overwrite the existing image file.
                //
                string fn = (folder is VProObj.ExternalLocation) ? folder.DisplayFilename : folder.NextFilename;
                // An empty next filename falls back to the display filename.
                if (fn.Length > 0)
                    con.Filename = fn;
                else
                    con.Filename = folder.DisplayFilename;

                if (!ProtectorUtils.ValidateLocation(m_Connection, parentForm, folder, con, ref blnCreateFolder, null))
                {
                    // For some reason a click is getting sent in OnValidating
                    // when the a network share connection fails. This
                    // attempts to make the current edit corrected again by
                    // simulating a button click.
                    // It's important to use Invoke() rather than calling 
                    // PressEditButton() directly, so that this function
                    // is called and runs to completion before we attempt to
                    // simuate a button click.
                    Invoke(new MethodInvoker(m_ucDestination.PressEditButton));
                    return false;
                }
            }

            //
            //  See if they changed the default computer file name.
            //
            try
            {
                VProAuto.IProtectorAuto2 protector = (VProAuto.IProtectorAuto2)m_Protector;
                // The value is written after the warning is shown. Answering No re-checks the box,
                // so the setting stays on.
                if (!m_chkbxComputerName.Checked)
                {
                    if (DialogResult.No == AlertDialog.Show(
                            StringTable.GetString("WARN_PREPEND_COMPUTER_NAME"), 
                            this.ParentForm.Text,
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Warning,
                            MessageBoxDefaultButton.Button2))
                    {
                        m_chkbxComputerName.Checked = true;
                        m_chkbxComputerName.Enabled = true;
                    }
                }
                protector.PrependUniqueFileName = m_chkbxComputerName.Checked;
            }
            catch (Exception)
            {
                // If it fails, this is a pre 6.0 agent, so just skip this step
                // and take forward the pre 6.0 behavior. Basically, since this 
                // control was not enabled, it will not attempt to change the property.
            }

            //
            //  See if they changed the create folder setting
            //
            try
            {
                VProAuto.IProtectorAuto5 protector = 
                    (VProAuto.IProtectorAuto5)m_Protector;
                protector.CreateMachineSpecificFolder = 
                    m_chkbxCreateFolder.Checked;
            }
            catch (Exception)
            { }

            if (m_chkbxShowSplash.Checked)
            {
                // Passing null stores no value instead of 1, which Load also treats as showing the
                // splash screen.
                VProUtils.SetCurrentUserRegistryInt("AllowSplash", null);
            }
            else
            {
                VProUtils.SetCurrentUserRegistryInt("AllowSplash", 0);
            }

            try
            {
                if (folder != null)
                {
                    VProObj.FolderLocation  folOldLoc = m_Protector.DefaultImageLocation as VProObj.FolderLocation;
                    // Listeners are told only when both the old and new paths are non-empty and
                    // differ.
                    if (folOldLoc != null && folOldLoc.Path.Length > 0 
                            && folder.Path.Length > 0 && folder.Path != folOldLoc.Path)
                    {
                        if (OnPropertiesChanged != null)
                        {
                            string[]    astr = new string[2];
                            astr[0] = folOldLoc.Path.Trim();
                            astr[1] = folder.Path.Trim();
                            if (astr[0].Length > 0 && astr[1].Length > 0)
                                OnPropertiesChanged(m_Connection, null, astr);
                        }
                    }

                    //
                    //  Reset the filespec since we want the canonical path
                    //
                    folder.FileSpec = string.Empty;
                    // A copy is stored, so later edits to folder on this page do not reach the
                    // agent's default.
                    m_Protector.DefaultImageLocation = folder.Copy();
                }
                else
                    m_Protector.DefaultImageLocation = null;
            }
            catch (UnauthorizedAccessException exc)
            {
                Result result = new Result("ERR_MSG_NO_PERMISSIONS");

                    VProUtils.ShowErrorMessage(Handle, Text, result, 
                        exc.Message, VProUtils.MessageFlags.Error);

                    m_ucDestination.SetFolderFocus();
                return false;
            }
            catch (Exception exc)
            {
                Result     result = new Result("ERR_GENERIC");

                VProUtils.ShowErrorMessage(Handle, Text, result, 
                    exc.Message, VProUtils.MessageFlags.Error);

                m_ucDestination.SetFolderFocus();
                return false;
            }

            // This is cleared only after every step has succeeded. Any early return leaves the
            // page marked dirty.
            isDirty = false;
            return true;
        }

        //
        // Event Handlers
        //
        private void OnChanged(object sender, EventArgs e)
        {
            // Changes made while loading, including the designer's initial checkbox states, are
            // not reported as edits.
            if(initialized)
                this.DlgParent.NotifyDataChanged(this);
        }

        private void Destination_FolderTextChanged()
        {
            // If the text in the folder control field changed, mark that we have an edit in progress
            OnChanged(null, null);            
        }

        private void Destination_DestinationChanged(VProObj.IImageLocation loc)
        {
            OnChanged(null, null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            this.m_chkbxComputerName = new System.Windows.Forms.CheckBox();
            this.m_chkbxCreateFolder = new System.Windows.Forms.CheckBox();
            this.m_ucDestination = new VPro.GaldaLia.UCtrlDestinationDetails();
            this.m_chkbxShowSplash = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // m_chkbxComputerName
            // 
            this.m_chkbxComputerName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_chkbxComputerName.Checked = true;
            this.m_chkbxComputerName.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_chkbxComputerName.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_chkbxComputerName.Location = new System.Drawing.Point(7, 7);
            this.m_chkbxComputerName.Name = "m_chkbxComputerName";
            this.m_chkbxComputerName.Size = new System.Drawing.Size(329, 39);
            this.m_chkbxComputerName.TabIndex = 0;
            this.m_chkbxComputerName.Text = "*Add computer &name to default image filename.";
            this.m_chkbxComputerName.CheckedChanged += new System.EventHandler(this.OnChanged);
            // 
            // m_chkbxCreateFolder
            // 
            this.m_chkbxCreateFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_chkbxCreateFolder.Checked = true;
            this.m_chkbxCreateFolder.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_chkbxCreateFolder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_chkbxCreateFolder.Location = new System.Drawing.Point(7, 53);
            this.m_chkbxCreateFolder.Name = "m_chkbxCreateFolder";
            this.m_chkbxCreateFolder.Size = new System.Drawing.Size(329, 39);
            this.m_chkbxCreateFolder.TabIndex = 1;
            this.m_chkbxCreateFolder.Text = "*Save backups to a unique folder.";
            this.m_chkbxCreateFolder.CheckedChanged += new System.EventHandler(this.OnChanged);
            // 
            // m_ucDestination
            // 
            this.m_ucDestination.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ucDestination.BrowseHidden = true;
            this.m_ucDestination.Destination = null;
            this.m_ucDestination.FolderPath = "";
            this.m_ucDestination.Location = new System.Drawing.Point(7, 105);
            this.m_ucDestination.Name = "m_ucDestination";
            this.m_ucDestination.Size = new System.Drawing.Size(329, 163);
            this.m_ucDestination.TabIndex = 8;
            // 
            // m_chkbxShowSplash
            // 
            this.m_chkbxShowSplash.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_chkbxShowSplash.AutoSize = true;
            this.m_chkbxShowSplash.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_chkbxShowSplash.Location = new System.Drawing.Point(7, 275);
            this.m_chkbxShowSplash.Name = "m_chkbxShowSplash";
            this.m_chkbxShowSplash.Size = new System.Drawing.Size(181, 18);
            this.m_chkbxShowSplash.TabIndex = 9;
            this.m_chkbxShowSplash.Text = "*Show splash screen on startup";
            this.m_chkbxShowSplash.CheckedChanged += new System.EventHandler(this.OnChanged);
            // 
            // RADPageOptionsGeneral
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_chkbxShowSplash);
            this.Controls.Add(this.m_ucDestination);
            this.Controls.Add(this.m_chkbxCreateFolder);
            this.Controls.Add(this.m_chkbxComputerName);
            this.HeaderDescription = "RAD_GENERAL_DESC";
            this.HeaderTitle = "RAD_TITLE_GENERAL";
            this.Name = "RADPageOptionsGeneral";
            this.PageGroup = "TAB_AGENTPP_DEFAULTS";
            this.PageTitle = "RAD_TITLE_GENERAL";
            this.Size = new System.Drawing.Size(349, 317);
            this.Load += new System.EventHandler(this.RADPageOptionsGeneral_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox m_chkbxComputerName;
        private System.Windows.Forms.CheckBox m_chkbxCreateFolder;
        private UCtrlDestinationDetails m_ucDestination;
        private System.Windows.Forms.CheckBox m_chkbxShowSplash;
    }
}
