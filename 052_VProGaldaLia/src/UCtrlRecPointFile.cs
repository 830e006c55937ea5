/*
 * Implements a wizard page where the user picks a recovery point image file by typing a path or
 * browsing with a local file dialog, a shell browser for remote connections, or an OpenStorage
 * browser. The filename text box is the shared state: each text change re-evaluates whether
 * network credentials apply and whether the extension is valid, and either enables the wizard's
 * Next button or fires selection events. Next() turns the text into an image location and asks the
 * protector for the image. On success it writes the password and source back into the restore job,
 * then builds a RestorePointItem and a P2V system description with one disk holding one volume.
 * The results are exposed through SelectedItem and SystemInfo.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Globalization;
using System.IO;
using System.Security;
using VProAuto;
using VProObj;
using UI.Controls;
using UI.Forms;


namespace VPro.GaldaLia
{
    public class UCtrlRecPointFile : VPro.GaldaLia.UCtrlRecPointBase
    {
        /// <summary>
        /// Taken from the connection in the constructors and left null when no connection is
        /// passed; InitializePage reads its DefaultImageLocation when the restore job has no
        /// source.
        /// </summary>
        private IProtectorAuto m_Protector;
        private RestoreJob m_RestoreJob;
        /// <summary>
        /// Cleared before each image lookup in Next and set once the image is found; SelectedItem
        /// returns it.
        /// </summary>
        private RestorePointItem currentRecoveryPoint;
        private UCtrlNetCredentials m_netCredentialsControl;
        private System.Windows.Forms.TextBox m_tbFilename;
        private System.Windows.Forms.Label m_lblRestoreFile;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
		/// <summary>
		/// When non-null it takes precedence over any folder location in InitializePage, and it
		/// only fills an empty text box.
		/// </summary>
		private string m_sDefaultFile;
		private System.Windows.Forms.ToolTip m_ttBrowseOpenStorage;
	    protected UI.Controls.SymButton m_btnBrowseFolder;
	    protected UI.Controls.SymButton m_btnBrowseOpenStorage;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip m_ttBrowseFolder;
        protected UI.Controls.SymButton m_btnOldBrowse;
	    protected System.Windows.Forms.Label m_lblError;
        /// <summary>
        /// Stays null until Next gets past the 4K-sector check; SystemInfo returns it.
        /// </summary>
        private P2vSystemInfo m_p2vSystemInfo;
	    /// <summary>
	    /// When true, the OpenStorage browse button stays hidden in Activated and Next rejects
	    /// OpenStorage locations.
	    /// </summary>
	    private bool m_bIsP2VEnabled = false;
        private TextBox m_lblHiddenInfo;
        private PictureBox m_picInfo;
	    
        #region UI properties
        public virtual RestorePointItem SelectedItem
        {
            get 
            {
                return currentRecoveryPoint;
            }
        }

        public IP2vSystemInfo SystemInfo
        {
            get
            {
                return m_p2vSystemInfo;
            }
        }
        #endregion

        #region constructors
        /// <summary>
        /// Same as the four-argument constructor with P2V support left off; the base class receives
        /// null as its second argument.
        /// </summary>
        public UCtrlRecPointFile( VProConnection vProConn, RestoreJob restoreJob, string sDefaultFile ) : base( vProConn, null )
        {
            InitializeComponent();
            if( vProConn != null )
            {
                m_Protector = vProConn.Protector;
            }
            m_RestoreJob = restoreJob;
            m_sDefaultFile = sDefaultFile;
            LoadStrings();
            // The credentials control stays disabled until the path resolves to a network
            // location.
            m_netCredentialsControl.Enabled = false;
            m_p2vSystemInfo = null;
            m_lblError.Visible = false;
        }

        public UCtrlRecPointFile(VProConnection vProConn, RestoreJob restoreJob, string sDefaultFile, bool isP2vSupported) : base(vProConn, null)
        {
            InitializeComponent();
            m_bIsP2VEnabled = isP2vSupported;
            if (vProConn != null)
            {
                m_Protector = vProConn.Protector;
            }
            m_RestoreJob = restoreJob;
            m_sDefaultFile = sDefaultFile;
            LoadStrings();
            m_netCredentialsControl.Enabled = false;
            m_p2vSystemInfo = null;
            m_lblError.Visible = false;
        }

        #endregion
        #region UI methods

        /// <summary>
        /// Called from both constructors; LocalizeText is empty, so these strings are loaded only
        /// once per instance.
        /// </summary>
        public void LoadStrings()
        {
            m_lblRestoreFile.Text = Resources.StringTable.GetString( "LABEL_RP_FILENAME" );
            m_ttBrowseFolder.SetToolTip(m_btnBrowseFolder, Resources.StringTable.GetString("TITLE_BROWSE_FOR_FOLDER"));
            m_ttBrowseOpenStorage.SetToolTip(m_btnBrowseOpenStorage, Resources.StringTable.GetString("TOOLTIP_BROWSE_OPEN_STORAGE"));
            m_btnOldBrowse.Text = Resources.StringTable.GetString("BTN_BROWSE");
            m_lblHiddenInfo.Text = Resources.StringTable.GetString("MSG_HIDDENPARTITION_FORMAT");
        }
 
        public override void LocalizeText()
        {
        }

        /// <summary>
        /// Runs when the page is shown; it re-evaluates the Next state and chooses which browse
        /// button to show.
        /// </summary>
        public override void Activated()
        {
            m_btnBrowseFolder.Enabled = true;
            //Next button
            m_tbFilename_TextChanged(null, null);
            // Shows the OpenStorage button only when the connection supports OpenStorage and this
            // is not a P2V flow; its VisibleChanged handler then also shows or hides the folder
            // button.
            bool bIsOpenStorageAvail = VProUtils.IsOpenStorageAvailable(MConnection) && !m_bIsP2VEnabled;
            m_btnBrowseOpenStorage.Visible = bIsOpenStorageAvail;
            m_btnOldBrowse.Visible = !bIsOpenStorageAvail;
            m_lblError.Visible = false;
            m_lblError.Text = string.Empty;
        }
		
        /// <summary>
        /// Sets the connection, pre-fills the filename and credentials from a default file or an
        /// existing folder location, and then syncs the credentials state.
        /// </summary>
        public virtual void InitializePage( VProConnection connection, ArrayList recPoints, int selIndex )
        {
            try 
			{
                MConnection = connection;
                m_lblError.Visible = false;
                // Prefers the restore job's source; otherwise the protector's default location is
                // used, and an 'as' cast that fails leaves folderLoc null, so nothing is
                // pre-filled.
                IImageLocation imgLoc = (m_RestoreJob != null) && (m_RestoreJob.Source != null) ? m_RestoreJob.Source : m_Protector.DefaultImageLocation as IImageLocation ;
                m_btnBrowseFolder.Enabled = true;

                FolderLocation folderLoc = imgLoc as FolderLocation;
                // A default file never overwrites text already in the box, for example when the
                // page is initialized a second time.
                if (m_sDefaultFile != null)
                {
                    if (m_tbFilename.Text.Length == 0)
                    {
                        m_tbFilename.Text = m_sDefaultFile;
                    }
                }
                else if (folderLoc != null)
                {
                    // Path and FileSpec are concatenated as-is, without inserting a separator,
                    // when DisplayFilename is empty.
                    m_tbFilename.Text = folderLoc.DisplayFilename;
                    if (m_tbFilename.Text.Length == 0)
                    {
                        m_tbFilename.Text = folderLoc.Path + folderLoc.FileSpec;
                    }
                    // The same location is tested again; only a network location supplies a stored
                    // user name and encrypted password.
                    NetworkLocation gLoc = imgLoc as NetworkLocation;
                    if (gLoc != null)
                    {
                        m_netCredentialsControl.UserName = gLoc.NetworkUser;
                        m_netCredentialsControl.SetPassword(gLoc.EncryptedPassword);
                    }
                }
                
                this.InitNetworkCredentialsState();
            }
            catch( System.Exception exc ) 
			{
                // Any failure is reported as a location-properties error and the page stays as it
                // is.
                Result result = new Result( "ERR_LOCATION_PROPERTIES" );
                VProUtils.ShowErrorMessage( this.Handle, ParentForm.Text, result, exc.Message, VProUtils.MessageFlags.Error );
            }			
        }		

        #region Event handlers

        /// <summary>
        /// Shared by the folder button and the old browse button. A local connection gets an
        /// OpenFileDialog, and a remote one gets a shell browser rooted at the network neighborhood
        /// with BrowseForEverything, so files can be picked.
        /// </summary>
        private void m_btnBrowse_Click(object sender, System.EventArgs e)
        {
            m_lblError.Visible = false;
            if (MConnection.IsLocalComputer)
            {
                openFileDialog.InitialDirectory = m_tbFilename.Text;
                openFileDialog.Title            = Resources.StringTable.GetString( "LABEL_RESTOREJOBFOLDERSEDITOR_BROWSE_TITLE" );
                // Replaces the designer's filter with the localized description concatenated to
                // the filter string.
                openFileDialog.Filter           = Resources.StringTable.GetString("IMAGE_FILE_FILTER_DESCRIPTION") + Resources.StringTable.GetString("IMAGE_FILE_FILTER");
                openFileDialog.FilterIndex      = 1 ;
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Assigning Text raises TextChanged, which updates the credentials state and
                    // the Next button.
                    m_tbFilename.Text = openFileDialog.FileName;
                }
            }
            else
            {
                //for network use the following dialog
                try
                {
                    string sTemp = ProtectorUtils.ShellBrowseForFolder
                        (
                            this.ParentForm,
                            Resources.StringTable.GetString("LABEL_RESTOREJOBFOLDERSEDITOR_BROWSE_TITLE") + Environment.NewLine + Resources.StringTable.GetString("IMAGE_FILE_FILTER_DESCRIPTION"),
                            BrowseFlags.RestrictToFilesystem | BrowseFlags.NewDialogStyle | BrowseFlags.NoNewFolderButton | BrowseFlags.BrowseForEverything,
                            FolderID.NetworkNeighborhood,
                            true,
                            m_tbFilename.Text
                        );
                    // A null or empty result means the browse was cancelled and the text box is
                    // left unchanged.
                    if( (sTemp != null) && (sTemp != String.Empty) )
                    {
                        m_tbFilename.Text = sTemp;
                        this.InitNetworkCredentialsState();
                    }
                }
                catch( System.Exception exc )
                {
                    Result result = new Result( "ERR_GENERIC" );
                    VProUtils.ShowErrorMessage( this.Handle, ParentForm.Text, result, exc.Message, VProUtils.MessageFlags.Error );
                }
            }
        }

	    /// <summary>
	    /// Only requires non-whitespace text; the extension check happens separately in the
	    /// TextChanged path and in Next.
	    /// </summary>
	    protected override bool CheckNextEnabled()
	    {
		    if( (m_tbFilename.Text != null) && (m_tbFilename.Text.Trim().Length > 0) )
		    {
                return true;
		    }
		    return false;
	    }

        /// <summary>
        /// Returns true only when the path resolves to a usable image and the P2V description is
        /// built. Each failure shows a dialog or the error label and returns false, and some
        /// failures also move focus back to the text box.
        /// </summary>
        public bool Next()
        {
            string displayFileName = m_tbFilename.Text.Trim();
            //Handle hidden partition format
            if (ProtectorUtils.IsValidHiddenFormat(displayFileName))
            {
                // For the hidden-partition format, the directory is passed to GetGuidValue with a
                // trailing backslash and the resulting uid replaces it. For "A\b.v2i" the name
                // becomes uid + "b.v2i". The hard cast requires the protector to implement
                // IProtectorAuto16.
                string dir = Path.GetDirectoryName(displayFileName);
                dir += "\\";

                string uid = "";
                ((IProtectorAuto16)MConnection.Protector).GetGuidValue(dir, out uid);

                displayFileName = uid + Path.GetFileNameWithoutExtension(displayFileName) + Path.GetExtension(displayFileName);
            }
            m_lblError.Visible = false;
            m_lblError.Text = string.Empty;
            // This checks the extension of the text box contents, not displayFileName.
            if (!IsValidFileType())
            {
                AlertDialog.Show(Resources.StringTable.GetString("ERR_NOT_IMAGE_FILE"), ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                m_tbFilename.Focus();
                return false;
            }

            //try to get an image for this
            if (m_Protector is IProtectorAuto4 && displayFileName.Length > 0)
            {
                IProtectorAuto4 protectorAuto4 = m_Protector as IProtectorAuto4;
                FolderLocation folderLocTemplate;
                IImageLocation theLocation;

                 //To fix issue with the file sequnce like abc_s01_s02_s01.vdi - select abc_s01.vdi file
                string fileName = System.IO.Path.GetFileNameWithoutExtension(displayFileName);
                int lastPartIndex = fileName.Length - 4; //_s01_s02 - 4 charters stand for "_s01" to be replaced 
                // Only the last four characters are examined per call: "abc_s01_s02.v2i" gives
                // lastPartIndex 7 and suffix "_s02", which matches "_s" plus two digits, so both
                // the box and the name become "abc_s01.v2i" in the same directory. Names of four
                // characters or fewer skip this.
                if (lastPartIndex > 0)
                {
                    string fileNamePart = System.IO.Path.GetDirectoryName(displayFileName) + "\\" + fileName.Substring(0, lastPartIndex) + System.IO.Path.GetExtension(displayFileName);
                    fileName = fileName.Substring(lastPartIndex);
                    if (fileName.ToLower().StartsWith("_s") && fileName.Length == 4 && Char.IsDigit(fileName[2]) && Char.IsDigit(fileName[3]))
                    {
                        //Put correct file name to this edit field in any case
                        m_tbFilename.Text = fileNamePart;
                        displayFileName = fileNamePart;
                    }
                }

                // A separate copy is used because GetLocationType can rewrite the name through its
                // ref parameter while displayFileName keeps the original.
                string sFileName = displayFileName;
                // figure out what the protected image location is
                folderLocTemplate = ProtectorUtils.GetLocationType(MConnection, ref sFileName);
                if (folderLocTemplate == null)
                {
                    // Unrecognised paths fall back to the shared folder template.
                    folderLocTemplate = ProtectorUtils.s_FolderLocTemplate;
                }

                // The template is copied so that Parse does not change the shared instance.
                theLocation = folderLocTemplate.Copy();
                if (theLocation is OpticalLocation)
                {
                    theLocation.Parse(displayFileName);
                }
                else if (theLocation is IOstLocation)
                {
                    theLocation.Parse( "ost://" + sFileName );
                }
                else
                {
                    theLocation.Parse(sFileName);
                }

                if (theLocation is FtpLocation)
                {
                    AlertDialog.Show(Resources.StringTable.GetString("ERR_CANNOT_RESTORE_FROM_FTP"), ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    m_tbFilename.Focus();
                    return false;
                }
                else if (theLocation is IOstLocation && m_bIsP2VEnabled)
                {
                    AlertDialog.Show(Resources.StringTable.Format("ERR_P2V_TO_OST"), Resources.StringTable.GetString("TITLE_ERROR"), 
                        MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;                    
                }
                else if (theLocation is NetworkLocation)
                {
                    // The user name is validated first; an encrypted password is copied as-is and
                    // otherwise the secure password is converted to a plain string.
                    if (!m_netCredentialsControl.IsUserNameOK(ParentForm.Text))
                    {
                        return false;
                    }
                    NetworkLocation networkLocation = theLocation as NetworkLocation;
                    networkLocation.NetworkUser     = m_netCredentialsControl.UserName;

                    if (m_netCredentialsControl.IsPasswordEncrypted)
                    {
                        networkLocation.EncryptedPassword = m_netCredentialsControl.EncryptedPwd;
                    }
                    else
                    {
                        networkLocation.NetworkPassword   = Security.StringOperations.ToPlainString(m_netCredentialsControl.SecurePwd);
                    }
                    m_netCredentialsControl.Enabled = true;
                }


                //Get the file ID/password from the vrp
                string uuidImage			= "";
                // With a restore job, the image ID and encrypted password come from it; otherwise
                // a new uppercase brace-format GUID is used as the ID.
                string cryptedPassword		= String.Empty;
                SecureString password        = new SecureString();
                if (m_RestoreJob != null)
                {
                    cryptedPassword = m_RestoreJob.EncryptedPassword;
                    uuidImage = m_RestoreJob.ID;
                }
                else
                {
                    uuidImage = Guid.NewGuid().ToString("B").ToUpper();
                }

                //clear currently selected recoverypoint
                currentRecoveryPoint = null;
                // GetImageForFile may update the encrypted password, the secure password and the
                // location through its ref parameters; a null image ends Next with false.
                bool canceled = false;
                VProObj.Image image;
                if ( (image =  UIMainUtils.GetImageForFile( this, protectorAuto4, uuidImage, 
                                                            ref cryptedPassword, ref password, 
                                                            ref theLocation, ParentForm.Text, ref canceled, true )) == null )
                {
                    return false;
                }
                IImage7 imageEx = image as IImage7;

                // if we are using a restore plan, then update the spanning here
                // to take into account the possibility that it has changed after the restore plan was loaded
                if (m_RestoreJob != null)
                {
                    // The job receives the possibly updated password and location, and
                    // IRestoreJob3 jobs are also marked as validated.
                    m_RestoreJob.EncryptedPassword = cryptedPassword;
                    m_RestoreJob.Source = theLocation;
                    IRestoreJob3 restoreJob3 = m_RestoreJob as IRestoreJob3;
                    if (restoreJob3 != null)
                    {
                        // notify it that it has been changed...
                        restoreJob3.SourceValidated = true;
                    }
                }
                try
                {
                    // create the temporary recovery point from all this info
                    IImage4 image4      = image as IImage4;
                    // These inherited fields keep the password, encryption and span size for later
                    // pages.
                    m_Password          = password;
                    m_Encryption        = image4.Encryption;
                    m_iSpanSizeMB       = image4.SpanSizeMB;

                    // get the volume object for this as well
                    Volume volume = null;
                    // Looks for the connection volume whose image list holds an image with this
                    // ID. The break leaves only the inner loop, so if several volumes match the
                    // last one wins, and volume stays null if none matches.
                    object[] volumes = MConnection.Volumes as object[];
                    if (volumes != null)
                    {
                        foreach (Volume vol in volumes)
                        {
                            object[] images = (object[])vol.Images;
                            foreach (object i in images)
                            {
                                if (((IImage)(i as VProObj.Image)).ID == image.ID)
                                {
                                    volume = vol;
                                    break;
                                }
                            }
                        }
                    }

                    currentRecoveryPoint = new RestorePointItem(MConnection, volume, image, true);

	                // Images that are not IImage7 are treated as having 512-byte sectors.
	                uint uiSectorSize = 512;
	                if (imageEx != null)
	                {
		                uiSectorSize = imageEx.LogicalSectorSize;
	                }

	                // A 4096-byte sector image is rejected for VHD, VMDK and ESX conversions with
	                // an inline error, while other conversion types pass. currentRecoveryPoint is
	                // already set at that point.
	                if (uiSectorSize == 4096)
	                {
		                switch (WizardConvert.m_selectedConvertion)
		                {
			                case (WizardConvert.ConvertionType.Vhd):
				                m_lblError.Text = Resources.StringTable.GetString("ERR_VALIDATE_4KSECTOR_FILE_VHD");
 				                m_lblError.Visible = true;
				                return false;
			                case (WizardConvert.ConvertionType.Vmdk):
				                m_lblError.Text = Resources.StringTable.GetString("ERR_VALIDATE_4KSECTOR_FILE_VMDK");
 				                m_lblError.Visible = true;
				                return false;
			                case (WizardConvert.ConvertionType.EsxServer):
				                m_lblError.Text = Resources.StringTable.GetString("ERR_VALIDATE_4KSECTOR_FILE_ESX");
 				                m_lblError.Visible = true;
				                return false;
		                }
	                }

                    m_p2vSystemInfo = new P2vSystemInfoClass();
                    m_p2vSystemInfo.ComputerName = MConnection.ComputerName;
                    m_p2vSystemInfo.DestinationLocation = null;

                    object[] volumeInfoObj = new object[1];
                    object[] diskInfoObj = new object[1];

                    // set up the volume info for our image
                    // we're guess here that there is only one volume as for now 
                    P2vVolumeInfo volInfo = new P2vVolumeInfoClass();
                    // The volume ID is the restore job ID or the GUID generated above.
                    volInfo.VolumeID = uuidImage;
                    volInfo.IncludeInVirtualDisk = true;
                    volInfo.SourceLocation = image.Location;
                    volInfo.SourceEncryptedPassword = cryptedPassword;
                    volInfo.DriveLetter = image4.OriginalDriveLetter;
	                if (volInfo is IP2vVolumeInfo4)
	                {
						(volInfo as IP2vVolumeInfo4).LogicalSectorSize = uiSectorSize;
	                }

                    // Integer division truncates to whole MiB before 8 is added; a
                    // 10737418240-byte volume gives 10240 + 8 = 10248. When RequiredMinimumSize is
                    // set, the image Size is used instead of VolumeSize.
                    volInfo.SizeMB               = (uint)(image4.VolumeSize / 1048576) + 8;
                    if( this.RequiredMinimumSize )
                    {
                        volInfo.SizeMB = (uint)(image4.Size / 1048576) + 8;
                    }
                    volumeInfoObj[0]             = volInfo;


                    // create the vitual disk
                    FolderLocation vmdkLocation = (FolderLocation)(image.Location.Copy());
                    // The disk path is the image location with its extension swapped to ".vmdk";
                    // the hard cast requires the copy to be a FolderLocation.
                    vmdkLocation.Extension = ".vmdk";

                    // verify that this is a valid location(in Windows PE, optical locations do not work)
                    if (vmdkLocation is OpticalLocation)
                    {
                        // Optical locations get no disk location and no destination.
                        vmdkLocation = null;
                    }
                    else if (m_p2vSystemInfo.DestinationLocation == null)
                    {
                        // An OpenStorage location is replaced by a plain FolderLocation that keeps
                        // only FileSpec and Extension, and the destination stays null; any other
                        // location becomes the destination.
                        if (vmdkLocation is IOstLocation)
                        {
                            FolderLocation destination = new FolderLocation();
                            destination.FileSpec = vmdkLocation.FileSpec;
                            destination.Extension = vmdkLocation.Extension;
                            vmdkLocation = destination;
                        }
                        else
                        {
                            m_p2vSystemInfo.DestinationLocation = vmdkLocation;
                        }
                    }

                    // The description always holds exactly one disk containing the single volume
                    // built above.
                    P2vDiskInfo diskInfo         = new P2vDiskInfoClass();
                    diskInfo.Location            = vmdkLocation;
                    diskInfo.Volumes             = volumeInfoObj;
                    diskInfoObj[0]               = diskInfo;
                    m_p2vSystemInfo.Disks        = diskInfoObj;


                    return true;
                }
                catch( System.Exception exc ) 
		        {
                    Result result = new Result( "ERR_LOCATION_PROPERTIES" );
                    VProUtils.ShowErrorMessage( this.Handle, ParentForm.Text, result, exc.Message, VProUtils.MessageFlags.Error );
                    return false;
                }		
	        }
	        // Reached when the protector lacks IProtectorAuto4 or the filename is empty.
	        return false;
        }

        /// <summary>
        /// Works on a copy of the trimmed text, so any rewrite by GetLocationType never reaches the
        /// text box.
        /// </summary>
        public void InitNetworkCredentialsState()
        {
            string str = m_tbFilename.Text.Trim();
            FolderLocation folderLoc = ProtectorUtils.GetLocationType( MConnection, ref str );
            m_netCredentialsControl.Enabled = (folderLoc is NetworkLocation);
        }

        /// <summary>
        /// Compares the uppercased extension against the allowed list, using en-US rules so the
        /// result does not depend on the current culture. Empty text, an extension that is not in
        /// the list, or an exception from Path (for example invalid path characters) returns false
        /// and moves focus to the text box.
        /// </summary>
        private bool IsValidFileType()
        {
		    ArrayList validExts = new ArrayList( VProUtils.GetValidRecoveryPtExtensions() );
            string extension = null;
            string strFile = m_tbFilename.Text.Trim();

            try
            {
                if ( strFile != null && strFile !=  string.Empty )
                {
                    extension = Path.GetExtension(strFile);
                    extension = extension.ToUpper(new CultureInfo("en-US"));
                    if( !validExts.Contains(extension))
                    {
                        m_tbFilename.Focus();
                        return false;
                    }
                }
                else
                {
                    m_tbFilename.Focus();
                    return false;
                }       
               
            }
            catch
            {
                m_tbFilename.Focus();
                return false;
            }
            return true;
        }

		/// <summary>
		/// Each edit re-evaluates the credentials state and then enables or disables Next according
		/// to the file extension.
		/// </summary>
		private void m_tbFilename_TextChanged(object sender, System.EventArgs e)
		{
            InitNetworkCredentialsState();
            if (IsValidFileType() == true)
            {
                // inform our wrapping form that the page is valid
                UpdateParentButtons(true);
            }
            else
            {
                UpdateParentButtons(false);
            }
        }

        /// <summary>
        /// Enables Next on a wizard page that is the direct parent, or on the grandparent page and
        /// then refreshes the wizard's buttons. With neither, it fires the Selected or Unselected
        /// event instead.
        /// </summary>
        private void UpdateParentButtons(bool isEnable)
        {
            if (this.Parent is RandomAccessOrWizardBasePage)
            {
                (this.Parent as  RandomAccessOrWizardBasePage).EnableButtonNext = isEnable;
            }
            else if (this.Parent != null && this.Parent.Parent is RandomAccessOrWizardBasePage)
            {
                RandomAccessOrWizardBasePage paretnPage = this.Parent.Parent as RandomAccessOrWizardBasePage;
                paretnPage.EnableButtonNext = isEnable;
                if (paretnPage.WizParent != null)
                    paretnPage.WizParent.UpdatePageButtons();
            }
            else if (isEnable)
            {
                FireSelected();
            }
            else
            {
                FireUnselected();
            }
        }

        private void m_netCredentialsControl_OnChanged(object sender, System.EventArgs e)
        {
            // Credential edits enable Next only when both the password and the user name are
            // non-empty; the file extension is not re-checked here.
            if ((!m_netCredentialsControl.IsPasswordNullOrEmpty && m_netCredentialsControl.UserName.Length != 0))
            {
                // inform our wrapping form that the page is valid
                UpdateParentButtons(true);
            }
            else
            {
                UpdateParentButtons(false);
            }
        }

		private void BrowseOpenStorage_Click(object sender, EventArgs e)
		{
			// Uses a fixed filter for .v2i and .iv2i files rather than the localized filter
			// string.
			string filter = Resources.StringTable.GetString("IMAGE_FILE_FILTER_DESCRIPTION") + " |*.v2i;*.iv2i";
			DlgOpenStorageFileBrowser dlg = new DlgOpenStorageFileBrowser(base.MConnection, null, null, filter);
			dlg.ShowDialog(this);

			if (dlg.DialogResult == DialogResult.OK)
			{
				IOstLocation nvlOstLoc	= dlg.ImageLocation as IOstLocation;
				// Setting the text raises TextChanged, which re-validates the chosen file.
				m_tbFilename.Text			= VProUtils.GetLocationDisplayFilename(nvlOstLoc);
			}
		}

		private void BrowseOpenStorage_VisibleChanged(object sender, EventArgs e)
		{
			// The old browse button is shown exactly when the OpenStorage button is hidden, and
			// the folder button follows the OpenStorage button.
			m_btnOldBrowse.Visible = !m_btnBrowseOpenStorage.Visible;
            m_btnBrowseFolder.Visible = m_btnBrowseOpenStorage.Visible;
		}

		protected override void Dispose( bool disposing )
     	{
          if ( disposing && (components != null) )
          {
             components.Dispose();
          }
          base.Dispose( disposing );
     	}

		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Security.SecureString secureString1 = new System.Security.SecureString();
            this.m_netCredentialsControl = new UCtrlNetCredentials();
            this.m_tbFilename = new System.Windows.Forms.TextBox();
            this.m_lblRestoreFile = new System.Windows.Forms.Label();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.m_ttBrowseOpenStorage = new System.Windows.Forms.ToolTip(this.components);
            this.m_btnBrowseFolder = new UI.Controls.SymButton();
            this.m_btnBrowseOpenStorage = new UI.Controls.SymButton();
            this.m_ttBrowseFolder = new System.Windows.Forms.ToolTip(this.components);
            this.m_btnOldBrowse = new UI.Controls.SymButton();
            this.m_lblError = new System.Windows.Forms.Label();
            this.m_lblHiddenInfo = new System.Windows.Forms.TextBox();
            this.m_picInfo = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_picInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // m_netCredentialsControl
            // 
            this.m_netCredentialsControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_netCredentialsControl.Location = new System.Drawing.Point(0, 61);
            this.m_netCredentialsControl.Name = "m_netCredentialsControl";
            this.m_netCredentialsControl.SecurePwd = secureString1;
            this.m_netCredentialsControl.Size = new System.Drawing.Size(406, 80);
            this.m_netCredentialsControl.TabIndex = 5;
            this.m_netCredentialsControl.UserName = "";
            this.m_netCredentialsControl.OnPasswordChanged += new System.EventHandler(this.m_netCredentialsControl_OnChanged);
            this.m_netCredentialsControl.OnUsernameChanged += new System.EventHandler(this.m_netCredentialsControl_OnChanged);
            // 
            // m_tbFilename
            // 
            this.m_tbFilename.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbFilename.Location = new System.Drawing.Point(0, 22);
            this.m_tbFilename.Name = "m_tbFilename";
            this.m_tbFilename.Size = new System.Drawing.Size(406, 20);
            this.m_tbFilename.TabIndex = 1;
            this.m_tbFilename.TextChanged += new System.EventHandler(this.m_tbFilename_TextChanged);
            // 
            // m_lblRestoreFile
            // 
            this.m_lblRestoreFile.AutoSize = true;
            this.m_lblRestoreFile.Location = new System.Drawing.Point(0, 5);
            this.m_lblRestoreFile.Name = "m_lblRestoreFile";
            this.m_lblRestoreFile.Size = new System.Drawing.Size(59, 13);
            this.m_lblRestoreFile.TabIndex = 0;
            this.m_lblRestoreFile.Text = "*File name:";
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "v2i files (*.v2i)|*.v2i|d2i files (*.d2i)|*.d2i|All files (*.*)|*.*";
            this.openFileDialog.InitialDirectory = ".";
            this.openFileDialog.RestoreDirectory = true;
            this.openFileDialog.Title = "*Browse .v2i or .d2i file...";
            // 
            // m_btnBrowseFolder
            // 
            this.m_btnBrowseFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnBrowseFolder.Image = global::VPro.GaldaLia.Properties.Resources.FolderOpen16;
            this.m_btnBrowseFolder.Location = new System.Drawing.Point(412, 20);
            this.m_btnBrowseFolder.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnBrowseFolder.Name = "m_btnBrowseFolder";
            this.m_btnBrowseFolder.Size = new System.Drawing.Size(24, 24);
            this.m_btnBrowseFolder.TabIndex = 2;
            this.m_btnBrowseFolder.UseVisualStyleBackColor = false;
            this.m_btnBrowseFolder.Click += new System.EventHandler(this.m_btnBrowse_Click);
            // 
            // m_btnBrowseOpenStorage
            // 
            this.m_btnBrowseOpenStorage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnBrowseOpenStorage.Image = global::VPro.GaldaLia.Properties.Resources.OstFolderOpen16;
            this.m_btnBrowseOpenStorage.Location = new System.Drawing.Point(442, 20);
            this.m_btnBrowseOpenStorage.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnBrowseOpenStorage.Name = "m_btnBrowseOpenStorage";
            this.m_btnBrowseOpenStorage.Size = new System.Drawing.Size(24, 24);
            this.m_btnBrowseOpenStorage.TabIndex = 3;
            this.m_btnBrowseOpenStorage.UseVisualStyleBackColor = false;
            this.m_btnBrowseOpenStorage.VisibleChanged += new System.EventHandler(this.BrowseOpenStorage_VisibleChanged);
            this.m_btnBrowseOpenStorage.Click += new System.EventHandler(this.BrowseOpenStorage_Click);
            // 
            // m_btnOldBrowse
            // 
            this.m_btnOldBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnOldBrowse.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_btnOldBrowse.Location = new System.Drawing.Point(412, 21);
            this.m_btnOldBrowse.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnOldBrowse.MinimumSize = new System.Drawing.Size(96, 23);
            this.m_btnOldBrowse.Name = "m_btnOldBrowse";
            this.m_btnOldBrowse.Size = new System.Drawing.Size(96, 23);
            this.m_btnOldBrowse.TabIndex = 4;
            this.m_btnOldBrowse.Text = "*Browse...";
            this.m_btnOldBrowse.UseVisualStyleBackColor = false;
            this.m_btnOldBrowse.Click += new System.EventHandler(this.m_btnBrowse_Click);
            // 
            // m_lblError
            // 
            this.m_lblError.AutoSize = true;
            this.m_lblError.ForeColor = System.Drawing.Color.Red;
            this.m_lblError.Location = new System.Drawing.Point(3, 187);
            this.m_lblError.Name = "m_lblError";
            this.m_lblError.Size = new System.Drawing.Size(81, 13);
            this.m_lblError.TabIndex = 9;
            this.m_lblError.Text = "*ERROR TEXT";
            // 
            // m_lblHiddenInfo
            // 
            this.m_lblHiddenInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblHiddenInfo.BackColor = System.Drawing.SystemColors.Window;
            this.m_lblHiddenInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_lblHiddenInfo.AutoSize = true;
            this.m_lblHiddenInfo.Location = new System.Drawing.Point(44, 147);
            this.m_lblHiddenInfo.Multiline = true;
            this.m_lblHiddenInfo.ReadOnly = true;
            this.m_lblHiddenInfo.Name = "m_lblHiddenInfo";
            this.m_lblHiddenInfo.Size = new System.Drawing.Size(460, 30);
            this.m_lblHiddenInfo.TabIndex = 10;
            this.m_lblHiddenInfo.TabStop = false;
            this.m_lblHiddenInfo.Text = "*For recovery points located in a hidden drive, specify DiskNo-Partition/Filename" +
                " as the file path.";
            // 
            // m_picInfo
            // 
            this.m_picInfo.Image = VPro.GaldaLia.Properties.Resources.icon_Information_32;
            this.m_picInfo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_picInfo.Location = new System.Drawing.Point(6, 147);
            this.m_picInfo.Name = "m_picInfo";
            this.m_picInfo.Size = new System.Drawing.Size(32, 32);
            this.m_picInfo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_picInfo.TabIndex = 71;
            this.m_picInfo.TabStop = false;
            // 
            // UCtrlRecPointFile
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_picInfo);
            this.Controls.Add(this.m_lblHiddenInfo);
            this.Controls.Add(this.m_lblError);
            this.Controls.Add(this.m_btnBrowseOpenStorage);
            this.Controls.Add(this.m_btnBrowseFolder);
            this.Controls.Add(this.m_netCredentialsControl);
            this.Controls.Add(this.m_tbFilename);
            this.Controls.Add(this.m_lblRestoreFile);
            this.Controls.Add(this.m_btnOldBrowse);
            this.Name = "UCtrlRecPointFile";
            this.Size = new System.Drawing.Size(511, 221);
            ((System.ComponentModel.ISupportInitialize)(this.m_picInfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
		#endregion
	    #endregion // UI methods
	}
}
