using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using IFrameSDK;
using IFrameSDK.Iframe2;
using IFrameSDK.CommonOps;

namespace BackupExec.SSRSeqDlgs
{
	/// <summary>
	/// Dialog for choosing the installation destination folder.
	/// </summary>
	public class DlgChooseTarget : BaseDialog
	{
		private IContainer components;

		public DlgChooseTarget()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			StatusText = SSRSeqRes.string_DLGSTATUS_DESTINATION;
			SubTitle = SSRSeqRes.string_DLGTITLE_DESTINATION;

            m_RequiredInstallSpace = 10000;
			
			m_bLocalInstall = true;
		}

		/// <summary>
		/// The default system-drive requirement is 100 MB, held in KB like the other requirements.
		/// </summary>
		public const long DEFAULT_BEWS_REQSYSSPACE_KILOBYTES = 100 * 1024;

		/// <summary>
		/// The root of the system directory, such as "C:\" ("/" on Unix, where it is empty). It is
		/// upper-cased to match DriveInfo names and the destination string.
		/// </summary>
		string mySysDrvName = Path.GetPathRoot(System.Environment.SystemDirectory + Path.DirectorySeparatorChar).ToUpper();	// Drive Letter where the OS is installed
		long mySysDrvFreeSpace;
		/// <summary>
		/// This method is called when this dialog is shown
		/// </summary>
		/// <returns></returns>
		public override int OnShow()
		{
			// The system-drive requirement is reset on each show, so returning to this page does
			// not add the .NET amount twice.
			m_RequiredSysDriveInstallSpace = DEFAULT_BEWS_REQSYSSPACE_KILOBYTES;
			SSRInstInfo dlgSSRInstInfo = (SSRInstInfo)m_sharedData.GetObject("SERIALINFO");

			if (dlgSSRInstInfo.GetFeatureFromSwitch("/CONSOLE:").IsInstalling == true)
			{
				if (dlgSSRInstInfo.IsDotNet4Installed() == false)
				{
					// The amount is in KB, so 850 times ONE_KILO is 850 MB.
					m_RequiredSysDriveInstallSpace += 850 * BKUPEXEC_SSR_SIZE.ONE_KILO;
						// 850 MB (in KB) needed for the .NET 4.0 installation
					Logger.Log_Write(string.Format("Adding required Size {0} MByte for .NET 4.0 installation on system drive", (m_RequiredSysDriveInstallSpace / BKUPEXEC_SSR_SIZE.ONE_KILO)));
				}
			}

			// The installation size from shared data replaces the value set in the constructor.
			m_RequiredInstallSpace = m_sharedData.GetInt("INST_REQUIRED_DISK_SIZE");

			Int64 installdrvSpcReqd;
			Int64 sysdrvSpcReqd;
			// Slipstream sizes arrive in bytes and are converted to KB before being added.
			if (dlgSSRInstInfo.GetSlipStreamInfo(out installdrvSpcReqd, out sysdrvSpcReqd) == true)
			{
				m_RequiredSysDriveInstallSpace += sysdrvSpcReqd / BKUPEXEC_SSR_SIZE.ONE_KILO;
				m_RequiredInstallSpace += installdrvSpcReqd / BKUPEXEC_SSR_SIZE.ONE_KILO;
				Logger.Log_Write(string.Format("Adding size for slipstream patch and msi operation System Drive Size: " +
								"{0} MB" + "\t" + " Patch Install Dir Size: {1} MB", (installdrvSpcReqd / BKUPEXEC_SSR_SIZE.ONE_MEG),
								(sysdrvSpcReqd / BKUPEXEC_SSR_SIZE.ONE_MEG)));
			}
			BuildLocalDriveList();

			string sPath = m_sharedData.GetString(SSRInstallDefines.SWITCH_DEST);
			if (false == string.IsNullOrEmpty(sPath))
			{
				try
				{
					// A saved path under the 32-bit Program Files folder is dropped, so the
					// default folder below is rebuilt for this run.
					if (sPath.StartsWith(Environment.GetEnvironmentVariable("ProgramFiles(x86)")))
					{
						// If we already were the x86 Install, revert to 32bit folder, since maybe this is x64 install
						sPath = null;
					}
				}
				catch
				{
					// Vista SP2 (without .Net 3.5) will throw an exception if there is no .ProgramFiles(x86) folder
					// use default folder for now
				}
			}

			if (string.IsNullOrEmpty(sPath))
			{
				// The default folder always ends with a backslash, and it is stored back so later
				// pages see the same value.
				sPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles);
				if (sPath == "")
				{
					sPath = "/opt"; // Mono on Unix has no Program Files folder
				}
				if (false == sPath.EndsWith(@"\"))
				{
					sPath += @"\";
				}
				sPath += @"Gardetec\Gardetec System Recovery\";
				m_sharedData.SetString(SSRInstallDefines.SWITCH_DEST, sPath);
			}

			if (false == string.IsNullOrEmpty(m_sharedData.GetString(SSRInstallDefines.SWITCH_DEST)))
			{
				textBoxDestinationPath.Text = m_sharedData.GetString(SSRInstallDefines.SWITCH_DEST);
			}
			return 0;
		}

		/// <summary>
		/// This method is called when the user presses the Next button
		/// </summary>
		/// <returns></returns>
		public override int OnNext()
		{
			string strNewDest;

			// Verify that the user entered a proper sourcepath and destination path.
			string error;
			CFileOps objFileOps = new CFileOps();

			// Check for corrent format.
			if (!objFileOps.FO_CheckSelectedPath(textBoxDestinationPath.Text))
			{
				error = SSRSeqRes.string_INVALIDPATH;
				MessageBox.Show(this, error,SSRSeqRes.string_PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return (-1);
			}

            // The drive letter alone is enough for DriveInfo. FO_CheckSelectedPath has already
            // accepted the path format.
            DriveInfo di = new DriveInfo(textBoxDestinationPath.Text.Substring(0, 1));
            if (di.DriveType != System.IO.DriveType.Fixed)
            {
                string sError = SSRSeqRes.string_INVALIDPATH;
                // In silent mode the error is only logged, so no dialog blocks an unattended run.
                if (false == Silent)
                {
                    Iframe.ShowErrorMessageBox(sError);
                }
                Logger.Log_Warning(sError);
                return (-1);
            }

			// Add '\' to the end of the path if it doesn't exist.
			strNewDest = textBoxDestinationPath.Text;
			if (!strNewDest.EndsWith(@"\"))
			{
				strNewDest += @"\"; // add the end '\'
			}

			m_sharedData.SetString(SSRInstallDefines.SWITCH_DEST, strNewDest);

			// Verify that the destination drive got enough space to install Backup Exec System Recovery.
			long unavailablespace=0;
			long requiredspace;
			// The list is rebuilt here because it refreshes mySysDrvFreeSpace, which the checks
			// below read.
			BuildLocalDriveList();

			string destDrive = Path.GetPathRoot(textBoxDestinationPath.Text);
            destDrive = destDrive.ToUpper();

            // The system drive is compared as "C:\" style, three upper-case characters, so both
            // sides must keep the trailing backslash and the same case or the system-drive branch
            // is never taken.
            if (mySysDrvName.CompareTo(destDrive) == 0)	// Destination drive is System Drive
            {
				 // When the target is the system drive, both the installation and the system-drive
				 // requirements land on the same volume, so they are summed before comparing with
				 // its free space in KB.
				 requiredspace = m_RequiredInstallSpace + m_RequiredSysDriveInstallSpace;
				if (mySysDrvFreeSpace < requiredspace)
                {
					string sError = string.Format(SSRSeqRes.string_ADDITIONALSPACE_ERROR,
									mySysDrvName.Substring(0,2), requiredspace/BKUPEXEC_SSR_SIZE.ONE_KILO);
                    MessageBox.Show(this, sError, SSRSeqRes.string_PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return -1;
                }
            }
			else	// destination drive is non-system drive. So check for free space accordingly
			{
				// A non-system target still needs room on the system drive, so that drive is
				// checked first and the target second.
				if (mySysDrvFreeSpace < m_RequiredSysDriveInstallSpace)
                {
					string sError = string.Format(SSRSeqRes.string_ADDITIONALSPACE_ERROR,
                                    mySysDrvName.Substring(0, 2), m_RequiredSysDriveInstallSpace / BKUPEXEC_SSR_SIZE.ONE_KILO);
                    MessageBox.Show(this, sError, SSRSeqRes.string_PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return -1;
                }

				objFileOps.FO_FreeDiskSpace(textBoxDestinationPath.Text.ToUpper(), ref unavailablespace);
				// The free-space result is divided by ONE_KILO to compare in KB, the same unit as
				// m_RequiredInstallSpace.
				if ((unavailablespace/ BKUPEXEC_SSR_SIZE.ONE_KILO) < m_RequiredInstallSpace)
				{
					string sError = string.Format(SSRSeqRes.string_ADDITIONALSPACE_ERROR,
                                      destDrive.Substring(0,2), m_RequiredInstallSpace/ BKUPEXEC_SSR_SIZE.ONE_KILO);

					MessageBox.Show(this, sError, SSRSeqRes.string_PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return -1;
				}
			}

			return (0);	// return success
		}
		/// <summary>
		/// This method is called in silent mode to determine if whether we should display this dialog.
		/// </summary>
		/// <returns></returns>
		public override bool Pass()
		{
			bool bLocalInstall = m_sharedData.GetBool(SSRInstallDefines.SSR_BOOL_INSTALL_LOCAL_INST, true);

			// Returns true to skip this page in repair mode, uninstall, or the /SSRMSSRDTOOL: run.
			// In every other case the page is shown.
			if (m_sharedData.GetBool(SSRInstallDefines.SSR_BOOL_INSTALL_REPAIR_MODE))
			{
				return true;
			}

			if (m_sharedData.stringDictionary.ContainsKey(SSRInstallDefines.SWITCH_UNINSTALL) == true)
			{
				return true;
			}

			if (m_sharedData.stringDictionary.ContainsKey("/SSRMSSRDTOOL:") == true)
			{
				return true;
			}

			return false;
		}

		protected bool m_bLocalInstall;                 //!< single-window Install or Remote/AutoPush pathway

		protected long m_RequiredInstallSpace;
		protected long m_RequiredSysDriveInstallSpace; // reqd space on system drive in case destination drive is non-system drive 
		private ColumnHeader colVolume;
		private ColumnHeader colDiskSize;
		private ColumnHeader colAvailable;
		private ColumnHeader colRequired;
		private FolderBrowserDialog folderBrowserDialog;
		private Label labelDiskInfo;
		private ListView listViewSpaceRequirements;
		private PictureBox pictureBox3;
		private Button buttonChangePath;
		private TextBox textBoxDestinationPath;
		private Label labelDestPath;
		private ListView DriveListView;
		private ColumnHeader columnHeader0;
		private ColumnHeader columnHeader2;
		private ColumnHeader columnHeader3;
		private ColumnHeader columnHeader4;
		private Label label1;
		private FolderBrowserDialog folderBrowserDialog1;
		private ColumnHeader columnHeader1;
		/// <summary>
		/// Populate list view with Local drives and corresponding disk space information
		/// </summary>
		/// <returns></returns>
		private bool BuildLocalDriveList()
		{
			SetBERetrieveDefaultInstallPath();
			// This takes the first three characters, so it assumes the text box holds at least
			// "X:\"; SetBERetrieveDefaultInstallPath fills it just before.
			string destDrive = Path.GetPathRoot(textBoxDestinationPath.Text);
            destDrive = destDrive.ToUpper();

			DriveListView.Items.Clear();

			foreach(DriveInfo d in System.IO.DriveInfo.GetDrives())
			{
				// Drives that are not ready are skipped because reading their size or free space
				// throws.
				if (d.DriveType != System.IO.DriveType.Fixed || d.IsReady == false)
				{
					continue;	// Not interested in Removables and CDROMS
				}

				// Free space in KB, the same unit as the required sizes. For example,
				// 2,147,483,648 free bytes give 2,097,152 KB when ONE_KILO is 1024.
				Int64 freekilobytes = d.AvailableFreeSpace / BKUPEXEC_SSR_SIZE.ONE_KILO;

				// Create a View item containing the drive name
				ListViewItem lvi = new ListViewItem(d.Name);
				// The 0:#,# format groups thousands and prints nothing for a zero value.
				lvi.SubItems.Add(string.Format("{0:#,#} {1}", (d.TotalSize / BKUPEXEC_SSR_SIZE.ONE_MEG), BKUPEXEC_SSR_SIZE.MB));
				lvi.SubItems.Add(string.Format("{0:#,#} {1}", (d.AvailableFreeSpace / BKUPEXEC_SSR_SIZE.ONE_MEG), BKUPEXEC_SSR_SIZE.MB));

				// Disk Available to BEWS is lesser than Required Disk Space. UseItemStyleForSubItems
				// This is done so that Disk Required and Message subitems are also displayed in the same color
				if (d.Name.CompareTo(mySysDrvName) == 0)	// Sys Drv
				{
					// Cached in KB for OnNext. It stays at its old value if the system drive is
					// not fixed or not ready.
					mySysDrvFreeSpace = freekilobytes;
					// The system drive always shows its own requirement, plus the installation
					// size when it is also the target.
					long requiredspace = m_RequiredSysDriveInstallSpace;
					if (d.Name.CompareTo(destDrive) == 0)  // Sys Drv is destination Drv 
					{
						requiredspace += m_RequiredInstallSpace;
					}
					lvi.SubItems.Add(string.Format("{0:#,#} {1}", (requiredspace / BKUPEXEC_SSR_SIZE.ONE_KILO), BKUPEXEC_SSR_SIZE.MB));
					if (mySysDrvFreeSpace < m_RequiredInstallSpace)
					{
						lvi.UseItemStyleForSubItems = true;
						lvi.ForeColor = Color.Red;
						lvi.SubItems.Add(SSRSeqRes.string_INVALID_TARGET_DISK);
					}
					else
					{
						lvi.SubItems.Add(SSRSeqRes.string_VALID_TARGET_DISK);
					}
				}
				else	// Not Sys Drv
				{
					if (d.Name.CompareTo(destDrive) == 0)	// Non Sys Drv is destination Drv
					{
						lvi.SubItems.Add(string.Format("{0:#,#} {1}", (m_RequiredInstallSpace / BKUPEXEC_SSR_SIZE.ONE_KILO),
																	  BKUPEXEC_SSR_SIZE.MB));
					}
					else
					{
						lvi.SubItems.Add("0");
					}
					if (freekilobytes < m_RequiredInstallSpace)
					{
						lvi.UseItemStyleForSubItems = true;
						lvi.ForeColor = Color.Red;
						lvi.SubItems.Add(SSRSeqRes.string_INVALID_TARGET_DISK);
					}
					else
					{
						lvi.SubItems.Add(SSRSeqRes.string_VALID_TARGET_DISK);
					}
				}
				// Add it to the list
				DriveListView.Items.Add(lvi);

				// Autoresize the column
				DriveListView.AutoResizeColumn(4, ColumnHeaderAutoResizeStyle.ColumnContent);                                                                                            
			}
			return true;
		}
		/// <summary>
		/// The following four methods are event handlers.
		/// </summary>
		/// <returns></returns>
		private void buttonChangePath_Click(object sender, System.EventArgs e)
		{
			try
			{
				FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();

				folderBrowserDialog1.Description = SSRSeqRes.string_DEST_BANNER_TITLE;

				if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
				{
					// assign it to the Store The User Type.
					m_sharedData.SetString(SSRInstallDefines.SWITCH_DEST, folderBrowserDialog1.SelectedPath);
					// The chosen path is stored first because SetBERetrieveDefaultInstallPath
					// reads it back into the text box during the rebuild.
					BuildLocalDriveList();
				}
			}
			// Catch thrown exceptions.
			catch (Exception)
			{
				// Set the error message.
				string errorString = SSRSeqRes.string_INVALIDPATH;
				// A folder that cannot be browsed is reported as an invalid path. The message
				// appears only when the run is not silent.
				if (false == Silent)
				{
					Iframe.ShowErrorMessageBox(errorString);
				}
			}
		}
		private void textBoxDestinationPath_TextChanged(object sender, System.EventArgs e)
		{
			// Next is enabled only when the text starts like "X:\", with a colon at index 1 and a
			// backslash at index 2, or on Unix like "/x". The length check keeps IndexOf within range.
			if (((textBoxDestinationPath.Text.Length >= 3) && (textBoxDestinationPath.Text.IndexOf(':', 1, 1) >= 0) && (textBoxDestinationPath.Text.IndexOf('\\', 2, 1) >= 0))
				|| (Path.DirectorySeparatorChar == '/' && textBoxDestinationPath.Text.Length >= 2 && textBoxDestinationPath.Text[0] == '/'))
			{
				EnableNext = true;
			}
			else
				EnableNext = false;
		}
		private void SetBERetrieveDefaultInstallPath()
		{
			// Get Install Path
			string strPath;
			// An empty string here means no destination was given on the command line.
			strPath = m_sharedData.GetString(SSRInstallDefines.SWITCH_DEST, "");

			// No path have been set by command line, so get default one.
			if (strPath == "")
			{
				textBoxDestinationPath.Text = Environment.GetEnvironmentVariable("ProgramFiles") +
											  @"\Gardetec\" + SSRSeqRes.string_PRODUCT_NAME + @"\";
			}
			else // Use the one that came from the command line.
			{
				textBoxDestinationPath.Text = strPath;
			}
		}
        /// \brief Save our parameters in the shared data object.
        /// \return FC_OK for success, otherwise -1.
        /// <remarks></remarks>
        public override int SaveParamsToSharedData()
        {
            const char backslash = '\\';
            string strDest = textBoxDestinationPath.Text;
            // The destination is always stored with a trailing backslash, matching what OnShow and
            // OnNext write.
            if (false == strDest.EndsWith(backslash.ToString()))
            {
                strDest += backslash;
            }
            m_sharedData.SetString(SSRInstallDefines.SWITCH_DEST, strDest);
            return base.SaveParamsToSharedData();

        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();

            }

            base.Dispose(disposing);
        }


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgChooseTarget));
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.listViewSpaceRequirements = new System.Windows.Forms.ListView();
            this.colVolume = new System.Windows.Forms.ColumnHeader();
            this.colDiskSize = new System.Windows.Forms.ColumnHeader();
            this.colAvailable = new System.Windows.Forms.ColumnHeader();
            this.colRequired = new System.Windows.Forms.ColumnHeader();
            this.labelDiskInfo = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.buttonChangePath = new System.Windows.Forms.Button();
            this.textBoxDestinationPath = new System.Windows.Forms.TextBox();
            this.labelDestPath = new System.Windows.Forms.Label();
            this.DriveListView = new System.Windows.Forms.ListView();
            this.columnHeader0 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.label1 = new System.Windows.Forms.Label();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.SuspendLayout();
            // 
            // listViewSpaceRequirements
            // 
            this.listViewSpaceRequirements.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listViewSpaceRequirements.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colVolume,
            this.colDiskSize,
            this.colAvailable,
            this.colRequired});
            this.listViewSpaceRequirements.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            resources.ApplyResources(this.listViewSpaceRequirements, "listViewSpaceRequirements");
            this.listViewSpaceRequirements.MultiSelect = false;
            this.listViewSpaceRequirements.Name = "listViewSpaceRequirements";
            this.listViewSpaceRequirements.TabStop = false;
            this.listViewSpaceRequirements.UseCompatibleStateImageBehavior = false;
            this.listViewSpaceRequirements.View = System.Windows.Forms.View.Details;
            // 
            // colVolume
            // 
            resources.ApplyResources(this.colVolume, "colVolume");
            // 
            // colDiskSize
            // 
            resources.ApplyResources(this.colDiskSize, "colDiskSize");
            // 
            // colAvailable
            // 
            resources.ApplyResources(this.colAvailable, "colAvailable");
            // 
            // colRequired
            // 
            resources.ApplyResources(this.colRequired, "colRequired");
            // 
            // labelDiskInfo
            // 
            resources.ApplyResources(this.labelDiskInfo, "labelDiskInfo");
            this.labelDiskInfo.Name = "labelDiskInfo";
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = global::BackupExec.SSRSeqDlgs.SSRSeqRes.folder;
            resources.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            // 
            // buttonChangePath
            // 
            this.buttonChangePath.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.buttonChangePath, "buttonChangePath");
            this.buttonChangePath.Name = "buttonChangePath";
            this.buttonChangePath.UseVisualStyleBackColor = false;
            this.buttonChangePath.Click += new System.EventHandler(this.buttonChangePath_Click);
            // 
            // textBoxDestinationPath
            // 
            resources.ApplyResources(this.textBoxDestinationPath, "textBoxDestinationPath");
            this.textBoxDestinationPath.Name = "textBoxDestinationPath";
            this.textBoxDestinationPath.TextChanged += new System.EventHandler(this.textBoxDestinationPath_TextChanged);
            // 
            // labelDestPath
            // 
            resources.ApplyResources(this.labelDestPath, "labelDestPath");
            this.labelDestPath.Name = "labelDestPath";
            // 
            // DriveListView
            // 
            this.DriveListView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.DriveListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader0,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader1});
            this.DriveListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            resources.ApplyResources(this.DriveListView, "DriveListView");
            this.DriveListView.MultiSelect = false;
            this.DriveListView.Name = "DriveListView";
            this.DriveListView.TabStop = false;
            this.DriveListView.UseCompatibleStateImageBehavior = false;
            this.DriveListView.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader0
            // 
            resources.ApplyResources(this.columnHeader0, "columnHeader0");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // DlgChooseTarget
            // 
            this.AlreadyShown = true;
			
            this.Controls.Add(this.label1);
            this.Controls.Add(this.DriveListView);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.buttonChangePath);
            this.Controls.Add(this.textBoxDestinationPath);
            this.Controls.Add(this.labelDestPath);
            this.Name = "DlgChooseTarget";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

	}
}
