/*
 * Provides the options page for converting to virtual disk files. It collects a temporary
 * conversion folder, with network credentials, and, when the upload section is shown, a folder on
 * the server to upload to plus a remove-intermediate-files choice. The section is hidden only when
 * the UI culture is en-US on a capable agent and the target is not ESX 2.0. The caller must run
 * Activate before Next, ToString or the upload browse button, because they rely on m_systemInfo
 * and m_locImport, which Activate sets. Next validates the input and writes it back into the
 * shared system info, returning false to keep the user on the page.
 */
using System;
using System.IO;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Globalization;

using UI.Forms;
using UI.Controls;
using UI.Resources;

using VProObj;
using VProAuto;

namespace VPro.GaldaLia
{
	public class UCtrlOptionsVmdk : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// m_locUpload stays null while the upload section is hidden; Next creates it on demand.
		/// m_locImport supplies the server and credentials for both browsing and upload validation.
		/// </summary>
		private ESXLocation m_locUpload;
		private ESXLocation m_locImport;

		private IP2vSystemInfo m_systemInfo;
		private VProConnection m_Connection;

		CultureInfo cultureInfo = new CultureInfo("en-US");
		/// <summary>
		/// Set only in the constructor, so it holds for the life of the control. Together with
		/// m_bIsEsx2 it decides whether the upload fields are shown, validated and summarised.
		/// </summary>
		bool m_bIsEnglishCulture = false;
		/// <summary>
		/// Set by EnableUploadImportLocation when the VMDK target is ESX 2.0; nothing in this class
		/// sets it back to false.
		/// </summary>
		bool m_bIsEsx2 = false;

		private System.ComponentModel.IContainer components = null;
		private SymButton btnBrowseExportLocation;
		private System.Windows.Forms.CheckBox ckbxRemoveFiles;
		private System.Windows.Forms.TextBox tbUploadLocation;
		private System.Windows.Forms.Label lblUploadLocation;
		private UCtrlNetCredentials m_netCredentialsControl;
		private SymButton m_btnBrowse;
		private System.Windows.Forms.TextBox m_tbFolder;
		private System.Windows.Forms.Label m_lblFolder;
		private System.Windows.Forms.Label m_lblExample;
		private System.Windows.Forms.FolderBrowserDialog m_folderBrowserDialog;

		public UCtrlOptionsVmdk(VProConnection vproConn)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// The upload browse button's Click is attached here rather than in
			// InitializeComponent, so it must not also be added there or the dialog would open
			// twice.
			this.btnBrowseExportLocation.Click += new System.EventHandler(this.btnBrowseExportLocation_Click);

			m_Connection = vproConn;

			// Show Upload location only on en-US culture for Unicorn-i18n. 
			// But show for Unicorn-nonUnicode as ESX2 does not have vdiskmanager command on service console.
			if(VProUtils.AgentVersionSupportsScheduledP2V(m_Connection.AgentVersion) && System.Threading.Thread.CurrentThread.CurrentUICulture.Name == cultureInfo.Name)
				m_bIsEnglishCulture = true;
		}

		private void UCtrlOptionsVmdk_Load(object sender, System.EventArgs e)
		{
	
		}

		/// <summary>
		/// Loads the page from systemInfo. It prefers the current destination path and falls back
		/// to the protector's default image location, which it also stores back as the destination.
		/// </summary>
		public void Activate(IP2vSystemInfo systemInfo)
		{
			m_systemInfo = systemInfo;
			LocalizeText();
			
            // Reading TemporaryPath also copies any stored network user and password into the
            // credentials control.
            string folder = TemporaryPath;
			if (!String.IsNullOrEmpty(folder))
			{
				this.m_tbFolder.Text = folder;
			}
			else
			{
				FolderLocation defaultFolder = m_Connection.Protector.DefaultImageLocation as FolderLocation;
				if (defaultFolder != null)
				{
					folder = defaultFolder.Path;

					if (!String.IsNullOrEmpty(folder))
					{
						this.m_tbFolder.Text = folder;
						TemporaryPath = folder;
					}
				}
			}
			EnableUploadImportLocation(true);
			// When the upload section is hidden, any stored upload location is ignored and the
			// text box is left as is.
			m_locUpload = ((m_bIsEnglishCulture && !m_bIsEsx2) ? null : m_systemInfo.ESXUploadLocation);
			m_locImport = m_systemInfo.ESXImportLocation;
			if(m_locUpload != null)
				this.tbUploadLocation.Text = m_locUpload.Path;
		}

		public void LocalizeText()
		{
			this.m_lblFolder.Text	 = StringTable.GetString("LABEL_CONVERT_TEMP_LOCATION");
			this.m_btnBrowse.Text	 = StringTable.GetString("BTN_BROWSE");

			this.m_netCredentialsControl.GroupBoxText		= StringTable.GetString("LABEL_CONVERT_TEMP_LOCATION_CREDENTIALS");

			this.m_folderBrowserDialog.Description		= StringTable.GetString("LABEL_CONVERT_BROWSE_TEMPORARY_FOLDER");

			this.lblUploadLocation.Text			= StringTable.GetString("LABEL_CONVERT_UPLOAD_LOCATION");
			this.ckbxRemoveFiles.Text			= StringTable.GetString("CB_CONVERT_REMOVE_FILES");
			this.btnBrowseExportLocation.Text			= StringTable.GetString("BUTTON_BROWSE_O");

            this.m_lblExample.Text				= StringTable.GetString("LABEL_CONVERT_IMPORT_LOCATION_EXAMPLE");
		}
	
		#region Upload, Export Location
		/// <summary>
		/// Opens the server folder browser with the import location's server, user and encrypted
		/// credentials, starting at the current upload text. It throws if Activate has not set
		/// m_locImport.
		/// </summary>
		private void btnBrowseExportLocation_Click(object sender, System.EventArgs e)
		{
			DlgESXBrowser m_dlgESXBrowser = new DlgESXBrowser(m_locImport.Server,
				m_locImport.Username,
				m_locImport.EncryptedPassword,
				true,
				m_locImport.EncryptedKey,
				this.tbUploadLocation.Text);

			if(DialogResult.OK == m_dlgESXBrowser.ShowDialog(this))
			{
				this.tbUploadLocation.Text = m_dlgESXBrowser.Folder;
			}
		}

		#endregion

		#region Validation
		/// <summary>
		/// Validation runs cheapest first: location type, hidden or volume paths, empty segments,
		/// characters, optical drive, existing disk files, protector validation, then upload
		/// location. Each failure shows a message and returns false. TemporaryPath is stored
		/// partway through, so a later failure still leaves the new destination in m_systemInfo.
		/// </summary>
		public bool Next()
		{
			string temporaryPath = this.m_tbFolder.Text.Trim();

			// Passed by ref, so the path may come back rewritten. All later checks use the
			// returned value, not the raw text.
			FolderLocation tempLocation = ProtectorUtils.GetLocationType(m_Connection, ref temporaryPath);

			if (tempLocation == null)
			{
				tempLocation=ProtectorUtils.s_FolderLocTemplate;
			}

			if(tempLocation is FtpLocation)
			{
				AlertDialog.Show(StringTable.GetString("ERR_FTP_CANNOT_VIRTUAL_DISK_DEST"),this.ParentForm.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
				return(false);
			}
			if(tempLocation is OstLocation)
			{
                AlertDialog.Show(StringTable.GetString("ERR_CANNOT_BACKUP_TO_OPEN_STORAGE"), this.ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return(false);
			}

            bool restrictedVolume = false;
            bool isHidden = ProtectorUtils.IsValidHiddenFormat(temporaryPath);
            // Paths of 48 or more characters whose characters 4 to 9 spell "Volume" are rejected,
            // together with paths in hidden format. The length guard keeps the indexing in range.
            if (temporaryPath.Length >= 48)
            {
                bool isVolume = ((temporaryPath[4] == 'V') &&
                    (temporaryPath[5] == 'o') &&
                    (temporaryPath[6] == 'l') &&
                    (temporaryPath[7] == 'u') &&
                    (temporaryPath[8] == 'm') &&
                    (temporaryPath[9] == 'e'));
                restrictedVolume = isVolume;
                restrictedVolume = isVolume;
            }

			if (restrictedVolume || isHidden)
			{
                AlertDialog.Show(StringTable.GetString("ERR_HIDDENPART_CANNOT_VIRTUAL_DISK_DEST"), this.ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return(false);
			}

			string[] folders;

			// Only one trailing backslash is removed. For example, "C:\a\" becomes "C:\a", but
			// "C:\a\\" becomes "C:\a\", which splits into "C:", "a" and "" and fails the
			// empty-segment test below.
			if (temporaryPath.EndsWith("\\"))
			{
				temporaryPath=temporaryPath.Substring(0,temporaryPath.LastIndexOf("\\"));
			}
			// The leading "\\" of a UNC path is removed before splitting, so "\\srv\share" yields
			// "srv" and "share" instead of two empty segments.
			if(temporaryPath.StartsWith("\\\\"))
			{
				folders = temporaryPath.Substring(temporaryPath.IndexOf("\\\\")+2).Split(new char[] { '\\' });
			}
			else
			{
				folders = temporaryPath.Split(new char[] { '\\' });
			}

			foreach (string folder in folders)
			{
				if (String.IsNullOrEmpty(folder.Trim()))
				{
					AlertDialog.Show(StringTable.Format("ERR_INVALID_PATH",temporaryPath),this.ParentForm.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
					return(false);
				}
			}
            
			LocationConstraints		enLocation	= new LocationConstraintsClass();

			if(!ProtectorUtils.AreFolderCharactersValid(temporaryPath,this.ParentForm.Text))
			{
				m_tbFolder.SelectAll();
				m_tbFolder.Focus();
				return(false);
			}

			if (ProtectorUtils.IsDriveCD(m_Connection, temporaryPath))
			{
				AlertDialog.Show(this,StringTable.Format("ERR_CANNOT_CONVERT_OPTICAL",UIMainUtils.GetDriveLetter(temporaryPath)),this.ParentForm.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
				m_tbFolder.SelectAll();
				m_tbFolder.Focus();
				return(false);
			}

            bool bNetworkDriveSelected = false;

            enLocation.Context = eLOCATION_CONTEXT.LOCATION; 
			
            TemporaryPath = temporaryPath;

			FolderLocation loc = m_systemInfo.DestinationLocation as FolderLocation;

			string msg = string.Empty;

			// For each disk that will be created, an existing file at its display path needs the
			// user's consent to overwrite. Answering No cancels Next.
			foreach(IP2vDiskInfo p2vDiskInfo in m_systemInfo.Disks as object[])
			{
				string path = string.Empty;
				string file = string.Empty;

				if(p2vDiskInfo.CreateVirtualDisk)
				{
					FolderLocation locDisk = p2vDiskInfo.Location as FolderLocation;
					path = locDisk.DisplayFilename;
					file = locDisk.FileSpec + locDisk.Extension;

					FileInfo filePath = null;
					try
					{
						// The FileInfo constructor throws PathTooLongException for over-long
						// paths. This is reported as a path-length error instead of escaping the
						// page.
						filePath = new FileInfo(path);
					}
					catch (PathTooLongException ex)
					{
						VProUtils.ShowErrorMessage(this.Handle, this.Parent.Text, StringTable.Format("ERR_PATH_TOO_LONG", UIMainUtils.MAX_PATH), ex.Message, VProUtils.MessageFlags.Error);
						this.m_tbFolder.Focus();
						this.Cursor = Cursors.Default;
						return false;
					}
					if(filePath.Exists)
					{
						msg = StringTable.Format("UIM_CS_MSG_DELETE_EXISTING_FILE",file);

						if(DialogResult.No == AlertDialog.Show(msg,ParentForm.Text,MessageBoxButtons.YesNo,MessageBoxIcon.Exclamation))
						{
							m_tbFolder.Focus();
							this.Cursor = Cursors.Default;
							return(false);
						}
					}
				}
			}

			if (!ProtectorUtils.ValidateLocation(
				m_Connection,
				ParentForm,
                loc,
				enLocation,
				ref bNetworkDriveSelected, null))
			{
              	m_tbFolder.SelectAll();
				m_tbFolder.Focus();
				return(false);
			}

			// The same condition as the visible upload section: the upload text is validated only
			// when the user could enter it.
			if (!m_bIsEnglishCulture || m_bIsEsx2 )
			{
				// Upload Location validation
				if(String.IsNullOrEmpty(this.tbUploadLocation.Text.Trim()))
				{
					AlertDialog.Show(this,StringTable.GetString("ERR_UPLOAD_LOCATION_REQUIRED"),this.ParentForm.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
					this.tbUploadLocation.Focus();

					return(false);
				}

				if(m_locUpload == null)
				{
					// A new upload location is attached to m_systemInfo so that later steps find
					// it there.
					m_locUpload = new ESXLocationClass();
					m_systemInfo.ESXUploadLocation = m_locUpload;
				}
					
				// The upload location always reuses the import location's server and credentials;
				// only its path comes from the text box.
				m_locUpload.Server = m_locImport.Server;
				m_locUpload.Username = m_locImport.Username;
				m_locUpload.EncryptedPassword = m_locImport.EncryptedPassword;
				m_locUpload.EncryptedKey = m_locImport.EncryptedKey;

				// to remove slash(/), while conversion agent take the last slash is path.
				string sUploadLocation = this.tbUploadLocation.Text.Trim();
				// Removes every trailing slash, for example "/vmfs/images//" becomes
				// "/vmfs/images". The root "/" would become an empty path.
				while(sUploadLocation.EndsWith("/"))
				{
					sUploadLocation = sUploadLocation.Substring(0, sUploadLocation.Length-1);
				}
				m_locUpload.Path = sUploadLocation;
			}

			bool bFinished = false;
			// The loop repeats validation only after the server key is replaced in the third case.
			// All other outcomes either return or set bFinished. When the upload section is hidden
			// it exits at once without calling the protector.
			while(!bFinished)
			{
				enLocation = new LocationConstraintsClass();
				enLocation.Context = eLOCATION_CONTEXT.LOCATION;
				if (m_bIsEnglishCulture && !m_bIsEsx2 )
				{
					bFinished = true;
				}

				if(!bFinished)
				{
					try
					{
						m_Connection.Protector.ValidateLocation(m_locUpload,enLocation);
						bFinished = true;
					}
					catch(COMException ex)
					{
						// ErrorCode is a signed int, so it is cast to uint to match the unsigned
						// hex constants.
						switch((uint)ex.ErrorCode)
						{
							case 0x8007010B:
								AlertDialog.Show(
									StringTable.Format("FILEACCESS_ERROR_INVALID_PATH_1",this.tbUploadLocation.Text),
									StringTable.GetString("ERR_FOLDER_REQUIRED"),
									MessageBoxButtons.OK,
									MessageBoxIcon.Error);
								return false;
							case 0x800704B1:
								AlertDialog.Show(
									StringTable.GetString("UIM_MSG_ESX_CONNECT_ERROR"),
									StringTable.GetString("UIM_TITLE_ESX_CONNECT_ERROR"),
									MessageBoxButtons.OK,
									MessageBoxIcon.Error);
								return false;
							case 0x800703F2:
							{
								string strMessage = VProUtils.GetErrorMessage(ex.Message, true);
						
								strMessage = strMessage + "\n" + StringTable.GetString("QUESTION_DO_YOU_WANT_TO_CONT");

								// User refused to continue
								if(DialogResult.Yes != UI.Forms.AlertDialog.Show(
									strMessage,
									StringTable.GetString("UIM_TITLE_VERIFY_KEY"),
									MessageBoxButtons.YesNo,
									MessageBoxIcon.Question))
								{
									return(false);
								}
	
								// Get the new key
                                string encryptedKey = ((IProtectorAuto4) m_Connection.Protector).GetEncryptedESXServerKey(m_locUpload);
								m_locUpload.EncryptedKey = encryptedKey;
								//continue and validate this new key
								break;
							}
							default:
							{
							    string message = StringTable.GetString("ERR_UPDATING_SETTINGS") + "\n" 
									+ VProUtils.GetErrorMessage(ex.Message,false) + "\n\n"
									+ StringTable.GetString("QUESTION_WOULD_CONTINUE_ANYWAY");

								if (DialogResult.Yes != UI.Forms.AlertDialog.Show(
									message, 
									StringTable.GetString("LABEL_CONVERT_TITLE"), 
									MessageBoxButtons.YesNo, 
									MessageBoxIcon.Error))
								{
									return(false);
								}
								// If the user chooses to continue despite an unlisted error, the
								// page is accepted without a successful validation.
								bFinished = true;
								break;
							}
						}
					}
				}
			} // while

			// When the section is hidden the checkbox was forced unchecked, so false is written to
			// the options.
			IVmdkDiskOptions diskOption = ((m_systemInfo as IP2vSystemInfo2).Options as IVmdkDiskOptions);
			if (this.ckbxRemoveFiles.Checked == true)
			{
				diskOption.RemoveIntermediateFiles = true;
			}
			else
			{
				diskOption.RemoveIntermediateFiles = false;
			}
		
			return(true);
		}
		#endregion

		/// <summary>
		/// Shows the upload label, text box, browse button, example and checkbox only when the
		/// culture rule or an ESX 2.0 target requires them. Otherwise it hides them and unchecks
		/// the checkbox.
		/// </summary>
		private void EnableUploadImportLocation(bool bEnable)
		{
			if ( m_systemInfo.DestinationConversionType == eP2V_CONVERSION_TYPES.P2VT_TO_VMDK )
			{
				if ( ((m_systemInfo as IP2vSystemInfo2).Options as IVmdkDiskOptions).TargetProduct == eVMDK_TARGET_OPTIONS.TARGET_ESX_20 )
				{
					m_bIsEsx2 = true;
				}
			}
			
			if (m_bIsEnglishCulture && !m_bIsEsx2)
			{
				this.lblUploadLocation.Visible		= false;
				this.tbUploadLocation.Visible		= false;
				this.btnBrowseExportLocation.Visible		= false;
				this.m_lblExample.Visible			= false;
				this.ckbxRemoveFiles.Visible		= false;
				this.ckbxRemoveFiles.Checked		= false;
			}
			else
			{
				this.lblUploadLocation.Visible		= bEnable;
				this.tbUploadLocation.Visible		= bEnable;
				this.btnBrowseExportLocation.Visible		= bEnable;
				this.m_lblExample.Visible			= bEnable;
				this.ckbxRemoveFiles.Visible		= bEnable;
				UpdateRemoveFilesCheck();
			}
		}

		/// <summary>
		/// The checkbox stays checked when the options are not VMDK disk options. Otherwise it
		/// mirrors RemoveIntermediateFiles.
		/// </summary>
		private void UpdateRemoveFilesCheck()
		{
			this.ckbxRemoveFiles.Checked = true;
			IVmdkDiskOptions diskOption = ((m_systemInfo as IP2vSystemInfo2).Options as IVmdkDiskOptions);

			if (diskOption != null)
			{
				this.ckbxRemoveFiles.Checked = diskOption.RemoveIntermediateFiles;
			}
		}

		/// <summary>
		/// The getter has a side effect. For a network destination it pushes the stored user and
		/// encrypted password into the credentials control before returning the path.
		/// </summary>
		private string TemporaryPath
		{
			get
			{
				FolderLocation loc = (FolderLocation) m_systemInfo.DestinationLocation;
				
				if ( loc is NetworkLocation )
				{
					NetworkLocation networkLoc	= loc as NetworkLocation;
					m_netCredentialsControl.UserName = networkLoc.NetworkUser;

					// Use the VI.Net password if one is available since it may have already been encrypted
					m_netCredentialsControl.SetPassword(networkLoc.EncryptedPassword);
				}

				if (loc == null)
				{
					return string.Empty;
				}
				return loc.Path;
				
			}
			set
			{
				// The path is resolved into a location type, and passing it by ref may rewrite it.
				// If no type matches, the shared folder template is used.
				IFolderLocation loc = ProtectorUtils.GetLocationType(m_Connection, ref value);
				if (loc == null)
				{
					loc = ProtectorUtils.s_FolderLocTemplate;
				}

				// Path is set on the object that Copy returns, not on the template reference
				// itself.
				loc = loc.Copy() as IFolderLocation;
				loc.Path = value;

				// If the drive-name prompt is declined, the setter returns without changing the
				// destination.
				if (!VProUtils.PromptForDriveNameAsNeeded(this.ParentForm, m_Connection, loc))
				{
					return;
				}
				if (loc is NetworkLocation)
				{
					NetworkLocation networkLoc = loc as NetworkLocation;

					networkLoc.NetworkUser = m_netCredentialsControl.UserName;

					// Use whether the VI.Net is encrypted to determine how to save creds in the object
					if (m_netCredentialsControl.IsPasswordEncrypted)
					{
						networkLoc.EncryptedPassword = m_netCredentialsControl.EncryptedPwd;
					}
					else
					{
						networkLoc.NetworkPassword = Security.StringOperations.ToPlainString(m_netCredentialsControl.SecurePwd);
					}
					m_netCredentialsControl.Enabled = true;
				}
				m_systemInfo.DestinationLocation = (IImageLocation)loc;
			}
		}

		/// <summary>
		/// Builds the summary text. For example, with the upload section shown and the box checked,
		/// the output is the folder heading, then a tab and the folder, a tab and the upload line,
		/// then a tab and "[X]" followed by the remove-files text.
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();

			sb.AppendLine(StringTable.GetString("MSG_CONVERT_FOLDER_FOR_TEMPORARY_FILES"));
			sb.AppendLine("\t" + this.m_tbFolder.Text.Trim());
			if (m_bIsEnglishCulture==false || m_bIsEsx2 == true )
			{
				sb.AppendLine("\t" + StringTable.GetString("MSG_CONVERT_UPLOAD_LOCATION") + " " + this.tbUploadLocation.Text.Trim());
				string sChkChar = "[  ]";
				if ( this.ckbxRemoveFiles.Checked == true )
					sChkChar = "[X]";
				sb.AppendLine("\t" + sChkChar + " " + StringTable.GetString("MSG_CONVERT_REMOVE_FILES"));
			}

			return sb.ToString();
		}

		#region Temporary Location Selection
		/// <summary>
		/// On a local connection the standard folder dialog is used. Otherwise the shell browser
		/// starts at the network neighbourhood. Cancelling either one leaves the text unchanged.
		/// </summary>
		private void m_btnBrowse_Click(object sender, System.EventArgs e)
		{					
			string temporaryPath			= m_tbFolder.Text;

			try
			{
				if (m_Connection.IsLocalComputer)
				{
					this.m_folderBrowserDialog.SelectedPath = this.m_tbFolder.Text;

					if (this.m_folderBrowserDialog.ShowDialog() == DialogResult.OK)
					{
						temporaryPath = this.m_folderBrowserDialog.SelectedPath;
					}
					else
					{
						return;
					}
				}
				else
				{
					string path = ProtectorUtils.ShellBrowseForFolder(
						this.ParentForm,
						StringTable.GetString("LABEL_CONVERT_BROWSE_TEMPORARY_FOLDER"),
						BrowseFlags.RestrictToFilesystem | BrowseFlags.NewDialogStyle,
						FolderID.NetworkNeighborhood,
						true,
						this.m_tbFolder.Text);

					if (path != null)
					{
						temporaryPath = path;
					}
					else
					{
						return;
					}
				}

				// Setting m_tbFolder.Text raises TextChanged, which updates the credentials
				// control before TemporaryPath is stored.
				temporaryPath = ProtectorUtils.SlashAppend(temporaryPath);
				m_tbFolder.Text = temporaryPath;

				// An optical drive is reported but stays in the text box. Next rejects it again.
				if ( ProtectorUtils.IsDriveCD(m_Connection, m_tbFolder.Text))
				{
					AlertDialog.Show(
						this,
						StringTable.Format("ERR_CDVD_NOT_SUPPORTED",UIMainUtils.GetDriveLetter(m_tbFolder.Text)),
						this.ParentForm.Text,
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
					return;
				}
				
				this.TemporaryPath		= this.m_tbFolder.Text;
				
			}
			catch (Exception ex)
			{
				// Any failure while browsing or storing the path shows a generic error and closes
				// the whole parent form.
				Result		result	= new Result("ERR_GENERIC");
				VProUtils.ShowErrorMessage(this.Handle, ParentForm.Text, result, ex.Message, VProUtils.MessageFlags.Error);
				this.ParentForm.Close();
			}
		}
		#endregion

		#region Language Sensitive Buttons

		private void m_tbFolder_TextChanged(object sender, System.EventArgs e)
		{
			InitNetworkCredentialsState();
		}

		/// <summary>
		/// The credentials group is enabled only while the typed path resolves to a network
		/// location. Every keystroke re-evaluates it.
		/// </summary>
		public void InitNetworkCredentialsState()
		{
			string temporaryPath = this.m_tbFolder.Text.Trim();


            FolderLocation tempLocation = ProtectorUtils.GetLocationType(m_Connection, ref temporaryPath);

			this.m_netCredentialsControl.Enabled = tempLocation is NetworkLocation;
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Places the temporary-folder row and credentials group at the top, with the upload row,
		/// example label and checkbox below. Only m_btnBrowse, m_tbFolder and Load handlers are
		/// attached here.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnBrowseExportLocation = new SymButton();
			this.ckbxRemoveFiles = new System.Windows.Forms.CheckBox();
			this.tbUploadLocation = new System.Windows.Forms.TextBox();
			this.lblUploadLocation = new System.Windows.Forms.Label();
			this.m_btnBrowse = new SymButton();
			this.m_tbFolder = new System.Windows.Forms.TextBox();
			this.m_lblFolder = new System.Windows.Forms.Label();
			this.m_lblExample = new System.Windows.Forms.Label();
			this.m_folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.m_netCredentialsControl = new UCtrlNetCredentials();
			this.SuspendLayout();
			// 
			// btnBrowseExportLocation
			// 
			this.btnBrowseExportLocation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnBrowseExportLocation.Location = new System.Drawing.Point(437, 192);
			this.btnBrowseExportLocation.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.btnBrowseExportLocation.Name = "btnBrowseExportLocation";
			this.btnBrowseExportLocation.Size = new System.Drawing.Size(96, 23);
			this.btnBrowseExportLocation.TabIndex = 6;
			this.btnBrowseExportLocation.Text = "*Browse...";
			this.btnBrowseExportLocation.UseVisualStyleBackColor = false;
			// 
			// ckbxRemoveFiles
			// 
			this.ckbxRemoveFiles.AutoSize = true;
			this.ckbxRemoveFiles.Checked = true;
			this.ckbxRemoveFiles.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ckbxRemoveFiles.Location = new System.Drawing.Point(23, 244);
			this.ckbxRemoveFiles.Name = "ckbxRemoveFiles";
			this.ckbxRemoveFiles.Size = new System.Drawing.Size(151, 17);
			this.ckbxRemoveFiles.TabIndex = 8;
			this.ckbxRemoveFiles.Text = "*&Remove intermediate files";
			this.ckbxRemoveFiles.UseVisualStyleBackColor = true;
			// 
			// tbUploadLocation
			// 
			this.tbUploadLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.tbUploadLocation.Location = new System.Drawing.Point(23, 193);
			this.tbUploadLocation.Name = "tbUploadLocation";
			this.tbUploadLocation.Size = new System.Drawing.Size(403, 20);
			this.tbUploadLocation.TabIndex = 5;
			// 
			// lblUploadLocation
			// 
			this.lblUploadLocation.AutoSize = true;
			this.lblUploadLocation.Location = new System.Drawing.Point(20, 176);
			this.lblUploadLocation.Name = "lblUploadLocation";
			this.lblUploadLocation.Size = new System.Drawing.Size(169, 13);
			this.lblUploadLocation.TabIndex = 4;
			this.lblUploadLocation.Text = "*Upload location on ESX server X:";
			// 
			// m_btnBrowse
			// 
			this.m_btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.m_btnBrowse.Location = new System.Drawing.Point(437, 30);
			this.m_btnBrowse.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.m_btnBrowse.Name = "m_btnBrowse";
			this.m_btnBrowse.Size = new System.Drawing.Size(96, 23);
			this.m_btnBrowse.TabIndex = 2;
			this.m_btnBrowse.Text = "*Browse...";
			this.m_btnBrowse.UseVisualStyleBackColor = false;
			this.m_btnBrowse.Click += new System.EventHandler(this.m_btnBrowse_Click);
			// 
			// m_tbFolder
			// 
			this.m_tbFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.m_tbFolder.Location = new System.Drawing.Point(23, 32);
			this.m_tbFolder.Name = "m_tbFolder";
			this.m_tbFolder.Size = new System.Drawing.Size(403, 20);
			this.m_tbFolder.TabIndex = 1;
			this.m_tbFolder.TextChanged += new System.EventHandler(this.m_tbFolder_TextChanged);
			// 
			// m_lblFolder
			// 
			this.m_lblFolder.AutoSize = true;
			this.m_lblFolder.Location = new System.Drawing.Point(20, 15);
			this.m_lblFolder.Name = "m_lblFolder";
			this.m_lblFolder.Size = new System.Drawing.Size(174, 13);
			this.m_lblFolder.TabIndex = 0;
			this.m_lblFolder.Text = "*Temporary location for conversion:";
			// 
			// m_lblExample
			// 
			this.m_lblExample.AutoSize = true;
			this.m_lblExample.Location = new System.Drawing.Point(20, 216);
			this.m_lblExample.Name = "m_lblExample";
			this.m_lblExample.Size = new System.Drawing.Size(187, 13);
			this.m_lblExample.TabIndex = 7;
			this.m_lblExample.Text = "*(Example: /usr/bin/VMware Images/)";
			// 
			// m_folderBrowserDialog
			// 
			this.m_folderBrowserDialog.Description = "*Browse destination folder for the virtual disk(s)...";
			// 
			// m_netCredentialsControl
			// 
			this.m_netCredentialsControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.m_netCredentialsControl.Location = new System.Drawing.Point(23, 68);
			this.m_netCredentialsControl.Name = "m_netCredentialsControl";
			this.m_netCredentialsControl.Size = new System.Drawing.Size(403, 92);
			this.m_netCredentialsControl.TabIndex = 3;
			this.m_netCredentialsControl.UserName = "";
			// 
			// UCtrlOptionsVmdk
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.m_lblExample);
			this.Controls.Add(this.m_netCredentialsControl);
			this.Controls.Add(this.m_btnBrowse);
			this.Controls.Add(this.m_tbFolder);
			this.Controls.Add(this.m_lblFolder);
			this.Controls.Add(this.btnBrowseExportLocation);
			this.Controls.Add(this.ckbxRemoveFiles);
			this.Controls.Add(this.tbUploadLocation);
			this.Controls.Add(this.lblUploadLocation);
			this.Name = "UCtrlOptionsVmdk";
			this.Size = new System.Drawing.Size(562, 353);
			this.Load += new System.EventHandler(this.UCtrlOptionsVmdk_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
