/*
 * Lets the user choose the backup image file to restore from, and enter network credentials when
 * that path resolves to a network location. Activate fills the text box from the restore job's
 * current source or from the protector's default image location. Editing the text clears the job's
 * validated flag. Next checks the extension, resolves the location type, copies and parses the
 * location and applies credentials. It loads the image only when the source is unvalidated or the
 * wizard holds no image, then stores the location on the job. Three browse paths fill the text
 * box: a local file dialog, a shell browser for remote connections, or the OpenStorage browser.
 */
using System;
using VPro.GaldaLia.Resources;
using System.Windows.Forms;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Text;

using VProObj;
using VProAuto;

using UI.Controls;
using UI.Common;
using UI.Forms;

using Security;

using System.ComponentModel;
using System.Drawing;
using System.Management;
using UI.Wizards;


namespace VPro.GaldaLia
{
	public class WizPageRestoreLocation : ClassicWizardPage
	{
		/// <summary>
		/// The job this page edits. Next writes its Source and EncryptedPassword, and editing the
		/// text clears its SourceValidated flag when the job supports IRestoreJob3.
		/// </summary>
		private RestoreJob restoreJob;
		private VProConnection m_Connection;
		/// <summary>
		/// The last file text the page has seen. tbFilename_TextChanged compares against it, so
		/// Activate sets it before assigning the text box; the change event then sees equal text
		/// and leaves the validated flag alone.
		/// </summary>
		private string m_SourceImageFile;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblRestoreFile;
		private System.Windows.Forms.TextBox tbFilename;
		private UCtrlNetCredentials netCredentialsControl;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.ToolTip m_ttBrowseOpenStorage;
		private System.Windows.Forms.ToolTip m_ttBrowseFolder;
		protected SymButton m_btnBrowseOpenStorage;
		protected SymButton m_btnBrowseFolder;
		protected SymButton m_btnOldBrowse;

		/// <summary>
		/// The connection must be non-null, because its Protector is handed to the credentials
		/// control straight away.
		/// </summary>
		public WizPageRestoreLocation(VProConnection vProConn, RestoreJob restJob)
		{
			InitializeComponent();
			restoreJob = restJob;
			m_Connection = vProConn;
			netCredentialsControl.Protector = m_Connection.Protector;
		}


		/// <summary>
		/// The file dialog filter depends on licensing: data dedupe selects the OST description and
		/// filter pair, otherwise the plain image pair is used.
		/// </summary>
		public override void			LocalizeText()
		{
			this.HeaderTitle = StringTable.GetString("LABEL_RESTORE_LOCATION_TITLE");
			this.HeaderDescription = StringTable.GetString("LABEL_RESTORE_LOCATION_SUBTITLE");
			
			lblRestoreFile.Text = StringTable.GetString("LABEL_RESTOREJOBFOLDERSEDITOR_LOCATION");
			m_ttBrowseFolder.SetToolTip(m_btnBrowseFolder, StringTable.GetString("TITLE_BROWSE_FOR_FOLDER"));
			m_ttBrowseOpenStorage.SetToolTip(m_btnBrowseOpenStorage, StringTable.GetString("TITLE_BROWSE_OPEN_STORAGE_DESTINATION"));
			m_btnOldBrowse.Text = StringTable.GetString("BTN_BROWSE");

			// localize the filter for the open file dialog
			openFileDialog.Title = StringTable.GetString("LABEL_RESTOREJOBFOLDERSEDITOR_BROWSE_TITLE");
			LicensingAbilities licAbilities = new LicensingAbilities(m_Connection);
			if (licAbilities.IsDataDedupeEnabled)
				openFileDialog.Filter = StringTable.GetString("IMAGE_FILE_FILTER_DESCRIPTION_OST") + StringTable.GetString("IMAGE_FILE_FILTER_OST");
			else
				openFileDialog.Filter = StringTable.GetString("IMAGE_FILE_FILTER_DESCRIPTION") + StringTable.GetString("IMAGE_FILE_FILTER");
		}


		/// <summary>
		/// Runs each time the page is shown. It fills the path and credentials, then switches
		/// between the OpenStorage button and the old Browse button.
		/// </summary>
		public override void			Activate()
		{
			tbFilename.Focus();

			// refresh the buttons
			tbFilename_TextChanged(null, null);

			try
			{
				// Get the image location to display
				bool bTranslated = false;
				IImageLocation imageLoc = null;
				// A job that already has a source shows that file; with no source, the protector
				// default is used and bTranslated marks that only the folder path should be shown.
				if (restoreJob.Source != null)
				{
					imageLoc = restoreJob.Source;
				}
				else
				{
					// Get the Default image location
					imageLoc = m_Connection.Protector.DefaultImageLocation as IImageLocation;
					bTranslated = true;
				}

				FolderLocation folderLoc = imageLoc as FolderLocation;
				if (folderLoc != null)
				{
					// Translate the path if possible
					if (bTranslated)
					{
						tbFilename.Text = VProUtils.GetLocationDisplayPath(folderLoc);
					}
					else
					{
						m_SourceImageFile = VProUtils.GetLocationDisplayFilename(folderLoc);
						tbFilename.Text = m_SourceImageFile;
						// If no display filename can be built, Path and FileSpec are joined
						// directly with no separator added between them.
						if (tbFilename.Text.Length == 0)
						{
							m_SourceImageFile = folderLoc.Path + folderLoc.FileSpec;
							tbFilename.Text = m_SourceImageFile;
						}
					}

					// Credentials are only loaded back for locations that are both folder and
					// network locations, since this check sits inside the folder branch.
					NetworkLocation networkLoc = imageLoc as NetworkLocation;
					if (networkLoc != null)
					{
						netCredentialsControl.UserName = networkLoc.NetworkUser;
						netCredentialsControl.SetPassword(networkLoc.EncryptedPassword);
					}
				}
				
				// Enables or disables the credentials control from the path just shown.
				InitNetworkCredentialsState();
			}
			catch (Exception ex)
			{
				Result r = new Result("ERR_LOCATION_PROPERTIES");

				VProUtils.ShowErrorMessage(this.Handle, this.ParentForm.Text, r, ex.Message, VProUtils.MessageFlags.Error);
			}

			// toggle the OST import button visibility
			bool bOstEnabled = VProUtils.IsOpenStorageAvailable(m_Connection);
			// Changing this visibility raises BrowseOpenStorage_VisibleChanged, which also sets
			// the folder button to match.
			m_btnBrowseOpenStorage.Visible = bOstEnabled;
			m_btnOldBrowse.Visible = !bOstEnabled;
		}


		/// <summary>
		/// Returning false keeps the wizard on this page; every failed check shows its own message
		/// or moves focus first.
		/// </summary>
		public override bool		Next()
		{
			// Validate the filename
			try
			{
				string fileName = tbFilename.Text.Trim();
				string folderName = VProUtils.GetDirectoryName(tbFilename.Text.Trim());

				// The extension is upper-cased with a fixed culture before the list lookup, so
				// "C:\b\disk.v2i" is looked up as ".V2I".
				string ext = Path.GetExtension(fileName).ToUpper(new CultureInfo("en-US"));
				ArrayList validRecoveryPtExtensions = new ArrayList(VProUtils.GetValidRecoveryPtExtensions());
				if (!validRecoveryPtExtensions.Contains(ext))
				{
					AlertDialog.Show(StringTable.GetString("ERR_NOT_IMAGE_FILE"), 
						this.ParentForm.Text, 
						MessageBoxButtons.OK, 
						MessageBoxIcon.Hand);
					tbFilename.Focus();
					return false;
				}

				// Create the image location string
				FolderLocation folderLoc = ProtectorUtils.GetLocationType(m_Connection, ref folderName);
				if (folderLoc == null)
				{
					AlertDialog.Show(StringTable.GetString("ERR_UPDATING_SETTINGS"), 
						this.ParentForm.Text, 
						MessageBoxButtons.OK, 
						MessageBoxIcon.Hand);
					tbFilename.Focus();
					return false;
				}
				else // Since we know the folder location is a valid image file folder location then add the appropriate filename extension
				{
					IImageLocation imageLoc = (IImageLocation)folderLoc.Copy();
					if (imageLoc is IOstLocation)
						imageLoc.Parse("ost://" + fileName);
					else
						imageLoc.Parse(fileName);

					if (imageLoc is NetworkLocation)
					{
						if (false == netCredentialsControl.IsUserNameOK(this.ParentForm.Text))
							return false;

						((INetworkLocation)imageLoc).NetworkUser = netCredentialsControl.UserName;

						// A password that was loaded already encrypted is passed through as is; a
						// typed one is converted from its secure string to plain text.
						if (netCredentialsControl.IsPasswordEncrypted)
							((INetworkLocation)imageLoc).EncryptedPassword = netCredentialsControl.EncryptedPwd;
						else
							((INetworkLocation)imageLoc).NetworkPassword = StringOperations.ToPlainString(netCredentialsControl.SecurePwd);
					}

					// validate this image
					string warnText = null;

					IRestoreJob3					restJob3 = restoreJob as IRestoreJob3;
					WizardRestoreVolume		wizard = this.WizParent as WizardRestoreVolume;
					// Without IRestoreJob3 there is no validated flag, so the image is loaded and
					// checked every time. A validated source is loaded again too when the wizard
					// holds no image.
					if (null == restJob3 || false == restJob3.SourceValidated || null == wizard.Image)
					{
						// enc and imageLoc go in by ref; any password the load produces is written
						// back to the job further down.
						string			enc = restoreJob.EncryptedPassword;
						VProObj.Image	image = ProtectorUtils.GetImageForFile(this, (IProtectorAuto4)m_Connection.Protector, restoreJob.ID, ref enc, ref imageLoc, this.ParentForm.Text);
						if (null == image)
						{
							// A failed load leaves the page and moves focus to the user name field
							// so the credentials can be re-entered.
							netCredentialsControl.SetFocusOnUser();
							return false;
						}

						IImage5					image5 = image as IImage5;
						// A QuiescedState of -1 adds the image's display filename to the warning
						// shown below.
						if (null != image5 && -1 == (int)image5.QuiescedState)
							warnText = "\n" + image5.DisplayFilename;

						// let the wizard keep this image so it need not be loaded again
						if (null != wizard)
							wizard.Image = image;

						restoreJob.EncryptedPassword = enc;
						if (null != restJob3)
							restJob3.SourceValidated = true;
					}
					else // the source has already been validated
					{
						// don't create a VProObj.Image if it already exists
						// The image the wizard kept from the earlier validation is reused here
						// instead of being loaded again.
						IImage5					image5 = wizard.Image as IImage5;
						if (null != image5 && -1 == (int)image5.QuiescedState)
							warnText = "\n" + image5.DisplayFilename;
					}

					// The warning lets the user go on with OK or stay on the page with Cancel.
					if (null != warnText && DialogResult.Cancel == AlertDialog.Show(StringTable.Format("MSG_CLEANLY_QUIESCED_WARN", warnText + "\n"),
						StringTable.GetString("LABEL_RESTORE_TITLE"), MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation))
					{
						return false;
					}

					// The job's source is replaced only after every check and the warning have
					// passed.
					restoreJob.Source = imageLoc;
				}
			}
			catch (Exception ex)
			{
				Result r = new Result("ERR_SAVING_LOCATION_INFO");

				VProUtils.ShowErrorMessage(this.Handle, this.ParentForm.Text, r, ex.Message, VProUtils.MessageFlags.Error);
				return false;
			}

			return true;
		}


        private void WizPageRestoreLocation_Load(object sender, System.EventArgs e)
        {
        }


        /// <summary>
        /// Resolves the typed path's location type on a local copy of the text, so the text box is
        /// never rewritten. Only a NetworkLocation enables the credentials; a null result disables
        /// them.
        /// </summary>
        public void InitNetworkCredentialsState()
        {
            string strTestPath = tbFilename.Text.Trim();
            FolderLocation location = ProtectorUtils.GetLocationType(m_Connection, ref strTestPath);

            netCredentialsControl.Enabled = location is NetworkLocation;
        }

        /// <summary>
        /// Blank or whitespace-only text disables Next; any other text enables it and refreshes the
        /// credentials state.
        /// </summary>
        private void tbFilename_TextChanged(object sender, System.EventArgs e)
        {
            if (tbFilename.Text.Trim().Length > 0)
            {
                EnableButtonNext = true;

                // For example, if m_SourceImageFile is "A.v2i" and the user types "B.v2i", the
                // flag is cleared and the next Next loads the image again.
                if (tbFilename.Text.Trim() != m_SourceImageFile)
                {
                    // the file changed, so the source must be validated again
                    m_SourceImageFile = tbFilename.Text.Trim();

                    IRestoreJob3					restJob3 = restoreJob as IRestoreJob3;
                    if (null != restJob3)
                        restJob3.SourceValidated = false;
                }

                InitNetworkCredentialsState();
            }
            else
            {
                EnableButtonNext = false;
            }

            // The wizard re-reads EnableButtonNext only when it is told to update its buttons.
            WizParent.UpdatePageButtons();
        }

        private void tbFilename_Leave(object sender, System.EventArgs e)
        {
            InitNetworkCredentialsState();
        }

        /// <summary>
        /// Shared by the folder icon button and the old Browse button. A local connection uses the
        /// standard file dialog; any other connection uses the shell browser rooted at the network
        /// neighborhood, with files allowed.
        /// </summary>
        private void BrowseFolder_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (m_Connection.IsLocalComputer)
                {
                    string selectPath = tbFilename.Text;

                    // Does user want me to start going someplace specific?
                    if (selectPath != null && selectPath.Length > 0)
                    {
                        // The whole text is used as the start directory, even when it names a
                        // file.
                        openFileDialog.InitialDirectory = selectPath;
                    }
                    // Otherwise start at the folder last browsed, if any
                    else if (ProtectorUtils.RESTORE_IMAGE_LOCAL_FOLDER != null
                        && ProtectorUtils.RESTORE_IMAGE_LOCAL_FOLDER.Length > 0)
                    {
                        openFileDialog.InitialDirectory = ProtectorUtils.RESTORE_IMAGE_LOCAL_FOLDER;
                    }
                    // Start looking at the "My Computer" point
                    else
                    {
                        openFileDialog.InitialDirectory = "::{20D04FE0-3AEA-1069-A2D8-08002B30309D}";
                    }

                    // Browse for the file
                    if (DialogResult.OK == openFileDialog.ShowDialog())
                    {
                        tbFilename.Text = openFileDialog.FileName;

                        InitNetworkCredentialsState();

                        // Save so we can start at this path next time
                        ProtectorUtils.RESTORE_IMAGE_LOCAL_FOLDER = Path.GetDirectoryName(openFileDialog.FileName);
                    }
                }
                else
                {
                    string selectedFile = ProtectorUtils.ShellBrowseForFolder(
                        this.ParentForm,
                        StringTable.GetString("LABEL_RESTOREJOBFOLDERSEDITOR_BROWSE_TITLE") + Environment.NewLine + StringTable.GetString("IMAGE_FILE_FILTER_DESCRIPTION"),
                        BrowseFlags.RestrictToFilesystem | BrowseFlags.NewDialogStyle | BrowseFlags.BrowseForEverything,
                        FolderID.NetworkNeighborhood,
                        true,
                        tbFilename.Text);

                    if (null != selectedFile)
                    {
                        tbFilename.Text = selectedFile;

                        InitNetworkCredentialsState();

                        ProtectorUtils.RESTORE_IMAGE_LOCAL_FOLDER = Path.GetDirectoryName(selectedFile);
                    }
                }
            }
            catch (Exception ex)
            {
                Result r = new Result("ERR_GENERIC");

                VProUtils.ShowErrorMessage(this.Handle,
                    this.ParentForm.Text,
                    r,
                    ex.Message, VProUtils.MessageFlags.Error);

                // An error while browsing closes the whole parent form, not just this page.
                this.ParentForm.Close();
            }
        }

		private void BrowseOpenStorage_Click(object sender, EventArgs e)
		{
			// This filter is fixed to the v2i and iv2i patterns plus all files, whatever the
			// licensing decided for the local dialog.
			string filter = StringTable.GetString("IMAGE_FILE_FILTER_DESCRIPTION") + "|*.v2i;*.iv2i" +
				"|" + StringTable.GetString("MSG_ALL_FILES_FILTER") + "|*.*";
			DlgOpenStorageFileBrowser fileBrowser = new DlgOpenStorageFileBrowser(m_Connection, null, null, filter);
			fileBrowser.ShowDialog(this);

			if (fileBrowser.DialogResult == DialogResult.OK)
			{
				// update
				IOstLocation ostLoc = fileBrowser.ImageLocation as IOstLocation;
				// Setting the text raises tbFilename_TextChanged, which clears the validated flag
				// when the file differs; the credentials are then copied from the chosen OST
				// location.
				tbFilename.Text = VProUtils.GetLocationDisplayFilename(ostLoc);
				netCredentialsControl.UserName = ostLoc.NetworkUser;
				netCredentialsControl.SetPassword(ostLoc.EncryptedPassword);
			}
		}

		/// <summary>
		/// Keeps the old Browse button opposite to the OpenStorage button and the folder button in
		/// step with it, since both sets share one spot.
		/// </summary>
		private void BrowseOpenStorage_VisibleChanged(object sender, EventArgs e)
		{
			// keep buttons locked
			m_btnOldBrowse.Visible = !m_btnBrowseOpenStorage.Visible;
			m_btnBrowseFolder.Visible = m_btnBrowseOpenStorage.Visible;
		}


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Tooltips were created on the components container, so disposing it releases them.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		
		/// <summary>
		/// Both m_btnBrowseFolder and m_btnOldBrowse are wired to BrowseFolder_Click and placed at
		/// nearly the same point; visibility decides which one shows.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lblRestoreFile = new System.Windows.Forms.Label();
			this.tbFilename = new System.Windows.Forms.TextBox();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.m_ttBrowseOpenStorage = new System.Windows.Forms.ToolTip(this.components);
			this.m_ttBrowseFolder = new System.Windows.Forms.ToolTip(this.components);
			this.m_btnBrowseOpenStorage = new UI.Controls.SymButton();
			this.m_btnBrowseFolder = new UI.Controls.SymButton();
			this.netCredentialsControl = new UCtrlNetCredentials();
			this.m_btnOldBrowse = new UI.Controls.SymButton();
			this.SuspendLayout();
			// 
			// lblRestoreFile
			// 
			this.lblRestoreFile.AutoSize = true;
			this.lblRestoreFile.Location = new System.Drawing.Point(27, 24);
			this.lblRestoreFile.Name = "lblRestoreFile";
			this.lblRestoreFile.Size = new System.Drawing.Size(111, 13);
			this.lblRestoreFile.TabIndex = 0;
			this.lblRestoreFile.Text = "*Backup file to restore";

			this.tbFilename.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
				| AnchorStyles.Right)));
			this.tbFilename.Location = new System.Drawing.Point(28, 42);
			this.tbFilename.Name = "tbFilename";
			this.tbFilename.Size = new System.Drawing.Size(307, 20);
			this.tbFilename.TabIndex = 1;
			this.tbFilename.TextChanged += new System.EventHandler(this.tbFilename_TextChanged);
			this.tbFilename.Leave += new System.EventHandler(this.tbFilename_Leave);
			// 
			// openFileDialog
			// 
			this.openFileDialog.DefaultExt = "v2i";
			// 
			// m_btnBrowseOpenStorage
			// 
			this.m_btnBrowseOpenStorage.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.m_btnBrowseOpenStorage.Image = global::VPro.GaldaLia.Properties.Resources.OstFolderOpen16;
			this.m_btnBrowseOpenStorage.Location = new System.Drawing.Point(371, 40);
			this.m_btnBrowseOpenStorage.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.m_btnBrowseOpenStorage.Name = "m_btnBrowseOpenStorage";
			this.m_btnBrowseOpenStorage.Size = new System.Drawing.Size(24, 24);
			this.m_btnBrowseOpenStorage.TabIndex = 3;
			this.m_btnBrowseOpenStorage.UseVisualStyleBackColor = false;
			this.m_btnBrowseOpenStorage.VisibleChanged += new System.EventHandler(BrowseOpenStorage_VisibleChanged);
			this.m_btnBrowseOpenStorage.Click += new System.EventHandler(this.BrowseOpenStorage_Click);
			// 
			// m_btnBrowseFolder
			// 
			this.m_btnBrowseFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.m_btnBrowseFolder.Image = global::VPro.GaldaLia.Properties.Resources.FolderOpen16;
			this.m_btnBrowseFolder.Location = new System.Drawing.Point(341, 40);
			this.m_btnBrowseFolder.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.m_btnBrowseFolder.Name = "m_btnBrowseFolder";
			this.m_btnBrowseFolder.Size = new System.Drawing.Size(24, 24);
			this.m_btnBrowseFolder.TabIndex = 2;
			this.m_btnBrowseFolder.UseVisualStyleBackColor = false;
			this.m_btnBrowseFolder.Click += new System.EventHandler(this.BrowseFolder_Click);
			// 
			// netCredentialsControl
			// 
			this.netCredentialsControl.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left)
				| AnchorStyles.Right));
			this.netCredentialsControl.Location = new System.Drawing.Point(28, 80);
			this.netCredentialsControl.Name = "netCredentialsControl";
			this.netCredentialsControl.Size = new System.Drawing.Size(307, 92);
			this.netCredentialsControl.TabIndex = 5;
			this.netCredentialsControl.UserName = "";
			// 
			// m_btnOldBrowse
			// 
			this.m_btnOldBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.m_btnOldBrowse.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_btnOldBrowse.Location = new System.Drawing.Point(341, 41);
			this.m_btnOldBrowse.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.m_btnOldBrowse.MinimumSize = new System.Drawing.Size(96, 23);
			this.m_btnOldBrowse.Name = "m_btnOldBrowse";
			this.m_btnOldBrowse.Size = new System.Drawing.Size(96, 23);
			this.m_btnOldBrowse.TabIndex = 4;
			this.m_btnOldBrowse.Text = "*Browse...";
			this.m_btnOldBrowse.UseVisualStyleBackColor = false;
			this.m_btnOldBrowse.Click += new System.EventHandler(this.BrowseFolder_Click);
			// 
			// WizPageRestoreLocation
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.m_btnBrowseOpenStorage);
			this.Controls.Add(this.m_btnBrowseFolder);
			this.Controls.Add(this.netCredentialsControl);
			this.Controls.Add(this.tbFilename);
			this.Controls.Add(this.lblRestoreFile);
			this.Controls.Add(this.m_btnOldBrowse);
			this.HeaderDescription = "*You can specify where created recovery points will be saved.";
			this.HeaderTitle = "*Location";
			this.Name = "WizPageRestoreLocation";
			this.Size = new System.Drawing.Size(450, 377);
			this.Load += new System.EventHandler(this.WizPageRestoreLocation_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}

}
