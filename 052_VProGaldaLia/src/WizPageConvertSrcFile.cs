/*
 * Lets the user pick the source file for a conversion wizard: an .sv2i system file in ConvertToVM
 * mode, or a .pqi, .v2i or .iv2i image otherwise, possibly on a network share that needs
 * credentials. Activate pre-fills the text box from the protector's default image location. The
 * TextChanged handler enables Next only for an extension that fits the mode, and it switches the
 * credentials control on for network paths. Next parses the typed path, applies credentials,
 * validates it through ProtectorUtils and loads it into m_systemInfo, which ToString then
 * summarises. For images, LoadV2iFile builds a system description with one disk holding one
 * volume, whose virtual disk is a .vmdk.
 */
using System;
using System.Globalization;
using System.Drawing;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Security;
using VPro.GaldaLia.Resources;
using VProObj;
using VProAuto;
using UI.Wizards;
using Security;


namespace VPro.GaldaLia
{
	public class WizPageConvertSrcFile : ClassicWizardPage
	{
		private VProConnection	m_Connection;
		/// <summary>
		/// Holds the loaded system description. ClearPage nulls it in the constructor, so ToString
		/// returns empty until a load in Next assigns it again; LoadSv2iFile replaces it, while
		/// LoadV2iFile reuses it if it already exists.
		/// </summary>
		private	IP2vSystemInfo	m_systemInfo;
		/// <summary>
		/// Starts as the protector's default image location, which Activate uses to pre-fill the
		/// path; Next replaces it with a copy of the chosen location before validating.
		/// </summary>
		private	IImageLocation	m_imageLocation;
		/// <summary>
		/// An int cast of VProWizard.ConversionMode, refreshed from the parent wizard in Activate;
		/// it decides which extensions are accepted and which loader Next calls.
		/// </summary>
		private	int				m_conversionType = 0;
		private System.ComponentModel.IContainer components;
		private UCtrlNetCredentials m_netCredentialsControl;
		private UI.Controls.SymButton m_btnBrowse;
		private System.Windows.Forms.TextBox m_tbFilename;
		private System.Windows.Forms.Label m_lblConvertFile;
		private System.Windows.Forms.OpenFileDialog openFileDialog;

		public WizPageConvertSrcFile(VProConnection vProConn)
		{
			this.m_systemInfo	= new P2vSystemInfoClass();

			// Every exception is only traced, so a failure here leaves the page partly set up.
			try
			{
				InitializeComponent();

				this.m_Connection = vProConn;
				this.openFileDialog.InitialDirectory = ".";
				this.openFileDialog.RestoreDirectory = false;

				this.m_imageLocation = this.m_Connection.Protector.DefaultImageLocation as IImageLocation;
				this.m_conversionType = (int)VProWizard.ConversionMode.ConvertToVM;
				ClearPage();
			}
			catch(Exception e) 
			{
				Trace.WriteLine(e);
			}
		}

		#region Inherited Page Functions
		public override void Activate()
		{
			base.Activate();
			// Credentials stay disabled unless the TextChanged call below finds a network path
			// through InitNetworkCredentialsState.
			this.m_netCredentialsControl.Enabled = false;

			// The cast requires the page to be hosted by a WizardConvert; any other parent throws
			// InvalidCastException.
			this.m_conversionType = ((WizardConvert)wizardParent).ConversionType;

			string filename = string.Empty;
			if( this.m_imageLocation != null )
			{
				FolderLocation folderLoc = this.m_imageLocation as FolderLocation;
				if( this.m_conversionType == (int)VProWizard.ConversionMode.ConvertToVM )
				{
					if( folderLoc != null && folderLoc.Path.Length > 0 )
					{
						// The comparison is lower-cased, so ".SV2I" also counts. Any other
						// extension makes the code take the path from GetSV2iFilePath instead.
						if (folderLoc.Extension.ToLower() != ".sv2i")
						{
							IProtectorAuto4 objProtectorAuto = this.m_Connection.Protector as IProtectorAuto4 ;
							folderLoc = new FolderLocationClass();
							string defaultSV2IPath = objProtectorAuto.GetSV2iFilePath();
							folderLoc.Parse( defaultSV2IPath );
						}
						filename = folderLoc.DisplayFilename;
					}
				}
				else
				{
					// if the path is set up for us...lets make it a bit easier for the user
					if( folderLoc != null && folderLoc.Path.Length > 0 )
					{
						// folderLoc refers to m_imageLocation itself, so this sets the extension
						// on that object.
						folderLoc.Extension = ".v2i";
						if( folderLoc.DisplayFilename.Length > 0 )
						{
							filename = folderLoc.DisplayFilename;
						}
						else
						{
							filename = folderLoc.Path;
						}
					}
				}
			}

			// Assigning Text raises TextChanged only when the text changes, so the handler is also
			// called directly to update Next and the credentials state.
			this.m_tbFilename.Text = filename;

			// update the browse button
			this.m_tbFilename_TextChanged( this, EventArgs.Empty );

			 // The open-file dialog browses this machine's file system, so Browse is offered only
			 // when the connection is to the local computer.
			 if( !this.m_Connection.IsLocalComputer )
			{
				this.m_btnBrowse.Enabled = false;
			}
			else
			{
				this.m_btnBrowse.Enabled = true;
			}

			// we are sure this is a network location - set the state on it
			if( this.m_imageLocation is NetworkLocation )
			{
				// Restores the stored user name and the still-encrypted password of a network
				// default location into the credentials control.
				this.m_netCredentialsControl.UserName = ((NetworkLocation)this.m_imageLocation).NetworkUser;
				this.m_netCredentialsControl.SetPassword( ( ( NetworkLocation )this.m_imageLocation ).EncryptedPassword );
			}
		}

		public override void LocalizeText()
		{
			// Reads the conversion type from the parent wizard directly rather than from
			// m_conversionType, which only Activate refreshes.
			if( ((WizardConvert)wizardParent).ConversionType == (int)VProWizard.ConversionMode.ConvertToVM )
			{
				m_lblConvertFile.Text				= StringTable.GetString( "LABEL_CONVERT_SYSTEM_FILE" );

				HeaderDescription					= StringTable.GetString( "CONVERT_SYSTEM_SELECTION_HDR_TEXT" );
				HeaderTitle							= StringTable.GetString( "CONVERT_SYSTEM_SELECTION_HDR" );
				this.openFileDialog.Filter			= StringTable.GetString( "BROWSE_SV2I_FILE_FILTER" );
			}
			else
			{
				m_lblConvertFile.Text				= StringTable.GetString( "LABEL_CONVERT_FILE" );

				HeaderDescription					= StringTable.GetString( "CONVERT_SOURCE_SRCFILE_HDR_TEXT" );
				HeaderTitle							= StringTable.GetString( "CONVERT_SOURCE_SRCFILE_HDR" );
				this.openFileDialog.Filter			= StringTable.GetString( "IMAGE_FILE_FILTER_DESCRIPTION" ) + StringTable.GetString( "IMAGE_FILE_FILTER" );
			}

			m_btnBrowse.Text					= StringTable.GetString( "BUTTON_BROWSE" );
		}

		private void m_tbFilename_TextChanged( object sender, EventArgs e )
		{
			string sFilename = m_tbFilename.Text.Trim();

			// Next is disabled first, so every early return leaves it off. For example,
			// "C:\img\a.v2i" in ConvertToVM mode gives ".V2I", not ".SV2I", so Next stays
			// disabled.
			this.EnableNextButton( false );

			// check for valid filename
			if( sFilename != null && sFilename.Length > 0 && !ProtectorUtils.AreFolderCharactersValid( sFilename, this.ParentForm.Text ) )
			{
				// This return also skips InitNetworkCredentialsState, so the credentials state is
				// not updated for a name with invalid characters.
				return;
			}

			// A fixed en-US culture keeps upper-casing from depending on the user's locale. An
			// empty or extension-less name gives "" and matches nothing.
			string sExtension = Path.GetExtension( sFilename ).ToUpper( new CultureInfo( "en-US" ) );

			if( this.m_conversionType == (int)VProWizard.ConversionMode.ConvertToVM )
			{
				if( sExtension == ".SV2I" )
				{
					this.EnableNextButton( true );
				}
			}
			else
			{
				if( sExtension == ".PQI" || sExtension == ".V2I" || sExtension == ".IV2I" )
				{
					this.EnableNextButton( true );
				}
			}

			this.InitNetworkCredentialsState();
		}

		private void m_btnBrowse_Click( object sender, EventArgs e )
		{
			// The whole text, file name included, becomes the starting directory.
			this.openFileDialog.InitialDirectory = this.m_tbFilename.Text;
			if( this.openFileDialog.ShowDialog() != DialogResult.OK )
			{
				return;
			}

			this.m_tbFilename.Text = this.openFileDialog.FileName;
		}

		private void EnableNextButton( bool enable )
		{
			// Before the page is placed on a form there is nothing to update.
			if( this.ParentForm == null )
			{
				return;
			}

			EnableButtonNext = enable;

			// UpdatePageButtons is called only when the form's direct base type has exactly this
			// full name; other hosts just get the EnableButtonNext flag.
			if( this.ParentForm.GetType().BaseType.FullName.CompareTo( "VPro.GaldaLia.VProWizard" ) == 0 )
			{
				((ClassicWizard)this.ParentForm).UpdatePageButtons();
			}
		}
		#endregion

		private void ClearPage()
		{
			this.m_systemInfo = null;
		}
		public void InitNetworkCredentialsState()
		{
			string folderLocStr = this.m_tbFilename.Text.Trim();
			// Only the type of the returned location matters here; the ref string is discarded.
			FolderLocation folderLoc = ProtectorUtils.GetLocationType( this.m_Connection, ref folderLocStr );

			m_netCredentialsControl.Enabled = ( folderLoc is NetworkLocation );
		}

		#region Necessary Functions for Extending the Wizard Page

		public override bool Next()
		{
			base.Next();

			string folderLocStr = m_tbFilename.Text;
			// GetLocationType may rewrite folderLocStr, and that form is later passed to
			// ValidateSv2iLocationFile.
			FolderLocation folderLoc = ProtectorUtils.GetLocationType( this.m_Connection, ref folderLocStr );
			if( folderLoc == null )
			{
				folderLoc = ProtectorUtils.s_FolderLocTemplate;
			}

			// use COM implementation of a copy
			IImageLocation newImageLoc = folderLoc.Copy();

			string v2iPassword = string.Empty;

			// Parse fills folderLoc from the raw box text, not from the possibly rewritten
			// folderLocStr.
			folderLoc.Parse( m_tbFilename.Text );

			bool bRetVal = false;

			// prompt for drive name if local
			if( !VProUtils.PromptForDriveNameAsNeeded( this.ParentForm, m_Connection, folderLoc ) )
			{
				// If the drive-name prompt is declined, the wizard stays on this page.
				return false;
			}

			string systemID;

			if( folderLoc is NetworkLocation )
			{
				// On a bad user name, focus moves to the user field and Next returns false before
				// any credentials are copied.
				if( !this.m_netCredentialsControl.IsUserNameOK( this.ParentForm.Text ) )
				{
					this.m_netCredentialsControl.SetFocusOnUser();
					return bRetVal;
				}

				NetworkLocation networkLoc = folderLoc as NetworkLocation;
				networkLoc.NetworkUser = this.m_netCredentialsControl.UserName;

				// Set network password
				if ( this.m_netCredentialsControl.IsPasswordEncrypted )
				{
					networkLoc.EncryptedPassword = this.m_netCredentialsControl.EncryptedPwd;
				}
				else
				{
					networkLoc.NetworkPassword = StringOperations.ToPlainString( this.m_netCredentialsControl.SecurePwd );
				}

				this.m_netCredentialsControl.Enabled = true;
			}

			if( this.m_systemInfo != null )
			{
				systemID = this.m_systemInfo.ID;
			}
			else
			{
				// Reuses the ID of an earlier load when the user comes back to this page;
				// otherwise a new GUID in "B" format (braces, upper case) is made.
				systemID = Guid.NewGuid().ToString( "B" ).ToUpper();
			}

			// This is assigned before validation, so even a failed Next changes what Activate
			// pre-fills later.
			this.m_imageLocation = newImageLoc;
			// Both validators take newImageLoc by ref and may replace it, and the replaced value
			// goes to the loader; the image validator also returns the image password through
			// v2iPassword.
			if( this.m_conversionType == (int)VProWizard.ConversionMode.ConvertToVM )
			{
				// make sure we can open this file with current username / password combo
				if( !ProtectorUtils.ValidateSv2iLocationFile( this, this.m_Connection.Protector, systemID, ref newImageLoc, this.ParentForm.Text, folderLocStr, true ) )
				{
					this.m_netCredentialsControl.SetFocusOnUser();
					return false;
				}

				// load the SV2I file
				bRetVal = LoadSv2iFile( newImageLoc, systemID );
			}
			else
			{
				// make sure we can open this file with current username / password combo
				if( !ProtectorUtils.ValidateImageLocationFile( this, this.m_Connection.Protector, systemID, ref v2iPassword, ref newImageLoc, this.ParentForm.Text ) )
				{
					this.m_netCredentialsControl.SetFocusOnUser();
					return false;
				}

				// load the V2I file
				bRetVal = LoadV2iFile( v2iPassword, newImageLoc, systemID );
			}

			// check the destination (path)
			if( bRetVal == true )
			{
				// When the default image folder differs from the source folder, it becomes the
				// destination, replacing the one LoadV2iFile set next to the source.
				FolderLocation destLoc = m_Connection.Protector.DefaultImageLocation as FolderLocation;
				if( destLoc != null && folderLoc.Path != destLoc.Path )
				{
					this.m_systemInfo.DestinationLocation = destLoc;
				}
			}

			return bRetVal;
		}

		private bool LoadSv2iFile( IImageLocation sv2iLocation, string sID )
		{
			try
			{
				IProtectorAuto4 objProtectorAuto = this.m_Connection.Protector as IProtectorAuto4;
				// A failed 'as' cast yields null, so setting ID throws and the catch below returns
				// false.
				this.m_systemInfo = objProtectorAuto.LoadSV2i(sv2iLocation) as IP2vSystemInfo;
				this.m_systemInfo.ID  = sID;
			}
			catch( Exception e )
			{
				Trace.WriteLine( e );
				// Nulling the field makes ToString return empty after a failed load.
				this.m_systemInfo = null;
				return false;
			}

			return true;
		}

		private bool LoadV2iFile( string password, IImageLocation v2iLocation, string sID )
		{
			try
			{
				if( this.m_systemInfo == null )
				{
					this.m_systemInfo = new P2vSystemInfoClass();
					this.m_systemInfo.ID = sID;
				}

				// For "\\srv\share\Web01.v2i" this gives "Web01", used as ComputerName and,
				// lower-cased, as the disk name web01.vmdk.
				string newime = Path.GetFileNameWithoutExtension( this.m_tbFilename.Text );

				// convert FolderLocation to networklocation
				// networklocation can handle v2i files
				FolderLocation sourceFolderLoc = v2iLocation as FolderLocation;

				FolderLocation newFolderLoc;
				// The new location keeps the source's network kind, so the credentials from the
				// control can be carried over.
				if( sourceFolderLoc is NetworkLocation )
				{
					newFolderLoc = new NetworkLocationClass();
				}
				else
				{
					newFolderLoc = new FolderLocationClass();
				}

				if( newFolderLoc is NetworkLocation )
				{
					NetworkLocation networkLoc = newFolderLoc as NetworkLocation;

					networkLoc.NetworkUser		= this.m_netCredentialsControl.UserName;

					// Set network password
					if ( this.m_netCredentialsControl.IsPasswordEncrypted )
					{
						networkLoc.EncryptedPassword = this.m_netCredentialsControl.EncryptedPwd;
					}
					else
					{
						networkLoc.NetworkPassword = StringOperations.ToPlainString( this.m_netCredentialsControl.SecurePwd );
					}
				}

				// If v2iLocation is not a FolderLocation, sourceFolderLoc is null and this throws;
				// the outer catch returns false.
				newFolderLoc.Path = sourceFolderLoc.Path;
				newFolderLoc.FileSpec = newime.ToLower();
				newFolderLoc.Extension = ".vmdk";

				// create new p2v volume info object
				IP2vVolumeInfo p2vVolumeInfo = new P2vVolumeInfoClass();

				// populate volume info members
				p2vVolumeInfo.SourceLocation				= v2iLocation;
				p2vVolumeInfo.IncludeInVirtualDisk			= true;
				p2vVolumeInfo.IsActive						= true;
				p2vVolumeInfo.SourceEncryptedPassword		= password;
				object[] volumeInfoArray = new object[1];
				volumeInfoArray[0] = p2vVolumeInfo;
				try
				{
					// get volume size needed for image 
					// inorder to ensure that there is enough room in the destination for the 
					// restore operation to take place properly, 
					// we will added 8MB to the required size
					IProtectorAuto4 objProtectorAuto = this.m_Connection.Protector as IProtectorAuto4;
					// Adds 8 MB, so a 4096 MB image gives 4104. If the query throws, the empty
					// catch leaves SizeMB unset and loading continues.
					p2vVolumeInfo.SizeMB = 
						(uint)(objProtectorAuto.GetVolumeSizeMBFromV2i(p2vVolumeInfo) + 8);
				}
				catch( Exception )
				{
				}

				IP2vDiskInfo p2vDiskInfo = new P2vDiskInfoClass();
				p2vDiskInfo.Volumes = volumeInfoArray;
				p2vDiskInfo.Location = newFolderLoc;

				// create the p2vDiskInfo
				object[] diskInfoArray = new object[1];
				diskInfoArray[0] = p2vDiskInfo;
				// The system gets exactly one disk, which holds the one volume built above.
				this.m_systemInfo.Disks = diskInfoArray;

				this.m_systemInfo.DestinationLocation = newFolderLoc;
				this.m_systemInfo.ComputerName = newime;
				return true;
			}
			catch( Exception e )
			{
				Trace.WriteLine( e );
			}
			
			return false;
		}

		public override string ToString()
		{
            if (this.m_systemInfo == null)
            {
                //
                // There is no system info because the page wasn't validated.
                //
                return string.Empty;
            }
            else
            {
                // Builds three lines: a heading, the tab-indented file name, and a blank line.
                System.Text.StringBuilder sb = new System.Text.StringBuilder();

                sb.AppendLine(Resources.StringTable.GetString( "CONVERT_SOURCE_FILE_TO_BE_CONVERTED" ));
                sb.AppendLine("\t" + m_tbFilename.Text);
                sb.AppendLine(String.Empty);

                return sb.ToString();
            }
		}

		#endregion

		#region Windows Form Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// LocalizeText later overwrites the label, button and header texts set here.
		/// </summary>
		private void InitializeComponent()
		{
            this.m_netCredentialsControl = new VPro.GaldaLia.UCtrlNetCredentials();
            this.m_btnBrowse = new UI.Controls.SymButton();
            this.m_tbFilename = new System.Windows.Forms.TextBox();
            this.m_lblConvertFile = new System.Windows.Forms.Label();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // m_netCredentialsControl
            // 
            this.m_netCredentialsControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_netCredentialsControl.Location = new System.Drawing.Point(23, 99);
            this.m_netCredentialsControl.Name = "m_netCredentialsControl";
            this.m_netCredentialsControl.Size = new System.Drawing.Size(481, 92);
            this.m_netCredentialsControl.TabIndex = 13;
            this.m_netCredentialsControl.UserName = "";
            // 
            // m_btnBrowse
            // 
            this.m_btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnBrowse.Location = new System.Drawing.Point(413, 49);
            this.m_btnBrowse.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnBrowse.Name = "m_btnBrowse";
            this.m_btnBrowse.Size = new System.Drawing.Size(96, 23);
            this.m_btnBrowse.TabIndex = 12;
            this.m_btnBrowse.Text = "*Browse...";
            this.m_btnBrowse.UseVisualStyleBackColor = false;
            this.m_btnBrowse.Click += new System.EventHandler(this.m_btnBrowse_Click);
            // 
            // m_tbFilename
            // 
            this.m_tbFilename.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbFilename.Location = new System.Drawing.Point(21, 49);
            this.m_tbFilename.Name = "m_tbFilename";
            this.m_tbFilename.Size = new System.Drawing.Size(383, 20);
            this.m_tbFilename.TabIndex = 11;
            this.m_tbFilename.TextChanged += new System.EventHandler(this.m_tbFilename_TextChanged);
            // 
            // m_lblConvertFile
            // 
            this.m_lblConvertFile.AutoSize = true;
            this.m_lblConvertFile.Location = new System.Drawing.Point(21, 28);
            this.m_lblConvertFile.Name = "m_lblConvertFile";
            this.m_lblConvertFile.Size = new System.Drawing.Size(155, 14);
            this.m_lblConvertFile.TabIndex = 10;
            this.m_lblConvertFile.Text = "*Select the file to be converted";
            // 
            // WizPageConvertSrcFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_netCredentialsControl);
            this.Controls.Add(this.m_btnBrowse);
            this.Controls.Add(this.m_tbFilename);
            this.Controls.Add(this.m_lblConvertFile);
            this.HeaderDescription = "Select the file to be converted";
            this.HeaderTitle = "Source file selection";
            this.Name = "WizPageConvertSrcFile";
            this.Size = new System.Drawing.Size(520, 316);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
