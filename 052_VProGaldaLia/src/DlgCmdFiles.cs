#region NameSpaces

using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Security;

#endregion

namespace VPro.GaldaLia
{
	/// <summary>
	/// Edits the three command-file stages of an image job, each with a file chosen from one shared
	/// folder and a timeout in seconds, up to 9999 as set in the designer. The folder may be a UNC
	/// share that needs a user name and password.
	/// </summary>
	public partial class DlgCmdFiles : UI.Forms.BaseDialog
	{
		#region Fields

		public const string COMMAND_FILE_PREIMAGE = "PREIMAGE";
		public const string COMMAND_FILE_POSTSNAP = "POSTSNAP";
		public const string COMMAND_FILE_POSTIMAGE = "POSTIMAGE";

		private VProObj.ImageJob imgJob;
        protected VProConnection m_Connection;
		private const int MAX_TIMEOUT = 9999;

		private string cmdFilesFolderOld = "";

		#endregion

		#region Constructors

		public DlgCmdFiles(VProConnection vProConn, VProObj.ImageJob imgJob)
		{
			InitializeComponent();
			LoadStrings();

			lblNTBackup.Font = UI.Themes.Enterprise.GetEnterpriseFont(FontStyle.Underline);

			this.imgJob = imgJob;
			m_Connection = vProConn;

			// Only the credential control's Protector depends on a connection here. Load and the
			// other handlers use m_Connection without this check.
			if (m_Connection != null)
			{
				netCredentialsControl.Protector = m_Connection.Protector;
			}

			netCredentialsControl.OnPasswordLeave   += new EventHandler(netCredentialsControl_OnPasswordLeave);
			netCredentialsControl.OnUsernameLeave   += new EventHandler(netCredentialsControl_OnUsernameLeave);
		}

		#endregion

        #region overrides

        public override void LocalizeText()
        {
            // The dialog is already localized in its constructor...
        }

        #endregion

		#region Private Methods

		/// <summary>
		/// Loads UI strings from the StringTable
		/// </summary>
		private void LoadStrings()
		{
			this.Text						= Resources.StringTable.GetString("LABEL_CREATEIMAGE_SCRIPTS_TITLE"	);
			
			m_lblDescription.Text			= Resources.StringTable.GetString("LABEL_CREATEIMAGE_SCRIPTS_SUBTITLE" );
			btnOk.Text						= Resources.StringTable.GetString("BUTTON_OK"							);
			btnCancel.Text					= Resources.StringTable.GetString("BUTTON_CANCEL"						);
			// This sets a shared static value that every None check in this dialog compares
			// against. It is set here, in the constructor, so the lists filled later in Load start
			// with the localized text.
			ProtectorUtils.COMMAND_FILE_NONE= Resources.StringTable.GetString("DRIVE_LETTER_NONE"					);
			lblBefore.Text					= Resources.StringTable.GetString("LABEL_CREATEIMAGE_SCRIPTS_PREIMAGE"	);
			lblAfterData.Text				= Resources.StringTable.GetString("LABEL_CREATEIMAGE_SCRIPTS_POSTSNAP"	);
			lblAfterRecPoint.Text			= Resources.StringTable.GetString("LABEL_CREATEIMAGE_SCRIPTS_POSTIMAGE"	);
			lblTimeout.Text					= Resources.StringTable.GetString("LABEL_CREATEIMAGE_SCRIPTS_TIMEOUT"	);
			lblCmdFilesFolder.Text			= Resources.StringTable.GetString("LABEL_CREATEIMAGE_SCRIPTS_NOTE"		);
			m_lblExplain.Text				= Resources.StringTable.GetString("MSG_CREATEIMAGE_SCRIPTS_NOTE"		);
			btnBrowse.Text					= Resources.StringTable.GetString("BTN_BROWSE"							);
			lblNTBackup.Text				= Resources.StringTable.GetString("LABEL_NT_BACKUP_HELP"				);
			m_llTellMeMore.Text				= Resources.StringTable.GetString("CW_SELECT_TELL_ME_MORE_LINK"			);
	
			netCredentialsControl.GroupBoxText	= Resources.StringTable.GetString("GBX_NETWORK_CREDENTIALS_FOR_COMMAND_FILES"			);
				
		}

		/// <summary>
		/// Fires if username changes and is not empty and password is not empty
		/// </summary>
		private void netCredentialsControl_OnUsernameLeave(object sender, EventArgs e)
		{
			// Both leave handlers use the same test. Whichever of the two fields is completed last
			// triggers the listing.
			if (netCredentialsControl.UserName != "" && !netCredentialsControl.IsPasswordNullOrEmpty)
			{
				GetCommandFiles();
			}
		}

		/// <summary>
		/// Fires if password changes and username is not empty and password is not empty
		/// </summary>
		private void netCredentialsControl_OnPasswordLeave(object sender, EventArgs e)
		{
			if (netCredentialsControl.UserName != "" && !netCredentialsControl.IsPasswordNullOrEmpty)
			{
				GetCommandFiles();
			}
		}

        private void DlgCmdFiles_Load(object sender, System.EventArgs e)
        {
			try
			{
				// load the command files folder from EDB if not already done
				if (tbCmdFilesFolder.Text.Length < 1)
				{
					tbCmdFilesFolder.Text = m_Connection.Protector.CommandFilesFolder;
					cmdFilesFolderOld = ""; // set to "" to force a refresh
					// The handler is called directly so the OK button state and the
					// network-credentials state follow the folder loaded from the connection.
					tbCmdFilesFolder_TextChanged(null,null);
				}

				// see if we can display the command files
				try
				{
					// Only whether this call throws matters; its result is discarded. Empty
					// credentials are passed, so a folder that cannot be listed this way makes the
					// folder box read-only and turns off Browse and the credential fields.
					Array vArr = (Array)((VProAuto.IProtectorAuto2)m_Connection.Protector).get_CommandFilesEx(tbCmdFilesFolder.Text, "", "", false);
				}
				catch
				{
					tbCmdFilesFolder.ReadOnly	= true;
					btnBrowse.Enabled			= false;
					netCredentialsControl.Enabled = false;
				}

				// if we can display the command files, maybe we have credentials?
				if (tbCmdFilesFolder.ReadOnly == false)
				{
					VProObj.CommandFile	preCmd		= imgJob.get_CommandFile(COMMAND_FILE_PREIMAGE);
					VProObj.CommandFile	postCmd		= imgJob.get_CommandFile(COMMAND_FILE_POSTSNAP);
					VProObj.CommandFile	postImgCmd	= imgJob.get_CommandFile(COMMAND_FILE_POSTIMAGE);

					// setup the network credential controls
					VProObj.ICommandFile2 cmdFile		= null;						// let the first non-null pass by reference

					// All three stages share one folder and one set of credentials. The first
					// stage that is set, in the order pre, post-snapshot, post-image, supplies the
					// folder, user and password shown.
					if (preCmd != null)			cmdFile = (VProObj.ICommandFile2)preCmd;
					else if (postCmd != null)	cmdFile = (VProObj.ICommandFile2)postCmd;
					else if (postImgCmd != null)cmdFile = (VProObj.ICommandFile2)postImgCmd;

					if (cmdFile != null)	// something to do
					{
						tbCmdFilesFolder.Text			= cmdFile.Folder;

						netCredentialsControl.UserName	= cmdFile.NetworkUser;
						netCredentialsControl.SetPassword(cmdFile.EncryptedPassword);
					}
				}

				UpdateCommandFileInfo();

                this.tbCmdFilesFolder.Focus();

				// show note as needed for 2008/Vista and NTBACKUP
				lblNTBackup.Visible = DlgDCActiveDirMsg.DCsEarlierThan2003ServerExist;
				// When the note is shown, its info dialog also opens once automatically at load.
				if (lblNTBackup.Visible) lblNTBackup_Click(null, EventArgs.Empty);
			}
			catch (Exception ex)
			{
				Result r = new Result("ERR_COMMANDFILE_PROPERTIES");
				VProUtils.ShowErrorMessage(this.Handle, this.Text, r, ex.Message, VProUtils.MessageFlags.Error);
			}
        }

		/// <summary>
		/// Validate existing command file information and
		/// assign command file settings to the active image job.
		/// </summary>
		private void Ok_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Allow None for the event but NOT network credentials!
                bool execLocCommandFileMode = true;

				// When all three stages are None, no folder or credential validation is done, and
				// isNetworkCredentails stays false for the assignments below.
				if(		 ProtectorUtils.COMMAND_FILE_NONE.Equals( (string)	cbxBefore.SelectedItem )
					&&	 ProtectorUtils.COMMAND_FILE_NONE.Equals( (string) cbxAfterData.SelectedItem )
                    && ProtectorUtils.COMMAND_FILE_NONE.Equals((string)cbxAfterRecPoint.SelectedItem))
                {
		            execLocCommandFileMode = false;
				}

				bool isNetworkCredentails = false;
				if(execLocCommandFileMode)
                {
					// init network credentials state
					InitNetworkCredentialsState();

					// Ensure text is valid
					string tmpPath = tbCmdFilesFolder.Text.Trim();
					
					if(	!ProtectorUtils.AreFolderCharactersValid( tmpPath, this.Text ) )
					{
						tbCmdFilesFolder.SelectAll();
						tbCmdFilesFolder.Focus();
						// btnOk has DialogResult OK, so the form would close after this handler.
						// Resetting it to None keeps the dialog open so the user can correct the
						// input.
						this.DialogResult = DialogResult.None;
						return;
					}

					// Only check for correctness if textbox is not readonly
					if(!tbCmdFilesFolder.ReadOnly)
					{
						// Figure out FolderLocation type, defaults to a regular FolderLocation
						VProObj.FolderLocation	cmdFileToLoc			= ProtectorUtils.GetLocationType(m_Connection, ref tmpPath);
						// When the path type is not recognized, the shared folder template is used
						// as the base, so the copy below still has a location to validate.
						if(cmdFileToLoc == null)
							cmdFileToLoc = ProtectorUtils.s_FolderLocTemplate;

						// Path and FileSpec are set on the result of Copy(), not on the object
						// GetLocationType returned, which may be the shared s_FolderLocTemplate.
						cmdFileToLoc				= (VProObj.FolderLocation)cmdFileToLoc.Copy();
						//Special handling for a network folder location "LOCATION_NETWORK_PATH"
						VProObj.NetworkLocation	networkFLoc	= cmdFileToLoc as VProObj.NetworkLocation;
						cmdFileToLoc.Path			= tmpPath;
						// A fresh GUID is used as the file spec for each validation, so no real
						// file name is implied.
						cmdFileToLoc.FileSpec		= Guid.NewGuid().ToString();
				
						// Prompt for optical drive name if appropriate
						if(VProUtils.PromptForDriveNameAsNeeded(this.ParentForm, m_Connection, cmdFileToLoc) == false)
						{
							this.DialogResult = DialogResult.None;
							return;
						}
		                		
						if(networkFLoc != null) // a network location
						{
							// check credentials passed
							if(!netCredentialsControl.IsUserNameOK(this.Text))
							{
								this.DialogResult = DialogResult.None;
								return;
							}

							isNetworkCredentails = true;
						}

						// Check to see if any trailing delimiters are needed for the path
                        if (cmdFileToLoc != null
                            && tmpPath.Length > 0)        //  Some command files don't have files associated w/ them
						{
							// See if the folder should exist or not
							bool validationFlag = false;

							VProObj.LocationConstraints	constraints	= new VProObj.LocationConstraintsClass();
							constraints.Context						= VProObj.eLOCATION_CONTEXT.LOCCONTEXT_UNDEFINED;
							// External locations take DisplayFilename. Other locations take
							// NextFilename, and fall back to DisplayFilename when that is empty.
							string nextFileName = (cmdFileToLoc is VProObj.ExternalLocation) ? cmdFileToLoc.DisplayFilename : cmdFileToLoc.NextFilename;

							if (nextFileName.Length > 0)
							{
								constraints.Filename = nextFileName;
							}
							else
							{
								constraints.Filename = cmdFileToLoc.DisplayFilename;
							}

							if(isNetworkCredentails)
							{
								// set network credentials
								networkFLoc.NetworkUser = netCredentialsControl.UserName;
								// An encrypted password is passed as stored. Otherwise the secure
								// password is turned into plain text for the location.
								if (netCredentialsControl.IsPasswordEncrypted)
								{
									networkFLoc.EncryptedPassword = netCredentialsControl.EncryptedPwd;
								}
								else
								{
									networkFLoc.NetworkPassword = netCredentialsControl.SecurePwd.ToPlainString();
								}
							}

							// validationFlag is passed by reference and is not read afterwards.
							// Only the returned bool decides whether the dialog stays open.
							bool isValid = ProtectorUtils.ValidateLocation(m_Connection, this, cmdFileToLoc, constraints, ref validationFlag, null) ;

							if (!isValid)
							{
								if (isNetworkCredentails) // was a network location
								{
									// After a failed network validation, the credential fields are
									// enabled again from the current path and focus goes to the
									// user name, since wrong credentials are the likely thing to
									// correct.
									InitNetworkCredentialsState();
									netCredentialsControl.SetFocusOnUser();
								}

								this.DialogResult = DialogResult.None;
								return;
							}
						}
					}
				}

				// Assign the pre image command file
				ProtectorUtils.AssignCommandFile(
					this.imgJob,
					COMMAND_FILE_PREIMAGE,
					(string) cbxBefore.SelectedItem,
					(int) nudBefore.Value, 
					isNetworkCredentails,
					this.netCredentialsControl,
					this.tbCmdFilesFolder.Text,
					this.tbCmdFilesFolder.ReadOnly);

				// Assign the post snapshot command file (pre data)
				ProtectorUtils.AssignCommandFile(
					this.imgJob,
					COMMAND_FILE_POSTSNAP, 
					(string) cbxAfterData.SelectedItem, 
					(int) nudAfterData.Value, 
					isNetworkCredentails,
					this.netCredentialsControl,
					this.tbCmdFilesFolder.Text,
					this.tbCmdFilesFolder.ReadOnly);

				// Assign the post image command file
				ProtectorUtils.AssignCommandFile(
					this.imgJob,
					COMMAND_FILE_POSTIMAGE, 
					(string)cbxAfterRecPoint.SelectedItem, 
					(int)nudAfterRecPoint.Value, 
					isNetworkCredentails,
					this.netCredentialsControl,
					this.tbCmdFilesFolder.Text,
					this.tbCmdFilesFolder.ReadOnly);
			}
			catch (Exception ex)
			{
				Result r = new Result("ERR_UPDATING_SETTINGS");
				VProUtils.ShowErrorMessage(this.Handle, this.Text, r, ex.Message, VProUtils.MessageFlags.Error);

				this.DialogResult = DialogResult.None;
				return;
			}

			// Only close the dialog if there were no problems
			this.Close();
		}

		/// <summary>
		/// Close the dialog
		/// </summary>
		private void Cancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Pop up a folder selection dialog
		/// </summary>
		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			try
			{
				FolderID defaultFolderType = FolderID.MyComputer;
				// For a remote computer, browsing starts in the network view, since local drives
				// here would be the wrong machine's.
				if(!m_Connection.IsLocalComputer)
				{
					defaultFolderType= FolderID.NetworkNeighborhood;
				}

				// show the browse folder dialog with localized Strings
				string path = ProtectorUtils.ShellBrowseForFolder( this,
					Resources.StringTable.GetString("LABEL_IMAGEJOBFOLDERSEDITOR_LOCATION"),
					BrowseFlags.RestrictToFilesystem | BrowseFlags.NewDialogStyle ,
					defaultFolderType,
					true,
					tbCmdFilesFolder.Text
					);
				// Value will be null if dialog was canceled
				if(path != null)
				{
					tbCmdFilesFolder.Text = path;
					// The leave handler is called directly to reload the lists for the chosen
					// path. Focus does not leave the text box when the path is set from code.
					tbCmdFilesFolder_Leave(null,null);
				}
			}
			catch (Exception ex)
			{
				Result r = new Result("ERR_GENERIC");
				VProUtils.ShowErrorMessage(this.Handle, this.Text, r, ex.Message, VProUtils.MessageFlags.Error);
			}
		}

        private void tbCmdFilesFolder_Leave(object sender, System.EventArgs e)
		{
			UpdateCommandFileInfo();
		}

		/// <summary>
		/// show a message box about usernames & passwords
		/// </summary>
		private void lblNTBackup_Click(object sender, System.EventArgs e)
		{
			DlgNTBackupInfo dlgNTBInfo = new DlgNTBackupInfo();

			dlgNTBInfo.ShowDialog(this);
		}

		/// <summary>
		/// Enable/Disable timeout spinners
		/// depending on whether a command file is 
		/// selected or not
		/// </summary>
		private void cbx_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			nudBefore.Enabled =
				!ProtectorUtils.COMMAND_FILE_NONE.Equals( cbxBefore.SelectedItem );

			nudAfterData.Enabled = 
				!ProtectorUtils.COMMAND_FILE_NONE.Equals( cbxAfterData.SelectedItem );

			nudAfterRecPoint.Enabled =
				!ProtectorUtils.COMMAND_FILE_NONE.Equals( cbxAfterRecPoint.SelectedItem );
		}

		/// <summary>
		/// Create a proper string to use in the nudBefore,
		/// nudAfterData, and nudAfterRecPoint boxes
		/// </summary>
		private void NumericUpDown_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			NumericUpDown nUD = (NumericUpDown) sender;

			try
			{
				// An empty spinner text is reset to Minimum, which is 0 here because the designer
				// sets no other minimum. Without this, the box would show blank while Value keeps
				// its old number.
				if( (nUD.Text == null) || (nUD.Text == String.Empty) )
				{
					nUD.Value = nUD.Minimum;
					nUD.Text = nUD.Minimum.ToString();
				}
			}
			catch
			{
				// System.ArgumentOutOfRangeException
			}
		}

		/// <summary>
		/// Gets the command files from the 
		/// appropriate folder and populates the listboxes
		/// </summary>
		private void UpdateCommandFileInfo()
		{
			// For a UNC path (starting with two backslashes), nothing is listed until both user
			// name and password are filled. The leave handlers on the credential control run the
			// listing once both are present.
			if(tbCmdFilesFolder.Text.StartsWith("\\\\"))
			{
				if(netCredentialsControl.UserName == "" || netCredentialsControl.IsPasswordNullOrEmpty)
				{
					return;
				}
			}

			GetCommandFiles();
		}

		/// <summary>
		/// Get network credentials from UCtrlNetCredentials
		/// </summary>
		public void InitNetworkCredentialsState()
		{
			if(!this.tbCmdFilesFolder.ReadOnly)
			{
				string tmpPath = this.tbCmdFilesFolder.Text.Trim();
				VProObj.FolderLocation cmdFileToLoc = ProtectorUtils.GetLocationType(this.m_Connection, ref tmpPath);

				// The credential fields are enabled only when the typed path resolves to a network
				// location. They are left untouched while the folder box is read-only.
				this.netCredentialsControl.Enabled = cmdFileToLoc is VProObj.NetworkLocation;
			}
		}
		
		/// <summary>
		/// Enable OK button whenever text is in this textbox
		/// </summary>
		private void tbCmdFilesFolder_TextChanged(object sender, System.EventArgs e)
		{
			// An empty folder disables OK. Otherwise the credential fields follow the path as it
			// is typed.
			if (this.tbCmdFilesFolder.Text.Length == 0)
			{
				// update the button state
				btnOk.Enabled = false;
			}
			else
			{
				btnOk.Enabled = true;

				// auto-detect the network state
				this.InitNetworkCredentialsState();
			}
		}

		/// <summary>
		/// Retrieve the command files for the specified folder
		/// </summary>
		private void GetCommandFiles()
		{
			try
			{
				// get the command file list for the folder using the network credentials if necessary
				Array cmdFileArr	= null; // just incase the folder is read-only
				if (this.tbCmdFilesFolder.ReadOnly == false)
				{
					cmdFileArr		= (Array)((VProAuto.IProtectorAuto2)this.m_Connection.Protector).get_CommandFilesEx(
						this.tbCmdFilesFolder.Text,
						this.netCredentialsControl.UserName, 
						this.netCredentialsControl.IsPasswordEncrypted ? this.netCredentialsControl.EncryptedPwd : this.netCredentialsControl.SecurePwd.ToPlainString(), 
						this.netCredentialsControl.IsPasswordEncrypted);
				}

				// A null array (a read-only folder, or the listing returned nothing) resets to the
				// default folder with no credentials. Setting Text here raises TextChanged again.
				if (cmdFileArr == null)
				{
					// the default folder cannot be accessed
					tbCmdFilesFolder.Text = this.m_Connection.Protector.CommandFilesFolder;
					netCredentialsControl.UserName = "";
					netCredentialsControl.SetPassword(String.Empty);
					cmdFileArr	= (Array)m_Connection.Protector.CommandFiles; // should always work, even as non-admin
				}

				// Clear out listboxes
				ComboBox[] cmdFileSelectorArr = new ComboBox[]{this.cbxBefore,this.cbxAfterData,this.cbxAfterRecPoint};

				foreach (ComboBox lstBox in cmdFileSelectorArr)
				{
					lstBox.Items.Clear();
					// None is always item 0 in each list, so falling back to index 0 below means
					// None when a saved file is no longer in the folder.
					lstBox.Items.Add(ProtectorUtils.COMMAND_FILE_NONE);
					lstBox.SelectedIndex = 0;
					foreach(object cf in cmdFileArr)
					{
						lstBox.Items.Add(cf);
					}
				}

				// Select the appropriate command files
				VProObj.CommandFile cmdFilePre		= this.imgJob.get_CommandFile(DlgCmdFiles.COMMAND_FILE_PREIMAGE);
				VProObj.CommandFile cmdFilePostSnap	= this.imgJob.get_CommandFile(DlgCmdFiles.COMMAND_FILE_POSTSNAP);
				VProObj.CommandFile cmdFilePost		= this.imgJob.get_CommandFile(DlgCmdFiles.COMMAND_FILE_POSTIMAGE);
							
				if (cmdFilePre != null)
				{
					cbxBefore.SelectedIndex	= cbxBefore.FindStringExact(cmdFilePre.Filename);
					if (cbxBefore.SelectedIndex < 0)
						cbxBefore.SelectedIndex = 0;
					// NumericUpDown throws ArgumentOutOfRangeException when a stored timeout is
					// outside 0..9999. The outer catch then shows ERR_COMMANDFILE_PROPERTIES.
					nudBefore.Value			= cmdFilePre.Timeout;
				}

				if (cmdFilePostSnap != null)
				{
					cbxAfterData.SelectedIndex	= cbxAfterData.FindStringExact(cmdFilePostSnap.Filename);
					if (cbxAfterData.SelectedIndex < 0)
						cbxAfterData.SelectedIndex = 0;
					nudAfterData.Value			= cmdFilePostSnap.Timeout;
				}

				if (cmdFilePost != null)
				{
					cbxAfterRecPoint.SelectedIndex	= cbxAfterRecPoint.FindStringExact(cmdFilePost.Filename);
					if (cbxAfterRecPoint.SelectedIndex < 0)
						cbxAfterRecPoint.SelectedIndex = 0;
					nudAfterRecPoint.Value			= cmdFilePost.Timeout;
				}

				// remember the folder that was read
				this.cmdFilesFolderOld = tbCmdFilesFolder.Text;

				// Enable/Disable nud controls
				this.cbx_SelectionChangeCommitted(null,null);

				// init network control credentials
				InitNetworkCredentialsState();
			}
			catch (Exception ex)
			{
				Result r = new Result("ERR_COMMANDFILE_PROPERTIES");
				VProUtils.ShowErrorMessage(this.Handle, this.Text, r, ex.Message, VProUtils.MessageFlags.Error);
			}
		}

		#endregion

		#region Help

		/// <summary>
		/// Show the help topic for command files
		/// </summary>
		private void TellMeMore_Click(object sender, System.EventArgs e)
		{
            HelpProvider.DisplayHelp("backup_command_files.htm");
		}
		
		public override string ContextHelpTopicID
		{
			get
			{
				return "backup_command_files.htm";
			}
		}

		#endregion
	}
}
