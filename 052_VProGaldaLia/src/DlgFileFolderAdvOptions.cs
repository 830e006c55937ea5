/*
 * Lets the user choose which of four system folder groups a file backup job excludes, and whether
 * backups go to a machine-specific folder. The constructor reads the job's current excluded
 * folders and sets each group's box from UIMainUtils.FindInArray, matching the group's folders
 * against that list. OK_Click writes the boxes back by clearing the excluded list and re-adding
 * the folders of each checked group. Errors while loading or saving are reported through
 * VProUtils.ShowErrorMessage, and on a save error the dialog stays open.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;



namespace VPro.GaldaLia
{
	public class DlgFileFolderAdvOptions : UI.Forms.BaseDialog
    {
		protected VProConnection m_Connection;
		/// <summary>
		/// Image job whose FileBackup exclusion list and unique-folder setting the dialog reads and
		/// writes; it stays null when the parameterless constructor is used.
		/// </summary>
		private VProObj.ImageJob m_ImageJob;

		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox m_gbIgnoreFolders;
        private System.Windows.Forms.CheckBox m_cbxInternetCache;
        private System.Windows.Forms.CheckBox m_cbxTemporary;
        private System.Windows.Forms.CheckBox m_cbxProgramFiles;
        private System.Windows.Forms.CheckBox m_cbxWindows;
        private UI.Controls.SymButton m_btnOK;
        private UI.Controls.SymButton m_btnClose;
        private CheckBox m_chkbxCreateFolder;


		/// <summary>
		/// Sets no image job and leaves every checkbox at its designer default of checked.
		/// </summary>
		public DlgFileFolderAdvOptions()
		{
			InitializeComponent();
		}

		public DlgFileFolderAdvOptions(VProConnection vProConn, VProObj.ImageJob ij)
		{
			InitializeComponent();
			m_Connection = vProConn;
			m_ImageJob = ij;

			try
			{
                // If the job is not an IImageJob3 or has no FileBackup, this line throws and the
                // catch below reports it.
                string[] excludeFolderList = ((FileBackup.IFileBackup)((m_ImageJob as VProObj.IImageJob3).FileBackup as FileBackup.FileBackup)).GetExcludedFolders() as string[];
                String[] verifyList = null;
                // Only the stored list goes through NormalizePath; each group's list comes from
                // GetSystemFolder with true as its second argument, the same call OK_Click uses,
                // so reading and writing use the same folder sets.
                String[] toExcludeFolderList = UIMainUtils.NormalizePath(excludeFolderList);

                //Windows system folder
                verifyList = UIMainUtils.GetSystemFolder(UIMainUtils.SystemFolder.Windows, true);
                // Each of the four blocks sets its box from the match result, overwriting the
                // designer default of checked.
                if (UIMainUtils.FindInArray(toExcludeFolderList, verifyList))
                {
                    m_cbxWindows.Checked = true;
                }
                else
                {
                    m_cbxWindows.Checked = false;
                }

                //Program Files
                verifyList = UIMainUtils.GetSystemFolder(UIMainUtils.SystemFolder.ProgramFiles, true);
                if (UIMainUtils.FindInArray(toExcludeFolderList, verifyList))
                {
                    m_cbxProgramFiles.Checked = true;
                }
                else
                {
                    m_cbxProgramFiles.Checked = false;
                }

                //Temporary Folders
                verifyList = UIMainUtils.GetSystemFolder(UIMainUtils.SystemFolder.Temporary, true);
                if (UIMainUtils.FindInArray(toExcludeFolderList, verifyList))
                {
                    m_cbxTemporary.Checked = true;
                }
                else
                {
                    m_cbxTemporary.Checked = false;
                }

                //Internet cache
                verifyList = UIMainUtils.GetSystemFolder(UIMainUtils.SystemFolder.InternetCache, true);
                if (UIMainUtils.FindInArray(toExcludeFolderList, verifyList))
                {
                    m_cbxInternetCache.Checked = true;
                }
                else
                {
                    m_cbxInternetCache.Checked = false;
                }


                //GET CREATE UNIQUE FOLDER OPTION
                if (m_ImageJob as VProObj.IImageJob5 != null)
                {
                    // When the job is not an IImageJob5 this is skipped, and the box keeps its
                    // designer default of checked.
                    m_chkbxCreateFolder.Checked = ((VProObj.IImageJob5)m_ImageJob).CreateMachineSpecificFolder;
                }
            }
			catch (Exception e)
			{
				// If any step above throws, the boxes not yet reached keep their designer default
				// of checked, and the dialog is still created.
				Result r = new Result("ERR_BACKUP_PROPERTIES");
				VProUtils.ShowErrorMessage(this.Handle, Resources.StringTable.GetString("TITLE_ERROR"), r, e.Message, VProUtils.MessageFlags.Error);
			}

		}
		
        public override void LocalizeText()
        {
            // Any failure while loading a string is swallowed, and the controls not yet reached
            // keep their designer text.
            try
            {
                this.Text = Resources.StringTable.GetString("TITLE_WINDOW_ADVANCED_OPTIONS");
                m_gbIgnoreFolders.Text = Resources.StringTable.GetString("UIM_TITLE_EXCLUDE_FOLDERS");
                m_cbxWindows.Text = Resources.StringTable.GetString("UIM_BTN_CHKBOX_WINDOWS_FOLDER");
                m_cbxProgramFiles.Text = Resources.StringTable.GetString("UIM_BTN_CHKBOX_PROGRAM_FILES_FOLDER");
                m_cbxTemporary.Text = Resources.StringTable.GetString("UIM_BTN_CHKBOX_TEMP_FOLDER");
                m_cbxInternetCache.Text = Resources.StringTable.GetString("UIM_BTN_CHKBOX_TEMP_INTERNET_FOLDER");
                m_chkbxCreateFolder.Text = Resources.StringTable.GetString("LABEL_CREATE_UNIQUE_FOLDER");
                m_btnOK.Text = Resources.StringTable.GetString("BUTTON_OK");
                m_btnClose.Text = Resources.StringTable.GetString("BUTTON_CANCEL");
            }
            catch (Exception)
            {
            }
        }

        private void Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void OK_Click(object sender, EventArgs e)
        {
            try
            {
                FileBackup.FileBackup fbClass = (m_ImageJob as VProObj.IImageJob3).FileBackup as FileBackup.FileBackup;
                // Clearing first makes the saved list reflect only the checked groups, because an
                // unchecked group's folders are never re-added.
                fbClass.ClearExcludedFolders();
                if (m_cbxWindows.Checked)
                {
                    foreach (string winFolder in UIMainUtils.GetSystemFolder(UIMainUtils.SystemFolder.Windows, true))
                    {
                        fbClass.AddExcludedFolder(winFolder);
                    }
                }
                if (m_cbxProgramFiles.Checked)
                {
                    foreach (string pf in UIMainUtils.GetSystemFolder(UIMainUtils.SystemFolder.ProgramFiles, true))
                    {
                        fbClass.AddExcludedFolder( pf);
                    }
                }
                if (m_cbxTemporary.Checked)
                {
                    foreach (string temp in UIMainUtils.GetSystemFolder(UIMainUtils.SystemFolder.Temporary, true))
                    {
                        fbClass.AddExcludedFolder(temp);
                    }
                }
                if (m_cbxInternetCache.Checked)
                {
                    foreach (string Inetcache in UIMainUtils.GetSystemFolder(UIMainUtils.SystemFolder.InternetCache, true))
                    {
                        fbClass.AddExcludedFolder(Inetcache);
                    }
                }

                //SET CREATE UNIQUE FOLDER OPTION
                if (m_ImageJob as VProObj.IImageJob5 != null)
                {
                    ((VProObj.IImageJob5)m_ImageJob).CreateMachineSpecificFolder = m_chkbxCreateFolder.Checked;
                }
                
                // Close is reached only after every change has been applied without an exception.
                this.Close();
            }
            catch (Result res)
            {
                Result r = new Result("ERR_SAVING_BACKUP_PROPERTIES");
                VProUtils.ShowErrorMessage(this.Handle, Resources.StringTable.GetString("TITLE_ERROR"), res, r.GetString(), VProUtils.MessageFlags.Error);
                // Resetting DialogResult to None stops the OK button's DialogResult from closing
                // the dialog, so the user can retry or cancel.
                this.DialogResult = DialogResult.None;
            }
            catch (Exception ex)
            {
                Result r = new Result("ERR_SAVING_BACKUP_PROPERTIES");
                VProUtils.ShowErrorMessage(this.Handle, Resources.StringTable.GetString("TITLE_ERROR"), r, ex.Message, VProUtils.MessageFlags.Error);
                // The same reset keeps the dialog open after any other failure, shown with a new
                // save-failure Result and the exception's message.
                this.DialogResult = DialogResult.None;
            }
        }

		#region Dispose and InitializeComponent

		protected override void Dispose( bool disposing )
        {
			if( disposing )
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.m_cbxTemporary = new System.Windows.Forms.CheckBox();
            this.m_cbxInternetCache = new System.Windows.Forms.CheckBox();
            this.m_gbIgnoreFolders = new System.Windows.Forms.GroupBox();
            this.m_cbxProgramFiles = new System.Windows.Forms.CheckBox();
            this.m_cbxWindows = new System.Windows.Forms.CheckBox();
            this.m_btnOK = new UI.Controls.SymButton();
            this.m_btnClose = new UI.Controls.SymButton();
            this.m_chkbxCreateFolder = new System.Windows.Forms.CheckBox();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.m_gbIgnoreFolders.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_btnOK);
            this.BaseButtonBar.Controls.Add(this.m_btnClose);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 181);
            this.BaseButtonBar.Size = new System.Drawing.Size(393, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_chkbxCreateFolder);
            this.ContentArea.Controls.Add(this.m_gbIgnoreFolders);
            this.ContentArea.Size = new System.Drawing.Size(393, 181);
            // 
            // m_cbxTemporary
            // 
            this.m_cbxTemporary.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cbxTemporary.Checked = true;
            this.m_cbxTemporary.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_cbxTemporary.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_cbxTemporary.Location = new System.Drawing.Point(8, 64);
            this.m_cbxTemporary.Name = "m_cbxTemporary";
            this.m_cbxTemporary.Size = new System.Drawing.Size(361, 24);
            this.m_cbxTemporary.TabIndex = 2;
            this.m_cbxTemporary.Text = "*Temporary folder";
            // 
            // m_cbxInternetCache
            // 
            this.m_cbxInternetCache.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cbxInternetCache.Checked = true;
            this.m_cbxInternetCache.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_cbxInternetCache.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_cbxInternetCache.Location = new System.Drawing.Point(8, 88);
            this.m_cbxInternetCache.Name = "m_cbxInternetCache";
            this.m_cbxInternetCache.Size = new System.Drawing.Size(361, 24);
            this.m_cbxInternetCache.TabIndex = 3;
            this.m_cbxInternetCache.Text = "*Temporary Internet files folder";
            // 
            // m_gbIgnoreFolders
            // 
            this.m_gbIgnoreFolders.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_gbIgnoreFolders.Controls.Add(this.m_cbxInternetCache);
            this.m_gbIgnoreFolders.Controls.Add(this.m_cbxTemporary);
            this.m_gbIgnoreFolders.Controls.Add(this.m_cbxProgramFiles);
            this.m_gbIgnoreFolders.Controls.Add(this.m_cbxWindows);
            this.m_gbIgnoreFolders.Location = new System.Drawing.Point(8, 13);
            this.m_gbIgnoreFolders.Name = "m_gbIgnoreFolders";
            this.m_gbIgnoreFolders.Size = new System.Drawing.Size(377, 120);
            this.m_gbIgnoreFolders.TabIndex = 5;
            this.m_gbIgnoreFolders.TabStop = false;
            this.m_gbIgnoreFolders.Text = "*Ignore these folders:";
            // 
            // m_cbxProgramFiles
            // 
            this.m_cbxProgramFiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cbxProgramFiles.Checked = true;
            this.m_cbxProgramFiles.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_cbxProgramFiles.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_cbxProgramFiles.Location = new System.Drawing.Point(8, 40);
            this.m_cbxProgramFiles.Name = "m_cbxProgramFiles";
            this.m_cbxProgramFiles.Size = new System.Drawing.Size(361, 24);
            this.m_cbxProgramFiles.TabIndex = 1;
            this.m_cbxProgramFiles.Text = "*Program files folder";
            // 
            // m_cbxWindows
            // 
            this.m_cbxWindows.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cbxWindows.Checked = true;
            this.m_cbxWindows.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_cbxWindows.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_cbxWindows.Location = new System.Drawing.Point(8, 16);
            this.m_cbxWindows.Name = "m_cbxWindows";
            this.m_cbxWindows.Size = new System.Drawing.Size(361, 24);
            this.m_cbxWindows.TabIndex = 0;
            this.m_cbxWindows.Text = "*Windows folder";
            // 
            // m_btnOK
            // 
            this.m_btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnOK, true);
            this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnOK.Location = new System.Drawing.Point(231, 10);
            this.m_btnOK.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 23);
            this.m_btnOK.TabIndex = 2;
            this.m_btnOK.Text = "*&OK";
            this.m_btnOK.UseVisualStyleBackColor = false;
            this.m_btnOK.Click += new System.EventHandler(this.OK_Click);
            // 
            // m_btnClose
            // 
            this.m_btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnClose, true);
            this.m_btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnClose.Location = new System.Drawing.Point(312, 10);
            this.m_btnClose.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnClose.Name = "m_btnClose";
            this.m_btnClose.Size = new System.Drawing.Size(75, 23);
            this.m_btnClose.TabIndex = 3;
            this.m_btnClose.Text = "*Close";
            this.m_btnClose.UseVisualStyleBackColor = false;
            this.m_btnClose.Click += new System.EventHandler(this.Close_Click);
            // 
            // m_chkbxCreateFolder
            // 
            this.m_chkbxCreateFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_chkbxCreateFolder.Checked = true;
            this.m_chkbxCreateFolder.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_chkbxCreateFolder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_chkbxCreateFolder.Location = new System.Drawing.Point(7, 137);
            this.m_chkbxCreateFolder.Name = "m_chkbxCreateFolder";
            this.m_chkbxCreateFolder.Size = new System.Drawing.Size(378, 39);
            this.m_chkbxCreateFolder.TabIndex = 6;
            this.m_chkbxCreateFolder.Text = "*Save backups to a unique folder.";
            // 
            // DlgFileFolderAdvOptions
            // 
            this.AcceptButton = this.m_btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_btnClose;
            this.ClientSize = new System.Drawing.Size(393, 221);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgFileFolderAdvOptions";
            this.Text = "*Advanced Options";
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.m_gbIgnoreFolders.ResumeLayout(false);
            this.ResumeLayout(false);

        }

		#endregion

    }
}
