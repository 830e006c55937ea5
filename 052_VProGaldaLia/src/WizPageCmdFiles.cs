/*
 * Lets the user pick a folder of command files and assign one to each of three points of an image
 * job: before data capture, after data capture and after recovery point creation, each with its
 * own timeout. Activate adopts the container's current job and probes whether the folder can be
 * listed, making the folder read-only if not. It then restores the saved folder and credentials
 * and fills the three combos through UpdateCommandFileInfo and GetCommandFiles. The shared field
 * cmdFilesFolderOld stops the combos being refilled when the folder text has not changed. Next
 * validates the folder only when some file is chosen, then writes all three choices back to the
 * job.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using VProAuto;
using VProObj;
using VPro.GaldaLia.Resources;
using Security;
using UI;
using UI.Wizards;

namespace VPro.GaldaLia
{
    public partial class WizPageCmdFiles : ClassicWizardPage
    {
        #region Fields

        // not configurable
        private const int MAX_TIMEOUT = 9999;

        /// <summary>
        /// Keys under which the job stores each command file; Activate and GetCommandFiles read
        /// with them and Next writes with them.
        /// </summary>
        public const string COMMAND_FILE_PREIMAGE = "PREIMAGE";
        public const string COMMAND_FILE_POSTSNAP = "POSTSNAP";
        public const string COMMAND_FILE_POSTIMAGE = "POSTIMAGE";

        /// <summary>
        /// Job being edited; Activate replaces it whenever the container reports a different
        /// current job.
        /// </summary>
        private ImageJob imgJob = null;
        protected VProConnection m_Connection = null;
        /// <summary>
        /// Taken from the connection; it stays null when no connection is passed in.
        /// </summary>
        private IProtectorAuto protector = null;
        private IImgJobContainer imgJobContainer;
        #endregion

        /// <summary>
        /// CTOR
        /// </summary>
        public WizPageCmdFiles(IImgJobContainer imgJobContainer, VProConnection vProConn, ImageJob imgJob)
            : base()
        {
            // Controls must exist before the font, protector and handlers below are set on them.
            InitializeComponent();

            lblNTBackup.Font = UI.Themes.Enterprise.GetEnterpriseFont(FontStyle.Underline);

            this.imgJob = imgJob;
            m_Connection = vProConn;

            if(vProConn != null)
                protector = vProConn.Protector;

            this.imgJobContainer = imgJobContainer;

            netCredentialsControl.Protector = protector;
            // Both leave handlers reload the file list once the credentials are complete.
            netCredentialsControl.OnPasswordLeave += new EventHandler(netCredentialsControl_OnPasswordLeave);
            netCredentialsControl.OnUsernameLeave += new EventHandler(netCredentialsControl_OnUsernameLeave);
        }

        private void netCredentialsControl_OnUsernameLeave(object sender, EventArgs e)
        {
            // Reloads only when a password is also present, so leaving the user name field alone
            // does not query with half-filled credentials.
            if (!netCredentialsControl.IsPasswordNullOrEmpty)
            {
                GetCommandFiles();
            }
        }

        private void netCredentialsControl_OnPasswordLeave(object sender, EventArgs e)
        {
            // Mirror of the user name handler: reloads only when a user name has been entered.
            if (netCredentialsControl.UserName != "")
            {
                GetCommandFiles();
            }
        }

        #region Public Methods

        public override void LocalizeText()
        {
            HeaderTitle = StringTable.GetString("LABEL_CREATEIMAGE_SCRIPTS_TITLE");
            HeaderDescription = StringTable.GetString("LABEL_CREATEIMAGE_SCRIPTS_SUBTITLE");

            // This is the string GetCommandFiles puts first in every combo and that Next and
            // cbx_SelectionChangeCommitted compare against, so changing it after the lists are
            // filled would break those comparisons.
            ProtectorUtils.COMMAND_FILE_NONE = StringTable.GetString("DRIVE_LETTER_NONE");  //no need to dupe strings

            lblBefore.Text = StringTable.GetString("LABEL_CREATEIMAGE_SCRIPTS_PREIMAGE");
            lblAfterData.Text = StringTable.GetString("LABEL_CREATEIMAGE_SCRIPTS_POSTSNAP");
            lblAfterRecPoint.Text = StringTable.GetString("LABEL_CREATEIMAGE_SCRIPTS_POSTIMAGE");
            this.lblTimeout.Text = StringTable.GetString("LABEL_CREATEIMAGE_SCRIPTS_TIMEOUT");
            this.lblCmdFilesFolder.Text = StringTable.GetString("LABEL_CREATEIMAGE_SCRIPTS_NOTE");
            ((Control)this.btnBrowse).Text = StringTable.GetString("BTN_BROWSE");

            lblNTBackup.Text = StringTable.GetString("LABEL_NT_BACKUP_HELP");

            this.netCredentialsControl.GroupBoxText = StringTable.GetString("GBX_NETWORK_CREDENTIALS_FOR_COMMAND_FILES");
        }

        public override void Activate()
        {
            try
            {
                // Picks up a job switch made elsewhere in the wizard since this page was built or
                // last shown.
                if (imgJobContainer.GetCurrentJob() != imgJob)
                {
                    imgJob = imgJobContainer.GetCurrentJob();
                    WizPageCmdFiles_Load(null, null);
                }

                // An empty box gets the protector's default folder; clearing cmdFilesFolderOld
                // makes UpdateCommandFileInfo see a difference and fill the combos.
                if (tbCmdFilesFolder.Text.Length < 1)
                {
                    tbCmdFilesFolder.Text = protector.CommandFilesFolder;
                    cmdFilesFolderOld = "";
                }

                // Probe call with empty credentials; the returned array is ignored and only
                // whether the call throws matters.
                try
                {
#pragma warning disable 219
                    //Activate will determine if folder/filelist is allowed for controller, will error if false
                    Array cmdFileNames = (Array)((IProtectorAuto2)protector).get_CommandFilesEx(tbCmdFilesFolder.Text, "", "", false);
#pragma warning restore 219
                }
                catch
                {
                    // Once read-only, GetCommandFiles skips the folder listing and uses the
                    // protector's default list, and Next skips location validation.
                    tbCmdFilesFolder.ReadOnly = true;
                    ((Control)btnBrowse).Enabled = false;

                    netCredentialsControl.Enabled = false;  //leave it disabled even for share on workstation - it's unsupported atm
                }

                // Saved settings are restored only when the folder is editable.
                if (!tbCmdFilesFolder.ReadOnly)
                {
                    //If one of the command files were saved, node is up to date.
                    //Since user can't create a path w/ only folder and no filenames, this check is sufficient.
                    CommandFile PreImageCmdFile = imgJob.get_CommandFile(COMMAND_FILE_PREIMAGE);
                    CommandFile PostSnapCmdFile = imgJob.get_CommandFile(COMMAND_FILE_POSTSNAP);
                    CommandFile PostImageCmdFile = imgJob.get_CommandFile(COMMAND_FILE_POSTIMAGE);

                    // All three command files share one folder and one set of credentials, so the
                    // first one found, in the order pre-image, post-snap, post-image, supplies
                    // them.
                    ICommandFile2 cmdFile = null;
                    if (PreImageCmdFile != null)
                        cmdFile = (ICommandFile2)PreImageCmdFile;
                    else if (PostSnapCmdFile != null)
                        cmdFile = (ICommandFile2)PostSnapCmdFile;
                    else if (PostImageCmdFile != null)
                        cmdFile = (ICommandFile2)PostImageCmdFile;

                    if (cmdFile != null)
                    {
                        tbCmdFilesFolder.Text = cmdFile.Folder;
                        netCredentialsControl.UserName = cmdFile.NetworkUser;
                        netCredentialsControl.SetPassword(cmdFile.EncryptedPassword);
                    }
                }

                // Fills the combos only if the folder differs from the one last loaded.
                UpdateCommandFileInfo();

                tbCmdFilesFolder.Focus();

                //Check for any DC's earlier than 2003
                lblNTBackup.Visible = DlgDCActiveDirMsg.DCsEarlierThan2003ServerExist;

                // While the label is visible, the instructions dialog opens on every activation,
                // not only when the label is clicked.
                if (lblNTBackup.Visible)
                    lblNTBackup_Click(null, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                // Any failure during activation is reported here instead of propagating, and the
                // page stays shown.
                Result result = new Result("ERR_COMMANDFILE_PROPERTIES", new object[0]);
                VProUtils.ShowErrorMessage(Handle, ParentForm.Text, result, ex.Message, VProUtils.MessageFlags.Error);
            }
        }

        public override bool Next()
        {
            try
            {
                bool bSubmitCmdFile = true;
                // When all three combos show the none entry there is nothing to validate, but the
                // three AssignCommandFile calls below still run.
                if (ProtectorUtils.COMMAND_FILE_NONE.Equals((string)cbxBefore.SelectedItem) && ProtectorUtils.COMMAND_FILE_NONE.Equals((string)cbxAfterData.SelectedItem) && ProtectorUtils.COMMAND_FILE_NONE.Equals((string)cbxAfterRecPoint.SelectedItem))
                {
                    bSubmitCmdFile = false;
                }

                bool bCmdfilepathIsNetworkLocation = false;

                if (bSubmitCmdFile)
                {
                    // Refreshes whether credentials apply before the path is checked.
                    InitNetworkCredentialsState();

                    string sCmdfilepath = this.tbCmdFilesFolder.Text.Trim();
                    // Returning false keeps the wizard on this page with the bad text selected.
                    if (false == ProtectorUtils.AreFolderCharactersValid(sCmdfilepath, ParentForm.Text))
                    {
                        tbCmdFilesFolder.SelectAll();
                        tbCmdFilesFolder.Focus();
                        return false;
                    }

                    if (!tbCmdFilesFolder.ReadOnly)
                    {
                        // The path is passed by ref, so GetLocationType may rewrite sCmdfilepath
                        // before it is used below.
                        FolderLocation FolderLocation = ProtectorUtils.GetLocationType(m_Connection, ref sCmdfilepath);

                        // We're only using this location to retrieve the spec files, so if the user didn't select a location, we'll just use the default
                        if (FolderLocation == null)
                            FolderLocation = ProtectorUtils.s_FolderLocTemplate;

                        // Path and FileSpec are then set on the object returned by Copy, not on
                        // the location that was looked up or on the template.
                        FolderLocation = (FolderLocation)FolderLocation.Copy();
                        // This is null for any location that is not a network location, and that
                        // decides whether the user name check and the credential copy run.
                        NetworkLocation networkLocation = FolderLocation as NetworkLocation;
                        FolderLocation.Path = sCmdfilepath;
                        // Each call to Next sets a fresh GUID string as the file spec.
                        FolderLocation.FileSpec = Guid.NewGuid().ToString();

                        //If the directory we're browsing for doesn't exist, prompt for drive name/creds
                        if (!VProUtils.PromptForDriveNameAsNeeded(ParentForm, m_Connection, FolderLocation))
                            return false;

                        // If UNC, then verify UserName field.
                        if (networkLocation != null)
                        {
                            //if no path & pwd, username field must be blank, too
                            if (!netCredentialsControl.IsUserNameOK(ParentForm.Text))
                                return false;

                            // This flag is passed to all three AssignCommandFile calls.
                            bCmdfilepathIsNetworkLocation = true;
                        }

                        // validate the location
                        if (FolderLocation != null && sCmdfilepath.Length > 0)
                        {
                            bool bIsUserCanceled = false;
                            LocationConstraints constraints = new LocationConstraintsClass();
                            constraints.Context = default(eLOCATION_CONTEXT);

                            // External locations use DisplayFilename; others use NextFilename,
                            // falling back to DisplayFilename when it is empty.
                            string NextFilename = (FolderLocation is ExternalLocation) ? FolderLocation.DisplayFilename : FolderLocation.NextFilename;

                            if (NextFilename.Length > 0)
                                constraints.Filename = NextFilename;
                            else
                                constraints.Filename = FolderLocation.DisplayFilename;

                            if (bCmdfilepathIsNetworkLocation)
                            {
                                // Credentials go onto the location before validation; an encrypted
                                // password is passed as is, otherwise the secure password is
                                // turned into plain text.
                                networkLocation.NetworkUser = netCredentialsControl.UserName;

                                if (netCredentialsControl.IsPasswordEncrypted)
                                    networkLocation.EncryptedPassword = netCredentialsControl.EncryptedPwd;
                                else
                                    networkLocation.NetworkPassword = netCredentialsControl.SecurePwd.ToPlainString();
                            }

                            // On failure the page stays; for a network path the credential state
                            // is re-evaluated and focus moves to the user name.
                            if (!ProtectorUtils.ValidateLocation(m_Connection, ParentForm, FolderLocation, constraints, ref bIsUserCanceled, null))
                            {
                                if (bCmdfilepathIsNetworkLocation)
                                {
                                    InitNetworkCredentialsState();
                                    netCredentialsControl.SetFocusOnUser();
                                }

                                return false;
                            }
                        }
                    }
                }

                // Each point is stored with its combo choice and its timeout as an int. The
                // designer caps timeouts at MAX_TIMEOUT (9999), so the value fits. The folder text
                // and read-only flag go along.
                ProtectorUtils.AssignCommandFile(imgJob, COMMAND_FILE_PREIMAGE,
                    (string)this.cbxBefore.SelectedItem, (int)this.nudBefore.Value,
                    bCmdfilepathIsNetworkLocation,
                    this.netCredentialsControl,
                    tbCmdFilesFolder.Text, tbCmdFilesFolder.ReadOnly);

                ProtectorUtils.AssignCommandFile(imgJob, COMMAND_FILE_POSTSNAP,
                    (string)this.cbxAfterData.SelectedItem, (int)this.nudAfterData.Value,
                    bCmdfilepathIsNetworkLocation,
                    this.netCredentialsControl,
                    tbCmdFilesFolder.Text, tbCmdFilesFolder.ReadOnly);

                ProtectorUtils.AssignCommandFile(imgJob, COMMAND_FILE_POSTIMAGE,
                    (string)this.cbxAfterRecPoint.SelectedItem, (int)this.nudAfterRecPoint.Value,
                    bCmdfilepathIsNetworkLocation,
                    this.netCredentialsControl,
                    tbCmdFilesFolder.Text, tbCmdFilesFolder.ReadOnly);
            }
            catch (Exception ex)
            {
                // A failure while saving is reported, and returning false keeps the wizard on this
                // page.
                Result result = new Result("ERR_UPDATING_SETTINGS", new object[0]);
                VProUtils.ShowErrorMessage(Handle, ParentForm.Text, result, ex.Message, VProUtils.MessageFlags.Error);
                return false;
            }

            return true;
        }
        #endregion
        #region Private Methods

        private void WizPageCmdFiles_Load(object sender, EventArgs e)
        {

        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                // Case-insensitive machine name comparison; a remote session starts browsing from
                // the network rather than the local desktop.
                bool bRemoteConnection = (String.Compare(Environment.MachineName, protector.ConnectedComputer, true) != 0);

                FolderID folderRoot = FolderID.Desktop;
                if (bRemoteConnection)
                    folderRoot = FolderID.NetworkNeighborhood;

                String path = ProtectorUtils.ShellBrowseForFolder(ParentForm, StringTable.GetString("LABEL_IMAGEJOBFOLDERSEDITOR_LOCATION"), BrowseFlags.RestrictToFilesystem |
                    BrowseFlags.NewDialogStyle, folderRoot, true, tbCmdFilesFolder.Text);

                // A null path leaves the box unchanged. Setting Text in code does not raise Leave,
                // so the handler is called directly to refresh the combos.
                if (path != null)
                {
                    tbCmdFilesFolder.Text = path;
                    tbCmdFilesFolder_Leave(null, null);
                }
            }
            catch (Exception ex)
            {
                Result result = new Result("ERR_GENERIC", new object[0]);
                VProUtils.ShowErrorMessage(Handle, ParentForm.Text, result, ex.Message, VProUtils.MessageFlags.Error);
            }
        }

        private void tbCmdFilesFolder_Leave(object sender, EventArgs e)
        {
            UpdateCommandFileInfo();
        }

        private void lblNTBackup_Click(object sender, EventArgs e)
        {
            // Shown modally, owned by this page.
            DlgNTBackupInfo ntInfoDlg = new DlgNTBackupInfo();
            ntInfoDlg.ShowDialog(this);
        }

        private void cbx_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Each timeout box is enabled only while its combo holds a real file rather than the
            // none entry.
            nudBefore.Enabled = !ProtectorUtils.COMMAND_FILE_NONE.Equals(cbxBefore.SelectedItem);
            nudAfterData.Enabled = !ProtectorUtils.COMMAND_FILE_NONE.Equals(cbxAfterData.SelectedItem);
            nudAfterRecPoint.Enabled = !ProtectorUtils.COMMAND_FILE_NONE.Equals(cbxAfterRecPoint.SelectedItem);
        }

        private void NumericUpDown_Validating(object sender, CancelEventArgs e)
        {
            NumericUpDown control = (NumericUpDown)sender;
            try
            {
                // Blank text is replaced by Minimum in both Value and Text; any exception from
                // this is swallowed.
                if (control.Text == null || control.Text == String.Empty)
                {
                    control.Value = control.Minimum;
                    control.Text = control.Minimum.ToString();
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Reloads only when the folder text differs from the one recorded by the last successful
        /// GetCommandFiles.
        /// </summary>
        private void UpdateCommandFileInfo()
        {
            //Prevent combo box from being cleared on every Enter after initial load
            if (cmdFilesFolderOld == tbCmdFilesFolder.Text)
                return;

            GetCommandFiles();
        }

        /// <summary>
        /// When the folder is read-only the credential control is left as Activate set it.
        /// </summary>
        public void InitNetworkCredentialsState()
        {
            if (!tbCmdFilesFolder.ReadOnly)
            {
                string sCmdfilepath = this.tbCmdFilesFolder.Text.Trim();

                FolderLocation retrieveFolderLocation;
                retrieveFolderLocation = ProtectorUtils.GetLocationType(m_Connection, ref sCmdfilepath);

                // Credentials are enabled only when the path resolves to a network location.
                netCredentialsControl.Enabled = (retrieveFolderLocation is NetworkLocation);
            }
        }

        /// <summary>
        /// Folder text from the last successful GetCommandFiles; an empty string forces the next
        /// reload.
        /// </summary>
        string cmdFilesFolderOld = "";

        private void tbCmdFilesFolder_TextChanged(object sender, EventArgs e)
        {
            // An empty folder box disables Next, and UpdatePageButtons repaints the wizard buttons
            // either way.
            if (tbCmdFilesFolder.Text.Length == 0)
            {
                EnableButtonNext = false;
            }
            else
            {
                EnableButtonNext = true;

                InitNetworkCredentialsState();
            }

            WizParent.UpdatePageButtons();
        }

        /// <summary>
        /// Lists command files in the folder using the entered credentials, rebuilds the three
        /// combos and reselects the job's saved files and timeouts.
        /// </summary>
        private void GetCommandFiles()
        {
            try
            {
                Array cmdFileNames = null;

                // When read-only, cmdFileNames stays null and the fallback below is taken.
                if (!tbCmdFilesFolder.ReadOnly)
                {
                    cmdFileNames = (Array)((IProtectorAuto2)protector).get_CommandFilesEx(tbCmdFilesFolder.Text,
                                        netCredentialsControl.UserName,
                                        netCredentialsControl.IsPasswordEncrypted ? netCredentialsControl.EncryptedPwd : netCredentialsControl.SecurePwd.ToPlainString(),
                                        netCredentialsControl.IsPasswordEncrypted);
                }

                // A null result, from the read-only path or from the listing, resets to the
                // protector's default folder, clears the credentials and uses the protector's
                // default file list.
                if (cmdFileNames == null)
                {
                    tbCmdFilesFolder.Text = protector.CommandFilesFolder;

                    netCredentialsControl.UserName = "";
                    netCredentialsControl.SetPassword(String.Empty);
                    cmdFileNames = (Array)protector.CommandFiles;
                }

                // Each combo is rebuilt with the none entry at index 0, selected, followed by the
                // names in the order returned.
                foreach (ComboBox combo in new ComboBox[] { cbxBefore, cbxAfterData, cbxAfterRecPoint })
                {
                    combo.Items.Clear();
                    combo.Items.Add(ProtectorUtils.COMMAND_FILE_NONE);
                    combo.SelectedIndex = 0;

                    foreach (object str in cmdFileNames)
                    {
                        combo.Items.Add(str);
                    }
                }

                CommandFile PreImageCmdFile = imgJob.get_CommandFile(COMMAND_FILE_PREIMAGE);
                CommandFile PostSnapCmdFile = imgJob.get_CommandFile(COMMAND_FILE_POSTSNAP);
                CommandFile PostImageCmdFile = imgJob.get_CommandFile(COMMAND_FILE_POSTIMAGE);

                #region PreImage select command file and timeout
                if (PreImageCmdFile != null)
                {
                    // FindStringExact gives -1 when the saved file is absent; for example a saved
                    // "pre.cmd" missing from a new folder gives -1, so index 0 (none) is selected.
                    cbxBefore.SelectedIndex = cbxBefore.FindStringExact(PreImageCmdFile.Filename);
                    if (cbxBefore.SelectedIndex < 0)
                    {
                        cbxBefore.SelectedIndex = 0; //Select None
                    }
                    // NumericUpDown throws if the saved timeout lies outside 0 to 9999; the catch
                    // below reports it.
                    nudBefore.Value = PreImageCmdFile.Timeout;
                }
                #endregion

                #region PostSnap select command file and timeout
                if (PostSnapCmdFile != null)
                {
                    cbxAfterData.SelectedIndex = cbxAfterData.FindStringExact(PostSnapCmdFile.Filename);
                    if (cbxAfterData.SelectedIndex < 0)
                    {
                        cbxAfterData.SelectedIndex = 0; //Select None
                    }
                    nudAfterData.Value = PostSnapCmdFile.Timeout;
                }
                #endregion

                #region PostImage select command file and timeout
                if (PostImageCmdFile != null)
                {
                    cbxAfterRecPoint.SelectedIndex = cbxAfterRecPoint.FindStringExact(PostImageCmdFile.Filename);
                    if (cbxAfterRecPoint.SelectedIndex < 0)
                    {
                        cbxAfterRecPoint.SelectedIndex = 0; //Select None
                    }
                    nudAfterRecPoint.Value = PostImageCmdFile.Timeout;
                }
                #endregion

                // Recorded only after success, so after an exception the next Leave retries the
                // reload.
                cmdFilesFolderOld = tbCmdFilesFolder.Text;

                // SelectionChangeCommitted is not raised for selections made in code, so the
                // timeout boxes are synced here by hand.
                cbx_SelectionChangeCommitted(null, null);
                InitNetworkCredentialsState();
            }
            catch (Exception ex)
            {
                // Listing or selection failures are reported, and the combos keep whatever state
                // they had reached.
                Result result = new Result("ERR_COMMANDFILE_PROPERTIES", new object[0]);
                VProUtils.ShowErrorMessage(Handle, ParentForm.Text, result, ex.Message, VProUtils.MessageFlags.Error);
            }
        }
        #endregion
    }
}
