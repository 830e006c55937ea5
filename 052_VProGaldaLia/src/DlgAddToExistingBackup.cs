/*
 * Lets the user protect a set of volumes either by appending them to an existing incremental image
 * job or by starting the new-protection wizard with them. The constructor shows the volumes as one
 * semicolon-separated label and fills the combo box with jobs whose IncrementalSupport is set,
 * preselecting the first. In add-to-existing mode, OK merges the job's volume IDs with the new
 * ones and gives each new volume a copy of an existing volume's location. It then validates the
 * destination and registers the job. If the job is not added, the finally block puts back its
 * original volume list. In define-new mode, OK builds a fresh physical job and hands it to
 * WizardAddProtection.
 */
using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using VPro.Resources;
using UI;
using UI.Themes;
using UI.Controls;
using UI.Forms;


namespace VPro.GaldaLia
{
    public class DlgAddToExistingBackup : VProDialog
    {
        #region member fields
        /// <summary>
        /// Volumes passed in by the caller, read as VProObj.Volume by the constructor and by both
        /// OK branches; their order sets the label order and the order of the appended IDs.
        /// </summary>
        ArrayList		m_alVolumes;
        #endregion

        #region constructor
        public DlgAddToExistingBackup( VProConnection vProConn, ArrayList alVolumes) : base( vProConn )
        {
            InitializeComponent();

            m_lAddVolume.Font = UI.Themes.Enterprise.GetEnterpriseFont(FontStyle.Bold);
            m_alVolumes = alVolumes;

            // Builds the label text. For volumes A, B, C the result is "A; B; C": the i + 1 <
            // Count test adds "; " after every name but the last. An empty list gives an empty
            // string.
            string sVolumeList = "";
            int i = 0;
            foreach (VProObj.Volume vol in m_alVolumes)
            {
                sVolumeList += vol.DisplayName;
                if ( i + 1 < m_alVolumes.Count )
                {
                    sVolumeList += "; ";
                }
                i++; 
            }

            m_lAddVolume.Text = StringTable.Format("UIM_LABEL_ADD_PROTECTION_TO", sVolumeList);

			// Populate the combo box of
			VProObj.ImageJob[] bases;
			bases = m_Connection.Jobs;

			// BeginUpdate/EndUpdate suppress repainting while the list is cleared and refilled.
			m_cbExistingBaseBackups.BeginUpdate();
			m_cbExistingBaseBackups.Items.Clear();

			if (bases != null)
				foreach (VProObj.ImageJob baseImageJob in bases)
				{
                    // Only jobs with incremental support are offered as targets; the others are
                    // skipped.
                    if (baseImageJob.IncrementalSupport)
                    {
                        ImageJobBaseItem item = new ImageJobBaseItem(baseImageJob);

                        m_cbExistingBaseBackups.Items.Add(item);
                        if (m_cbExistingBaseBackups.Items.Count == 1)
                        {
                            m_cbExistingBaseBackups.SelectedItem = item;
                        }
					}			
				}
			
			m_cbExistingBaseBackups.EndUpdate();
       
        }
        #endregion

		#region abstract functions
		public override void LocalizeText()
		{
           
			// Any exception while loading strings or aligning buttons is swallowed. Controls not
			// yet reached keep their starred designer text.
			try
			{
				// Text on the form title bars
				this.Text =	StringTable.GetString("TITLE_ADD_PROTECTION");
				m_lDirections.Text = StringTable.GetString("UIM_MSG_ADD_TO_EXISTING_DESC");

                m_lSelectBackup.Text = StringTable.GetString("UIM_MSG_SELECT_BACKUP_DEFINITION");
                m_rbAddToExisting.Text = StringTable.GetString("UIM_RB_ADD_TO_EXISTING");
                m_rbDefineNew.Text = StringTable.GetString("UIM_RB_DEFINE_NEW");

                m_OKButton.Text = StringTable.GetString("BUTTON_OK");
                m_MyCancelButton.Text = StringTable.GetString("BUTTON_CANCEL");

                
				// Alignment runs after both button captions are assigned, so it works on the
				// localized text.
				UI.Controls.ButtonAligner buttonAligner = new ButtonAligner();
				buttonAligner.AddControl(m_OKButton);
				buttonAligner.AddControl(m_MyCancelButton);
				buttonAligner.Layout();

			}
			catch (Exception)
			{
				
			}
		}
		#endregion
		#region UI event handlers
        private void m_OKButton_Click(object sender, System.EventArgs e)
        {
            VProObj.ImageJob jobToRestore = null;
            object[] originalVolumes = null;
            try
            {
                if (m_rbAddToExisting.Checked)
                {

                    // The finally block resets the cursor on every exit path, including the early
                    // returns.
                    this.Cursor = Cursors.WaitCursor;

                    ImageJobBaseItem jobItem = m_cbExistingBaseBackups.SelectedItem as ImageJobBaseItem;

                    // Validate input
                    if (jobItem == null)
                    {
                        this.Cursor = Cursors.Default;
                        AlertDialog.Show(this,
                            StringTable.GetString("UIM_ERR_MUST_SELECT_EXISTING_BACKUP"),
                            this.Text,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Hand);
                        return;

                    }

                    VProObj.ImageJob job = jobItem.ImageJob;


                    // Get the existing volumes for the image job
                    object[] existingVolumeArray = (object[])job.Volumes;

                    // Make an array that is the old volumes plus the new volumes
                    object[] volumeArray = new object[existingVolumeArray.Length + m_alVolumes.Count];
                    // Shared by both loops: the first fills slots 0..existing-1 and the second
                    // continues from there. For a job with 2 volumes plus 1 new one, the array has
                    // 3 slots: old IDs at 0 and 1, the new ID at 2.
                    int volumeArrayIndex = 0;

                    VProObj.IImageLocation baseLocation = null;

                    // First confirm that the existing volumes are present in VPro.Volumes
                    // and if so copy their IDS into the list of volumes to back up
                    for (int i = 0; i < existingVolumeArray.Length; i++)
                    {
                        volumeArray[volumeArrayIndex] = existingVolumeArray[i];

                        // Confirm that the volume exists.  If it doesn't exist then indicate we can't
                        // support the operation.
                        try
                        {
                            // A null volume, an invalid one or an exception all end the same way:
                            // an error naming the job and a return. The job is still untouched
                            // because rollback is not armed yet.
                            VProObj.Volume volume = m_Connection.GetVolume(existingVolumeArray[i] as string);
                            if (volume == null || !volume.Valid)
                            {
                                AlertDialog.Show(this,
                                    StringTable.Format("UIM_ERR_JOB_CONTAINS_INVALID_VOLUMES", job.DisplayName),
                                    this.Text,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Hand);
                                return;
                            }

                        }
                        catch
                        {
                            AlertDialog.Show(this, StringTable.Format("UIM_ERR_JOB_CONTAINS_INVALID_VOLUMES", job.DisplayName),
                                this.Text,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Hand);
                            return;

                        }

                        if (baseLocation == null)
                        {
                            baseLocation = job.get_Location(existingVolumeArray[i] as string);
                        }


                        volumeArrayIndex++;
                    }

                    VProAuto.IProtectorAuto2 protector = (VProAuto.IProtectorAuto2)m_Connection.Protector;

                    // Armed just before the new IDs and locations are added, so any later failure
                    // reverts the volume list.
                    jobToRestore = job;
                    originalVolumes = existingVolumeArray;

                    // Add the new volumes to the image job
                    for (int i = 0; i < m_alVolumes.Count; i++)
                    {
                        VProObj.Volume aVolume = m_alVolumes[i] as VProObj.Volume;

                        // Add volume to volumes backup items list
                        volumeArray[volumeArrayIndex] = VProUtils.GetVolumeID(aVolume);

                        // Each new volume gets a copy of the base location with only FileSpec
                        // replaced by its generated filename, so its image goes to the same
                        // folder. The cast throws, caught by the outer handler, if the base
                        // location is not a FolderLocation.
                        VProObj.FolderLocation newLocation = (VProObj.FolderLocation)baseLocation.Copy();
                        newLocation.FileSpec = aVolume.GeneratedFilename;
                        VProObj.IFolderLocation2 location2 = newLocation as VProObj.IFolderLocation2;
                        // GUIDValue is set only when the copy also implements IFolderLocation2;
                        // otherwise the copied value is kept.
                        if (location2 != null)
                        {
                            location2.GUIDValue = VProUtils.GetVolumeGUIDForFilePath(newLocation.Path);
                        }
                       
                        // Add the location to the image job
                        job.set_Location(VProUtils.GetVolumeID(aVolume), (VProObj.IImageLocation)newLocation);

                        volumeArrayIndex++;
                    }
                    // Save the image object back in the client collection

                    job.Volumes = volumeArray;

                    // The destination checks run on the merged volume list, so the new volumes are
                    // compared with the shared backup folder too.
                    VProObj.FolderLocation backupFolderLocation = baseLocation as VProObj.FolderLocation;

                    if (backupFolderLocation != null)
                    {
                        string sPath = backupFolderLocation.Path;
                        // A true result returns with the dialog left open; the finally block
                        // restores the job's volumes and the cursor.
                        if (ProtectorUtils.CheckDestinationSameAsSource(m_Connection, this, sPath, (object[])job.Volumes))
                        {
                            return;
                        }
                    }

                    if (!UIMainUtils.ValidateBackupDestination(m_Connection, this, job))
                    {
                        this.Cursor = Cursors.Default;
                        return;
                    }

                    // A locked or managed job returns here, and the rollback still applies.
                    if (VProUtils.IsJobLockedOrManaged(this, Text, m_Connection, job))
                        return;

                    // Once the job is added, clearing jobToRestore keeps the finally block from
                    // reverting it. If SyncLocations then throws, the error is shown but the
                    // merged volumes stay.
                    m_Connection.Protector.AddImageJob(job);
                    jobToRestore = null;

                    VProUtils.SyncLocations(m_Connection, job);
                }
                else
                {
                    VProObj.ImageJob job = new VProObj.ImageJobClass();
                    job.Type = VProObj.eIMAGE_TYPE.IMAGE_PHYSICAL;
                    job.IncrementalSupport = false;
                    job.Reason = VProObj.eIMAGE_REASON.IMAGE_PROTECT_USER;

                    // Add the volumes
                    // Blank location and default image type for now...
                    try
                    {
                        // Exceptions while collecting the volume IDs are swallowed, and the wizard
                        // opens with whatever job.Volumes holds.
                        int volumeArrayIndex = 0;
                        object[] volumeArray = new object[m_alVolumes.Count];
                        foreach (VProObj.Volume vol in m_alVolumes)
                        {
                            volumeArray[volumeArrayIndex++] = VProUtils.GetVolumeID(vol);
                        }
                        job.Volumes = volumeArray;

                    }
                    catch (Exception) { }

                    // Topmost status is turned off only while the modal wizard is up. The wizard's
                    // own result is ignored: this dialog closes with OK either way.
                    m_bIsTopmostWindow = false;
                    WizardAddProtection dlgProtect = new WizardAddProtection(m_Connection, job, false, true);
                    dlgProtect.ShowDialog(this);
                    m_bIsTopmostWindow = true;
                }


            }
            catch (Exception ex)
            {
                // Shows the exception text and returns, so the dialog stays open for another try.
                Result vproResult = new Result("ERR_ADDING_PROTECTION");
                VProUtils.ShowErrorMessage(this.Handle, this.Text, vproResult, ex.Message, VProUtils.MessageFlags.Error);
                return;
            }
            finally
            {
                if (jobToRestore != null)
                {
                    jobToRestore.Volumes = originalVolumes;
                }
                this.Cursor = Cursors.Default;
            }

			// Reached only when neither branch returned early or threw.
			this.DialogResult = DialogResult.OK;
			this.Close();
        }

        private void m_MyCancelButton_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// The combo box starts enabled because the designer checks m_rbAddToExisting. These two
        /// handlers keep it enabled only in add-to-existing mode.
        /// </summary>
        private void m_rbAddToExisting_Click(object sender, EventArgs e)
        {
            m_cbExistingBaseBackups.Enabled = true;
        }

        private void m_rbDefineNew_Click(object sender, EventArgs e)
        {
            m_cbExistingBaseBackups.Enabled = false;
        }

		#endregion
		#region Windows Form Designer
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        private Label m_lSelectBackup;
        private RadioButton m_rbDefineNew;
        private RadioButton m_rbAddToExisting;
        private ComboBox m_cbExistingBaseBackups;
        private Label m_lDirections;
        private Label m_lAddVolume;
		private SymButton m_OKButton;
		private SymButton m_MyCancelButton;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes designer components only on an explicit Dispose, not during finalization.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Code IDE generated
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.m_lSelectBackup = new System.Windows.Forms.Label();
            this.m_rbDefineNew = new System.Windows.Forms.RadioButton();
            this.m_rbAddToExisting = new System.Windows.Forms.RadioButton();
            this.m_cbExistingBaseBackups = new System.Windows.Forms.ComboBox();
            this.m_lDirections = new System.Windows.Forms.Label();
            this.m_lAddVolume = new System.Windows.Forms.Label();
            this.m_OKButton = new UI.Controls.SymButton();
            this.m_MyCancelButton = new UI.Controls.SymButton();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_OKButton);
            this.BaseButtonBar.Controls.Add(this.m_MyCancelButton);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 227);
            this.BaseButtonBar.Size = new System.Drawing.Size(408, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_lSelectBackup);
            this.ContentArea.Controls.Add(this.m_rbDefineNew);
            this.ContentArea.Controls.Add(this.m_rbAddToExisting);
            this.ContentArea.Controls.Add(this.m_cbExistingBaseBackups);
            this.ContentArea.Controls.Add(this.m_lDirections);
            this.ContentArea.Controls.Add(this.m_lAddVolume);
            this.ContentArea.Size = new System.Drawing.Size(408, 227);
            // 
            // m_lSelectBackup
            // 
            this.m_lSelectBackup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lSelectBackup.Location = new System.Drawing.Point(38, 141);
            this.m_lSelectBackup.Name = "m_lSelectBackup";
            this.m_lSelectBackup.Size = new System.Drawing.Size(360, 16);
            this.m_lSelectBackup.TabIndex = 3;
            this.m_lSelectBackup.Text = "*Select the backup definition:";
            // 
            // m_rbDefineNew
            // 
            this.m_rbDefineNew.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_rbDefineNew.BackColor = System.Drawing.Color.Transparent;
            this.m_rbDefineNew.Location = new System.Drawing.Point(11, 189);
            this.m_rbDefineNew.Name = "m_rbDefineNew";
            this.m_rbDefineNew.Size = new System.Drawing.Size(384, 24);
            this.m_rbDefineNew.TabIndex = 5;
            this.m_rbDefineNew.TabStop = true;
            this.m_rbDefineNew.Text = "*Define a new backup";
            this.m_rbDefineNew.UseVisualStyleBackColor = false;
            this.m_rbDefineNew.Click += new System.EventHandler(this.m_rbDefineNew_Click);
            // 
            // m_rbAddToExisting
            // 
            this.m_rbAddToExisting.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_rbAddToExisting.BackColor = System.Drawing.Color.Transparent;
            this.m_rbAddToExisting.Checked = true;
            this.m_rbAddToExisting.Location = new System.Drawing.Point(14, 61);
            this.m_rbAddToExisting.Name = "m_rbAddToExisting";
            this.m_rbAddToExisting.Size = new System.Drawing.Size(384, 24);
            this.m_rbAddToExisting.TabIndex = 1;
            this.m_rbAddToExisting.TabStop = true;
            this.m_rbAddToExisting.Text = "*Add drives to an existing backup definition";
            this.m_rbAddToExisting.UseVisualStyleBackColor = false;
            this.m_rbAddToExisting.Click += new System.EventHandler(this.m_rbAddToExisting_Click);
            // 
            // m_cbExistingBaseBackups
            // 
            this.m_cbExistingBaseBackups.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbExistingBaseBackups.FormattingEnabled = true;
            this.m_cbExistingBaseBackups.ItemHeight = 13;
            this.m_cbExistingBaseBackups.Location = new System.Drawing.Point(38, 157);
            this.m_cbExistingBaseBackups.Name = "m_cbExistingBaseBackups";
            this.m_cbExistingBaseBackups.Size = new System.Drawing.Size(320, 21);
            this.m_cbExistingBaseBackups.TabIndex = 4;
            // 
            // m_lDirections
            // 
            this.m_lDirections.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lDirections.BackColor = System.Drawing.Color.Transparent;
            this.m_lDirections.Location = new System.Drawing.Point(38, 85);
            this.m_lDirections.Name = "m_lDirections";
            this.m_lDirections.Size = new System.Drawing.Size(360, 48);
            this.m_lDirections.TabIndex = 2;
            this.m_lDirections.Text = "*Back up the selected drives at the same time and to the same location as another" +
                " backup that you have already defined.";
            // 
            // m_lAddVolume
            // 
            this.m_lAddVolume.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lAddVolume.BackColor = System.Drawing.Color.Transparent;
            this.m_lAddVolume.Location = new System.Drawing.Point(14, 13);
            this.m_lAddVolume.Name = "m_lAddVolume";
            this.m_lAddVolume.Size = new System.Drawing.Size(384, 48);
            this.m_lAddVolume.TabIndex = 0;
            this.m_lAddVolume.Text = "*Add protection to the following drives: {0}";
            // 
            // m_OKButton
            // 
            this.m_OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_OKButton, true);
            this.m_OKButton.Location = new System.Drawing.Point(246, 10);
            this.m_OKButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_OKButton.Name = "m_OKButton";
            this.m_OKButton.Size = new System.Drawing.Size(75, 23);
            this.m_OKButton.TabIndex = 0;
            this.m_OKButton.Text = "*&OK";
            this.m_OKButton.UseVisualStyleBackColor = false;
            this.m_OKButton.Click += new System.EventHandler(this.m_OKButton_Click);
            // 
            // m_MyCancelButton
            // 
            this.m_MyCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_MyCancelButton, true);
            this.m_MyCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_MyCancelButton.Location = new System.Drawing.Point(327, 10);
            this.m_MyCancelButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_MyCancelButton.Name = "m_MyCancelButton";
            this.m_MyCancelButton.Size = new System.Drawing.Size(75, 23);
            this.m_MyCancelButton.TabIndex = 1;
            this.m_MyCancelButton.Text = "*&Cancel";
            this.m_MyCancelButton.UseVisualStyleBackColor = false;
            this.m_MyCancelButton.Click += new System.EventHandler(this.m_MyCancelButton_Click);
            // 
            // DlgAddToExistingBackup
            // 
            this.AcceptButton = this.m_OKButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_MyCancelButton;
            this.ClientSize = new System.Drawing.Size(408, 267);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgAddToExistingBackup";
            this.Text = "*Add Protection";
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
        #endregion

		
	}
}
