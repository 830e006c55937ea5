/*
 * Options page of the image job wizard, where the user picks compression, verification and a
 * description, and from which the advanced-options and command-files dialogs open on the same job.
 * The constructor checks the compression license, then enables the controls and fills the combo.
 * Activate reloads the job from the container when the container's current job changed, applies
 * the restrictions of a dedupe location and copies the job's values into the controls. Next writes
 * the control values back into the job. CheckGenerateTOCState derives file-system flags from the
 * job's mounted volumes.
 */
namespace VPro.GaldaLia
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
    using VProAuto;
    using VProObj;
	using UI;
	using UI.Controls;
	using UI.Forms;

	public class WizPageCreateOptions : UI.Wizards.ClassicWizardPage
	{
		private ImageJob imgJob;
        private VProConnection m_Connection;
        private IProtectorAuto protector;
        /// <summary>
        /// Distinct file system names of the job's mounted volumes, rebuilt by
        /// CheckGenerateTOCState.
        /// </summary>
        private List<string> selectedFileSystem = new List<string>();
        /// <summary>
        /// NTFS is the only entry added here, and it sets the TOC flags.
        /// </summary>
        private List<string> tocSupportedFileSystem = new List<string>();
        /// <summary>
        /// FAT, FAT16 and FAT32 are added here; they mark the selection as containing a file system
        /// without TOC support.
        /// </summary>
        private List<string> tocNotSupportedFileSystem = new List<string>();
        private IImgJobContainer imgJobContainer;
        private bool m_bEnableTOCOption;
        /// <summary>
        /// The constructor overwrites this with the license result.
        /// </summary>
        private bool m_bCompressionAllowed = true;

		/// <summary>
		/// Both flags can be true at once, for example when the selection holds both NTFS and FAT32
		/// volumes.
		/// </summary>
		private bool m_bContainsSupportedFS;
		private bool m_bContainsNonSupportedFS;

		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblCompression;
        private System.Windows.Forms.ComboBox cbxCompression;
		private System.Windows.Forms.CheckBox ckbxVerify;
		private System.Windows.Forms.Label lblDesc;
		private SymButton btnAdvanced;
		private TextBox tbDesc;
		private SymButton m_btnCmdFiles;

		public WizPageCreateOptions(IImgJobContainer imgJobContainer, VProConnection conn, ImageJob imgJob)
		{
            InitializeComponent();
			LoadStrings();

            this.imgJob = imgJob;
            m_Connection = conn;
            if (m_Connection != null)
                this.protector = m_Connection.Protector;
			this.imgJobContainer = imgJobContainer;

            // The license decides whether compression is available. Only a dedupe location,
            // checked in Activate, can disable it further.
            m_bCompressionAllowed = new LicensingAbilities(conn).IsImageCompressionEnabled;
            lblCompression.Enabled = cbxCompression.Enabled = m_bCompressionAllowed;

            // The item order matters: index 0 is NONE and index 1 is LOW, which is labelled as
            // recommended.
            cbxCompression.Items.AddRange(new object[]
                {
                    new CompressionOption(Resources.StringTable.GetString("IMAGE_COMPRESSION_NONE"), eIMAGE_COMPRESSION.NONE),
                    new CompressionOption(Resources.StringTable.GetString("IMAGE_COMPRESSION_LOW") + " " + Resources.StringTable.GetString("STR_RECOMMENDED"), eIMAGE_COMPRESSION.LOW),
                    new CompressionOption(Resources.StringTable.GetString("IMAGE_COMPRESSION_MEDIUM"), eIMAGE_COMPRESSION.MEDIUM),
                    new CompressionOption(Resources.StringTable.GetString("IMAGE_COMPRESSION_HIGH"), eIMAGE_COMPRESSION.HIGH)
                });
            // Licensed compression selects index 1 (LOW), and unlicensed compression selects index
            // 0 (NONE).
            cbxCompression.SelectedIndex = (m_bCompressionAllowed ? 1 : 0);
        }

		public override void LocalizeText()
		{

		}

		/// <summary>
		/// Called from the constructor right after InitializeComponent, because the controls must
		/// exist. The aligner runs after the texts are assigned, so it sees the localized label.
		/// </summary>
		private void LoadStrings()
		{
			this.HeaderTitle = Resources.StringTable.GetString("LABEL_CREATEIMAGE_OPTIONS_TITLE");
			this.HeaderDescription = Resources.StringTable.GetString("LABEL_CREATEIMAGE_OPTIONS_SUBTITLE");
			this.lblCompression.Text = Resources.StringTable.GetString("LABEL_CREATEIMAGE_OPTIONS_COMPRESSION");
			this.ckbxVerify.Text = Resources.StringTable.GetString("CB_CREATEIMAGE_OPTIONS_VERIFYIMAGE");
			this.lblDesc.Text = Resources.StringTable.GetString("LABEL_CREATEIMAGE_OPTIONS_DESCRIPTION");
            this.btnAdvanced.Text = Resources.StringTable.GetString("BUTTON_ADVANCED_OPTIONS");
			this.m_btnCmdFiles.Text = Resources.StringTable.GetString("BUTTON_COMMAND_FILES");

			ControlAligner aligner = new ControlAligner();
            aligner.AddControls( this.lblCompression, this.cbxCompression );
            aligner.LayoutColumn2();
		}

		public override void Activate()
		{
			try
			{
				if (imgJobContainer != null)
				{
                    // The object casts make this a reference comparison, so any different job
                    // instance from the container replaces the page's job.
                    if ((object)imgJobContainer.GetCurrentJob() != (object)imgJob)
                    {
                        imgJob = imgJobContainer.GetCurrentJob();
                        WizPageCreateOptions_Load(null, null);
                    }
				}

                // If Abilities is not an AgentAbilities, agentAb is null and the property read
                // throws into the catch block below.
                AgentAbilities agentAb = m_Connection.Protector.Abilities as AgentAbilities;
                bool bVisible = agentAb.ImagePhaseCommandFiles;
                // The command files button is hidden inside the archive wizard, whatever the agent
                // ability says.
                if (this.wizardParent != null && this.wizardParent is WizardArchive)
                    bVisible = false;
                m_btnCmdFiles.Visible = bVisible;

				ckbxVerify.Checked = imgJob.VerifyImage;
                tbDesc.Text = imgJob.Description;
                IImageLocation location = ProtectorUtils.GetBackupLocationObject(imgJob);
                // This fallback runs only when the job has no location, there is no container and
                // the parent is an archive wizard. With P2V volumes [A, B], the job's only volume
                // becomes A's ID and its location becomes A's destination.
                if (location == null && this.imgJobContainer == null && this.WizParent is WizardArchive)
                {
                    P2vVolumeInfo[] volumes = (this.WizParent as WizardArchive).P2vVolumes;
                    if (volumes.Length > 0)
                    {
                        location = volumes[0].DestinationLocation;
                        imgJob.Volumes = new object[] { volumes[0].VolumeID };
                        imgJob.set_Location(volumes[0].VolumeID, location);
                    }
                }
                // A dedupe location forces compression to NONE and clears any explicit encryption
                // and its password before the controls are filled, so the combo then shows NONE.
                if (VProUtils.IsDedupeLocation(location))
                {
                    imgJob.Compression = eIMAGE_COMPRESSION.NONE;
                    if (imgJob.Encryption != eIMAGE_ENCRYPTION.NONE && imgJob.Encryption != eIMAGE_ENCRYPTION.DEFAULT)
                    {
                        imgJob.Encryption = eIMAGE_ENCRYPTION.NONE;
                        imgJob.Password = null;
                    }
                }
                // Enabled still holds the state left by the constructor or by the previous
                // activation, because the dedupe check below recomputes it only afterwards.
                if (cbxCompression.Enabled)
                {
                    foreach (CompressionOption option in cbxCompression.Items)
                    {
                        // If no option matches the job's compression, the previous selection
                        // stays.
                        if (imgJob.Compression == option.Compression)
                        {
                            cbxCompression.SelectedItem = option;
                            break;
                        }
                    }
                    cbxCompression.Focus();
                }
                else
                {
                    ckbxVerify.Focus();
                }

                // Disables compression for a dedupe location, and otherwise restores what the
                // license allows.
                if (VProUtils.IsDedupeLocation(location))
                    lblCompression.Enabled = cbxCompression.Enabled = false;
                else
                    this.lblCompression.Enabled = cbxCompression.Enabled = m_bCompressionAllowed;
            }
			catch (Exception ex)
			{
				// Errors are reported and the page stays shown; Activate has no result to return.
				Result result = new Result("ERR_IMAGEJOB_PROPERTIES", new object[0]);
                VProUtils.ShowErrorMessage(Handle, ParentForm.Text, result, ex.Message, VProUtils.MessageFlags.Error);
			}
        }

		public override bool Next()
		{
			try
			{
				imgJob.VerifyImage = ckbxVerify.Checked;
                // A null selection makes the property read throw, which lands in the catch block
                // and returns false.
                imgJob.Compression = ((CompressionOption) cbxCompression.SelectedItem).Compression;
                imgJob.Description = tbDesc.Text;
            }
			catch (Exception ex)
			{
				Result result = new Result("ERR_UPDATING_SETTINGS", new object[0]);
                VProUtils.ShowErrorMessage(Handle, ParentForm.Text, result, ex.Message, VProUtils.MessageFlags.Error);
				// Returns false to report to the caller that the job was not fully updated.
				return false;
			}

			return true;
		}

		/// <summary>
		/// Without the TOC license it clears the enable flag and returns before touching the lists.
		/// Otherwise it collects the distinct file systems of mounted volumes. NTFS sets both the
		/// enable flag and the supported flag, and any FAT variant sets the unsupported flag. For
		/// example, volumes on NTFS and FAT32 end with all three true.
		/// </summary>
		private void CheckGenerateTOCState()
		{
            LicensingAbilities licenseAbilities = new LicensingAbilities(m_Connection);
            if (licenseAbilities.IsTOCEnabled == false)
            {
                m_bEnableTOCOption = false;
                return;
			}

			tocSupportedFileSystem.Add("NTFS");

			tocNotSupportedFileSystem.Add("FAT");
			tocNotSupportedFileSystem.Add("FAT16");
			tocNotSupportedFileSystem.Add("FAT32");

			selectedFileSystem.Clear();
			m_bContainsSupportedFS = false;
			m_bContainsNonSupportedFS = false;

			try
			{
                object[] imgJobVolumes = (object[])imgJob.Volumes;
                if (imgJobVolumes != null)
				{
                    foreach (string imgVolume in imgJobVolumes)
					{
                        // Unknown or unmounted volumes are skipped and add no file system.
                        IVolume volume = m_Connection.GetVolume(imgVolume);
                        if (volume != null && volume.Mounted && !selectedFileSystem.Contains(volume.FileSystem))
						{
                            selectedFileSystem.Add(volume.FileSystem);
						}
					}
								
                    foreach (string fileSystem in selectedFileSystem)
					{
						if (tocSupportedFileSystem.Contains(fileSystem))
						{
							m_bEnableTOCOption = true;
							m_bContainsSupportedFS = true; 
						}
						if (tocNotSupportedFileSystem.Contains(fileSystem))
						{
							m_bContainsNonSupportedFS = true;
						}
					}
				}
			}
			catch { }
		}	

		/// <summary>
		/// Empty. Activate calls it directly with null arguments after switching jobs, and the
		/// designer also wires it to the Load event.
		/// </summary>
		private void WizPageCreateOptions_Load(object sender, System.EventArgs e)
		{

		}

		private void WizPageCreateOptions_Layout(object sender, LayoutEventArgs e)
		{
			
		}

		private void btnAdvanced_Click(object sender, System.EventArgs e)
		{
            DlgAdvOptions dlg;
            // In the archive wizard the dialog gets true; elsewhere it gets false. Either way it
            // works on this page's job.
            if (this.wizardParent != null && this.wizardParent is WizardArchive)
                dlg = new DlgAdvOptions(imgJob, true, m_Connection);
            else
                dlg = new DlgAdvOptions(imgJob, false, m_Connection);
			dlg.ShowDialog();	
		}

		private void CmdFiles_Click(object sender, EventArgs e)
		{
			// Opens the command files dialog for the same connection and job.
			DlgCmdFiles cmdDlg = new DlgCmdFiles(m_Connection, imgJob);
			cmdDlg.ShowDialog();
		}

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		private void InitializeComponent()
		{
			this.lblCompression = new System.Windows.Forms.Label();
			this.cbxCompression = new System.Windows.Forms.ComboBox();
			this.ckbxVerify = new System.Windows.Forms.CheckBox();
			this.lblDesc = new System.Windows.Forms.Label();
            this.btnAdvanced = new UI.Controls.SymButton();
			this.tbDesc = new System.Windows.Forms.TextBox();
			this.m_btnCmdFiles = new UI.Controls.SymButton();
			this.SuspendLayout();
			// 
			// lblCompression
			// 
			this.lblCompression.AutoSize = true;
            this.lblCompression.Location = new System.Drawing.Point(43, 25);
			this.lblCompression.Name = "lblCompression";
			this.lblCompression.Size = new System.Drawing.Size(74, 13);
			this.lblCompression.TabIndex = 0;
			this.lblCompression.Text = "*Compression:";
			// 
			// cbxCompression
			// 
			this.cbxCompression.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right);
            this.cbxCompression.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxCompression.FormattingEnabled = true;
            this.cbxCompression.Location = new System.Drawing.Point(163, 21);
			this.cbxCompression.Name = "cbxCompression";
			this.cbxCompression.Size = new System.Drawing.Size(280, 21);
			this.cbxCompression.TabIndex = 1;
			// 
			// ckbxVerify
			// 
			this.ckbxVerify.AutoSize = true;
			this.ckbxVerify.Location = new System.Drawing.Point(44, 63);
			this.ckbxVerify.Name = "ckbxVerify";
			this.ckbxVerify.Size = new System.Drawing.Size(191, 17);
			this.ckbxVerify.TabIndex = 2;
			this.ckbxVerify.Text = "*Verify recovery point after creation";
			// 
			// lblDesc
			// 
			this.lblDesc.AutoSize = true;
			this.lblDesc.Location = new System.Drawing.Point(43, 136);
			this.lblDesc.Name = "lblDesc";
			this.lblDesc.Size = new System.Drawing.Size(224, 13);
			this.lblDesc.TabIndex = 7;
			this.lblDesc.Text = "*Description (included in each recovery point):";
			// 
			// btnAdvanced
			// 
			this.btnAdvanced.Location = new System.Drawing.Point(44, 96);
			this.btnAdvanced.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.btnAdvanced.Name = "btnAdvanced";
			this.btnAdvanced.Size = new System.Drawing.Size(100, 23);
			this.btnAdvanced.TabIndex = 5;
			this.btnAdvanced.Text = "*Advanced...";
			this.btnAdvanced.UseVisualStyleBackColor = false;
			this.btnAdvanced.Click += new System.EventHandler(this.btnAdvanced_Click);
			// 
			// tbDesc
			// 
			this.tbDesc.AcceptsReturn = true;
			this.tbDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.tbDesc.Location = new System.Drawing.Point(44, 152);
			this.tbDesc.MaxLength = 2048;
			this.tbDesc.Multiline = true;
			this.tbDesc.Name = "tbDesc";
			this.tbDesc.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.tbDesc.Size = new System.Drawing.Size(399, 205);
			this.tbDesc.TabIndex = 8;
			// 
			// m_btnCmdFiles
			// 
			this.m_btnCmdFiles.AutoSize = true;
			this.m_btnCmdFiles.Location = new System.Drawing.Point(150, 96);
			this.m_btnCmdFiles.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.m_btnCmdFiles.MinimumSize = new System.Drawing.Size(110, 23);
			this.m_btnCmdFiles.Name = "m_btnCmdFiles";
			this.m_btnCmdFiles.Size = new System.Drawing.Size(110, 23);
			this.m_btnCmdFiles.TabIndex = 6;
			this.m_btnCmdFiles.Text = "*Command files";
			this.m_btnCmdFiles.UseVisualStyleBackColor = false;
			this.m_btnCmdFiles.Click += new System.EventHandler(this.CmdFiles_Click);
			// 
			// WizPageCreateOptions
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.m_btnCmdFiles);
			this.Controls.Add(this.tbDesc);
			this.Controls.Add(this.btnAdvanced);
			this.Controls.Add(this.lblDesc);
			this.Controls.Add(this.ckbxVerify);
			this.Controls.Add(this.cbxCompression);
			this.Controls.Add(this.lblCompression);
			this.HeaderDescription = "*You can specify the recovery point options below.";
			this.HeaderTitle = "*Options";
			this.Name = "WizPageCreateOptions";
			this.Size = new System.Drawing.Size(450, 377);
			this.Load += new System.EventHandler(this.WizPageCreateOptions_Load);
			this.Layout += new System.Windows.Forms.LayoutEventHandler(this.WizPageCreateOptions_Layout);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

    }
}
