/*
 * Shows a read-only properties dialog for one of two kinds of job: an image job or a system
 * conversion job, depending on which constructor ran. LocalizeText sets the captions, swaps in the
 * conversion title when a conversion job is present, and then aligns the label and value columns.
 * On Load, DisplayPropertiesDetails hands off to the image or the conversion branch. Each branch
 * fills in the name, the icon, the type label and the summary text box. For the conversion branch,
 * the summary is built from the job's disks, volumes, destination, options and scheduler task.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;

using UI.Controls;
using UI.Forms;

using VPro.GaldaLia.Resources;




namespace VPro.GaldaLia
{
	/// <summary>
	/// Only one of m_ImageJob and p2vJob is set, by the constructor that ran. The other stays null,
	/// and the title and display logic test them to choose a branch.
	/// </summary>
	public class DlgBackupProperties : BaseDialog
	{
		/// <summary>
		/// Used to compare against the job's computer name, to look up volumes by name, and as
		/// input to the summary helpers.
		/// </summary>
		private VProConnection m_Connection;
			
        // Either an IImageJob or an IP2vSystemInfo
		private VProObj.ImageJob m_ImageJob;
        /// <summary>
        /// Being non-null changes the dialog title in LocalizeText and selects the conversion
        /// display path.
        /// </summary>
        private VProObj.IP2vSystemInfo p2vJob;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.TabControl m_TabControl;
		private SymButton m_CloseButton;
		private System.Windows.Forms.TabPage m_tpGeneral;
		private System.Windows.Forms.TextBox m_lNameValue;
		private System.Windows.Forms.Label m_lName;
		private System.Windows.Forms.Label m_lTypeValue;
		private System.Windows.Forms.TextBox m_tbSummary;
		private System.Windows.Forms.Label m_lType;
		private System.Windows.Forms.PictureBox m_pb;

		/// <summary>
		/// The job is only stored here; nothing reads it until the Load event.
		/// </summary>
		public DlgBackupProperties(VProConnection conn, VProObj.ImageJob ij) : base()
		{
			InitializeComponent();
			m_Connection = conn;
			m_ImageJob = ij;
		}

        /// <summary>
        /// Same as the image job constructor, but fills p2vJob so the conversion title and display
        /// path are used.
        /// </summary>
        public DlgBackupProperties(VProConnection conn, VProObj.IP2vSystemInfo ij)
            : base()
        {
            InitializeComponent();
            m_Connection = conn;
            p2vJob = ij;
        }

		#region Localization

		/// <summary>
		/// Localize the non-screen controls by replacing the text with localized strings from the .resx file
		/// </summary>
		public override void LocalizeText()
		{
			try
			{
				// The backup title is set first and is overwritten just below when a conversion
				// job is shown.
				this.Text=StringTable.GetString("TITLE_BACKUP_PROPERTIES");
				
                if( p2vJob != null )
                {
                    this.Text = StringTable.GetString("TITLE_CONVERSION_PROPERTIES");
                }

				m_CloseButton.Text = StringTable.GetString("BUTTON_CLOSE");
				m_tpGeneral.Text = StringTable.GetString("TAB_GENERAL");
				
				m_lName.Text = StringTable.GetString("LABEL_IMAGEJOBPROPERTY_NAME");
				m_lType.Text = StringTable.GetString("UIM_LABEL_TYPE");

                // after everything is localized we must adjust the size of the controls depending on each language
                ControlAligner aligner = new ControlAligner();
                // Each call pairs a caption label with its value control, so both rows can be
                // measured together.
                aligner.AddControls(m_lName, m_lNameValue);
                aligner.AddControls(m_lType, m_lTypeValue);
                // Runs only after all captions are localized, because the column position depends
                // on the translated label widths.
                aligner.LayoutColumn2();
			} 
			catch
			{
				// can cause exceptions in .Net Designer
			}
		}
		
		#endregion

		/// <summary>
		/// Any exception while building the display is reported in an alert rather than escaping
		/// Load. Controls not reached yet keep their designer placeholder text, such as "*{0}".
		/// </summary>
		private void OnDlgBackupPropertiesLoad(object sender, System.EventArgs e)
		{
			try
			{
				DisplayPropertiesDetails();
			}
			catch(Exception ex)
			{
				AlertDialog.Show(ex.Message);
			}
		}

		/// <summary>
		/// The image job is checked first. If neither job is set, the controls keep their
		/// placeholder text.
		/// </summary>
		private void DisplayPropertiesDetails()
		{
			// display info by job type. Image job or p2v
			if( m_ImageJob != null )
			{
				DisplayImageJob();
			}
            else if (p2vJob != null)
            {
                DisplayP2vJob();
            }
		}

        #region P2V

        private void DisplayP2vJob()
        {
            ToolTip tt = new ToolTip();
            tt.ShowAlways = true;
            // The tooltip is attached for hover and also shown at once over the name box, because
            // a long run name can overflow the two-line read-only box.
            tt.SetToolTip(m_lNameValue, p2vJob.RunJobDisplayText);
            tt.Show(p2vJob.RunJobDisplayText, this, m_lNameValue.Location);
            m_lNameValue.Text = p2vJob.RunJobDisplayText;

            // set the tab stops of the summary text box
            int[] tabStops = new int[1] { 8 };
            // Tab stops are set before any summary text is assigned, so the tab-indented lines
            // built below line up.
            VProUtils.SendMessage(m_tbSummary.Handle, VProUtils.EM_SETTABSTOPS, 1, tabStops);
            
            // type info and logo
            m_pb.Image = VPro.GaldaLia.Properties.Resources.Convert_32;
            
            VProObj.IP2vSystemInfo2 job2 = p2vJob as VProObj.IP2vSystemInfo2;
           
            // The server target is only a starting value; only the VMDK conversion type reads the
            // real target product from the job's VMDK disk options.
            VProObj.eVMDK_TARGET_OPTIONS xTargetOption = VProObj.eVMDK_TARGET_OPTIONS.E_TARGET_VMDK_SERVER;  // default target option
            // Target Product/VM Version
            if (p2vJob.DestinationConversionType == VProObj.eP2V_CONVERSION_TYPES.E_P2V_VMDK)
            {
                xTargetOption = (job2.Options as VProObj.IVmdkDiskOptions).TargetProduct;
            }         

            string xTargetProdText = string.Empty;

            // Example: a VMDK job targeting Workstation 6 shows the CBX_CONVERT_SEL_VMDK string,
            // then " - ", then the CBX_VMDK_WORKSTATION_6 string. The ESX targets use the ESX
            // prefix string instead. An unlisted target shows the bare VMDK string, VHD shows its
            // own string, and any other type leaves the label empty.
            switch (p2vJob.DestinationConversionType)
            {
                case VProObj.eP2V_CONVERSION_TYPES.E_P2V_VMDK:
                    xTargetProdText = StringTable.GetString("CBX_CONVERT_SEL_VMDK");
                    switch (xTargetOption)
                    {
                        case VProObj.eVMDK_TARGET_OPTIONS.E_TARGET_VMDK_WORKSTATION_4:
                            xTargetProdText = StringTable.GetString("CBX_CONVERT_SEL_VMDK") + " - " + StringTable.GetString("CBX_VMDK_WORKSTATION_4");
                            break;
                        case VProObj.eVMDK_TARGET_OPTIONS.E_TARGET_VMDK_WORKSTATION_5:
                            xTargetProdText = StringTable.GetString("CBX_CONVERT_SEL_VMDK") + " - " + StringTable.GetString("CBX_VMDK_WORKSTATION_5");
                            break;
                        case VProObj.eVMDK_TARGET_OPTIONS.E_TARGET_VMDK_WORKSTATION_6:
                            xTargetProdText = StringTable.GetString("CBX_CONVERT_SEL_VMDK") + " - " + StringTable.GetString("CBX_VMDK_WORKSTATION_6");
                            break;
                        case VProObj.eVMDK_TARGET_OPTIONS.E_TARGET_VMDK_WORKSTATION_8:
                            xTargetProdText = StringTable.GetString("CBX_CONVERT_SEL_VMDK") + " - " + StringTable.GetString("CBX_VMDK_WORKSTATION_8");
                            break;
                        case VProObj.eVMDK_TARGET_OPTIONS.E_TARGET_VMDK_SERVER:
                            xTargetProdText = StringTable.GetString("CBX_CONVERT_SEL_VMDK") + " - " + StringTable.GetString("CBX_VMDK_SERVER");
                            break;
                        case VProObj.eVMDK_TARGET_OPTIONS.E_TARGET_VMDK_ESX_2_0:
                             xTargetProdText = StringTable.GetString("CBX_CONVERT_SEL_ESX_VMDK") + " - " + StringTable.GetString("CBX_ESX_2_0");                           
                             break;
                        case VProObj.eVMDK_TARGET_OPTIONS.E_TARGET_VMDK_ESX_4_0_LATER:
                            xTargetProdText = StringTable.GetString("CBX_CONVERT_SEL_ESX_VMDK") + " - " + StringTable.GetString("CBX_ESX_4_0_LATER");                           
                            break;                        
                        default:
                            break;
                    }

                    break;
                case VProObj.eP2V_CONVERSION_TYPES.E_P2V_VHD:
                    xTargetProdText = StringTable.GetString("CBX_CONVERT_SEL_VHD");
                    break;
     
                default:
                    break;
            }
  
            // Set the Destination Vitual Machine Type (displayed)
            m_lTypeValue.Text = xTargetProdText;
            
            // The summary is built in sections in this order: system name, source files,
            // destination folder, disk filenames with the one-disk option, general options, then
            // the schedule. volumeText is collected separately and inserted into the disk
            // filenames section.
            StringBuilder summaryText = new StringBuilder();
            StringBuilder volumeText = new StringBuilder();

            // The system name section appears only when the job names a computer that differs,
            // ignoring case, from the connected computer. Converting the connected machine itself
            // omits it.
            if (!string.IsNullOrEmpty(p2vJob.ComputerName) &&
                !string.Equals(p2vJob.ComputerName, m_Connection.ComputerName, StringComparison.CurrentCultureIgnoreCase))
            {
                summaryText.AppendLine(StringTable.GetString("LABEL_CONVERT_SYSTEM_NAME"));
                summaryText.Append("\t");
                summaryText.AppendLine(p2vJob.ComputerName);
                summaryText.AppendLine();
            }
            
            // sourec file
            StringBuilder sourceFileText = new StringBuilder();
            // Volumes come from the per-disk info when Disks has entries. Otherwise they come from
            // the VolumesToConvert name list in the else branch.
            object[] disks = (object[])p2vJob.Disks;
            if (disks != null && disks.Length > 0)
            {
                for (int i = 0; i < disks.Length; i++)
                {
                    VProObj.IP2vDiskInfo disk = (VProObj.IP2vDiskInfo)disks.GetValue(i);
                    // Only disks flagged CreateVirtualDisk, and within them only volumes flagged
                    // IncludeInVirtualDisk, add source files or drive entries.
                    if (disk != null && disk.CreateVirtualDisk)
                    {
                        object[] volumes = (object[])disk.Volumes;
                        if (volumes != null && volumes.Length > 0)
                        {
                            bool bUsedDrive = false;
                            for (int j = 0; j < volumes.Length; j++)
                            {
                                VProObj.IP2vVolumeInfo volume = (VProObj.IP2vVolumeInfo)volumes.GetValue(j);
                                if (volume != null && volume.IncludeInVirtualDisk)
                                {
                                    if (!string.IsNullOrEmpty(volume.SourceLocation.DisplayFilename))
                                    {
                                        sourceFileText.AppendLine("\t" + volume.SourceLocation.DisplayFilename);
                                    }

                                    // The first included volume of a disk opens the line with a
                                    // tab, and later ones are separated by ", ". Example: a
                                    // labelled "System" C and an unlabelled D give "\tSystem (C),
                                    // (D)", followed by ": " and the disk's file spec and
                                    // extension.
                                    if (!bUsedDrive)
                                    {
                                        volumeText.Append("\t");
                                    }
                                    else
                                    {
                                        volumeText.Append(", ");
                                    }

                                    bUsedDrive = true;
                                    if (!string.IsNullOrEmpty(volume.Label))
                                    {
                                        volumeText.Append(volume.Label + " ");
                                    }

                                    volumeText.Append("(" + volume.DriveLetter + ")");
                                }
                            }

                            VProObj.IFolderLocation diskLoc = disk.Location as VProObj.IFolderLocation;
                            // The disk's target file name ends that disk's volume line, so each
                            // qualifying disk with volumes produces one line.
                            volumeText.AppendLine(": " + diskLoc.FileSpec + diskLoc.Extension);
                        }
                    }
                }
            }
            else
            {
                // Each name is resolved through the connection and shown as its label plus mount
                // point. An unresolved "*" becomes the all-drives message, and any other
                // unresolved name is printed as-is.
                object[] volumes = job2.VolumesToConvert as object[];
                if (volumes != null && volumes.Length > 0)
                {
                    foreach (string sVolume in volumes)
                    {
                        volumeText.Append("\t");
                        VProObj.Volume volume = m_Connection.GetVolume(sVolume);
                        if (volume != null)
                        {
                            if (!string.IsNullOrEmpty(volume.Label))
                            {
                                volumeText.Append(volume.Label + " ");
                            }

                            volumeText.AppendLine("(" + volume.MountPoint + ")");
                        }
                        else if (sVolume == "*")
                        {
                            volumeText.AppendLine(StringTable.GetString("MSG_ALL_DRIVES"));
                        }
                        else
                        {
                            volumeText.AppendLine(sVolume);
                        }
                    }
                }
                else
                {
                    // With no disk info and no usable volume list, a single all-drives line is
                    // shown.
                    volumeText.Append("\t");
                    volumeText.AppendLine(StringTable.GetString("MSG_ALL_DRIVES"));
                }
            }

            // The source file heading is added only if at least one included volume had a display
            // filename.
            if (sourceFileText.Length > 0)
            {
                summaryText.AppendLine(StringTable.GetString("CONVERT_SOURCE_FILE_TO_BE_CONVERTED"));
                summaryText.Append(sourceFileText);
                summaryText.AppendLine();
            }
            
            summaryText.AppendLine(StringTable.GetString("MSG_CONVERT_FOLDER_FOR_VIRTUAL_DISK"));
            // The not-applicable string stands in when the destination has no display filename.
            string destFile = StringTable.GetString("UIM_NOT_APPLICABLE");
            if (!string.IsNullOrEmpty(p2vJob.DestinationLocation.DisplayFilename))
            {
                destFile = p2vJob.DestinationLocation.DisplayFilename;
            }

            summaryText.AppendLine("\t" + destFile);

            // "[X] " and "[  ] " render a checkbox state as text; the padding keeps the caption
            // aligned either way.
            string oneDiskStatus = "[  ] ";
            if (((VProObj.IP2vSystemInfo2)p2vJob).OneDiskPerVolume)
            {
                oneDiskStatus = "[X] ";
            }

            summaryText.AppendLine();
            summaryText.AppendLine(StringTable.GetString("CONVERT_DISK_FILENAMES"));
            summaryText.Append(volumeText.ToString());
            summaryText.AppendLine("\t" + oneDiskStatus + StringTable.GetString("MSG_CONVERT_SEL_ONEDISKPERVOLUME"));

            summaryText.AppendLine();
            summaryText.AppendLine(StringTable.GetString("MSG_CONVERT_GENERAL_OPTION"));
            string dividedStatus = "[  ]";
            if (((VProObj.IP2vSystemInfo2)p2vJob).SysPrep)
            { }

            // The divide checkbox reflects only the first disk: it is marked when that disk's
            // options are VMDK options with a non-zero SpanSize.
            if (disks != null && disks.Length > 0)
            {
                VProObj.IVmdkDiskOptions vmdkOptions = ((VProObj.IP2vDiskInfo)disks.GetValue(0)).Options as VProObj.IVmdkDiskOptions;
                if (vmdkOptions != null && vmdkOptions.SpanSize != 0)
                {
                    dividedStatus = "[X]";
                }
            }

            summaryText.AppendLine("\t" + dividedStatus + " " + StringTable.GetString("MSG_CONVERT_SEL_DIVIDE"));
            summaryText.AppendLine(string.Empty);
            
            VProScheduler.Task job = (VProScheduler.Task)((VProObj.IP2vSystemInfo2)p2vJob).Task;
            VProObj.IP2vSystemInfo2 conv = (VProObj.IP2vSystemInfo2)p2vJob;
            
            if (conv != null && job != null)
            {
                bool xPowerOnAfterConvert = ((VProScheduler.IPQTask)conv.Task).RepeatInterval > 0;                
            }

            // The schedule text built from the job's scheduler task is always the last section.
            string scheduleText = VProUtils.GetConvertScheduleSummaryText(job);
            summaryText.Append(scheduleText);

            // The text is passed through FixLineFeeds once, after all sections are joined. The box
            // has word wrap off, so long tab-indented lines scroll horizontally.
            m_tbSummary.Text = ProtectorUtils.FixLineFeeds(summaryText.ToString());
        }

        #endregion

        #region Image Job Details

        /// <summary>
        /// Unlike the conversion path, the summary text here comes entirely from helper methods,
        /// chosen by image type.
        /// </summary>
        private void DisplayImageJob()
        {
            ToolTip tt = new ToolTip();
			tt.ShowAlways = true;
			tt.SetToolTip(m_lNameValue, m_ImageJob.DisplayName);
			tt.Show(m_ImageJob.DisplayName, this, m_lNameValue.Location);
			m_lNameValue.Text = m_ImageJob.DisplayName;
			
			
			// set the tab stops of the summary text box
			int[] tabStops = new int[1]{8};
			// One tab stop of 8 dialog units for the summary indent.
			VProUtils.SendMessage(m_tbSummary.Handle, VProUtils.EM_SETTABSTOPS, 1, tabStops);


			// type info and logo
			VProObj.eIMAGE_TYPE type = m_ImageJob.Type;
			// Incremental and any unlisted type share the default branch. Full uses the same
			// summary helper with the same flags but a different icon and label. Copy uses the
			// file and folder summary helper.
			switch (type)
			{
				case VProObj.eIMAGE_TYPE.E_IMAGE_TYPE_INCREMENTAL:
				default:
					m_pb.Image = VPro.GaldaLia.Properties.Resources.my_computer_48x48;
					m_lTypeValue.Text = StringTable.GetString("UIM_TYPE_BASE_AND_INCREMENTAL");
					m_tbSummary.Text = ProtectorUtils.GetCreateFinishInfo(m_Connection, m_ImageJob, true/*bIncremental*/, false/*bProgress*/);
					break;

				case VProObj.eIMAGE_TYPE.E_IMAGE_TYPE_FULL:
					m_pb.Image = VPro.GaldaLia.Properties.Resources.icon_image_backup_48;
					m_lTypeValue.Text = StringTable.GetString("UIM_TYPE_FULL_BACKUP");
					m_tbSummary.Text = ProtectorUtils.GetCreateFinishInfo(m_Connection, m_ImageJob, true/*bIncremental*/, false/*bProgress*/);
					break;

				case VProObj.eIMAGE_TYPE.E_IMAGE_TYPE_COPY:
					m_pb.Image = VPro.GaldaLia.Properties.Resources.my_documents_48x48;
					m_lTypeValue.Text = StringTable.GetString("UIM_TYPE_FILE_FOLDER");
					m_tbSummary.Text = VProUtils.GetFileFolderBackupSummaryText(m_Connection, m_ImageJob);
					break;
			}
        }

        #endregion

		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit dispose, not during finalization;
			// the base class disposal always runs.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_TabControl = new System.Windows.Forms.TabControl();
			this.m_tpGeneral = new System.Windows.Forms.TabPage();
			this.m_lNameValue = new System.Windows.Forms.TextBox();
			this.m_lName = new System.Windows.Forms.Label();
			this.m_lTypeValue = new System.Windows.Forms.Label();
			this.m_tbSummary = new System.Windows.Forms.TextBox();
			this.m_lType = new System.Windows.Forms.Label();
			this.m_pb = new System.Windows.Forms.PictureBox();
			this.m_CloseButton = new UI.Controls.SymButton();
			this.BaseButtonBar.SuspendLayout();
			this.ContentArea.SuspendLayout();
			this.m_TabControl.SuspendLayout();
			this.m_tpGeneral.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_pb)).BeginInit();
			this.SuspendLayout();
			// 
			// BaseButtonBar
			// 
			this.BaseButtonBar.Controls.Add(this.m_CloseButton);
			this.BaseButtonBar.Location = new System.Drawing.Point(0, 372);
			this.BaseButtonBar.Size = new System.Drawing.Size(422, 40);
			// 
			// ContentArea
			// 
			this.ContentArea.Controls.Add(this.m_TabControl);
			this.ContentArea.Size = new System.Drawing.Size(422, 372);
			// 
			// m_TabControl
			// 
			this.m_TabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.m_TabControl.Controls.Add(this.m_tpGeneral);
			this.m_TabControl.Location = new System.Drawing.Point(7, 8);
			this.m_TabControl.Name = "m_TabControl";
			this.m_TabControl.SelectedIndex = 0;
			this.m_TabControl.Size = new System.Drawing.Size(408, 355);
			this.m_TabControl.TabIndex = 0;
			// 
			// m_tpGeneral
			// 
			this.m_tpGeneral.BackColor = System.Drawing.SystemColors.Window;
			this.m_tpGeneral.Controls.Add(this.m_lNameValue);
			this.m_tpGeneral.Controls.Add(this.m_lName);
			this.m_tpGeneral.Controls.Add(this.m_lTypeValue);
			this.m_tpGeneral.Controls.Add(this.m_tbSummary);
			this.m_tpGeneral.Controls.Add(this.m_lType);
			this.m_tpGeneral.Controls.Add(this.m_pb);
			this.m_tpGeneral.Location = new System.Drawing.Point(4, 22);
			this.m_tpGeneral.Name = "m_tpGeneral";
			this.m_tpGeneral.Size = new System.Drawing.Size(400, 329);
			this.m_tpGeneral.TabIndex = 0;
			this.m_tpGeneral.Text = "*General";
			// 
			// m_lNameValue
			// 
			this.m_lNameValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.m_lNameValue.BackColor = System.Drawing.SystemColors.Window;
			this.m_lNameValue.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_lNameValue.Location = new System.Drawing.Point(147, 7);
			this.m_lNameValue.Multiline = true;
			this.m_lNameValue.Name = "m_lNameValue";
			this.m_lNameValue.ReadOnly = true;
			this.m_lNameValue.Size = new System.Drawing.Size(245, 36);
			this.m_lNameValue.TabIndex = 1;
			this.m_lNameValue.Text = "*{0}";
			//
			// m_lName
			//
			this.m_lName.AutoSize = true;
			this.m_lName.Location = new System.Drawing.Point(63, 7);
			this.m_lName.Name = "m_lName";
			this.m_lName.Size = new System.Drawing.Size(42, 13);
			this.m_lName.TabIndex = 0;
			this.m_lName.Text = "*Name:";
			//
			// m_lTypeValue
			//
			this.m_lTypeValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.m_lTypeValue.Location = new System.Drawing.Point(147, 46);
			this.m_lTypeValue.Name = "m_lTypeValue";
			this.m_lTypeValue.Size = new System.Drawing.Size(245, 23);
			this.m_lTypeValue.TabIndex = 3;
			this.m_lTypeValue.Text = "*{0}";
			this.m_lTypeValue.UseMnemonic = false;
			// 
			// m_tbSummary
			// 
			this.m_tbSummary.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.m_tbSummary.BackColor = System.Drawing.SystemColors.Window;
			this.m_tbSummary.Location = new System.Drawing.Point(63, 77);
			this.m_tbSummary.Multiline = true;
			this.m_tbSummary.Name = "m_tbSummary";
			this.m_tbSummary.ReadOnly = true;
			this.m_tbSummary.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.m_tbSummary.Size = new System.Drawing.Size(329, 243);
			this.m_tbSummary.TabIndex = 4;
			this.m_tbSummary.Text = "*Image Files";
			this.m_tbSummary.WordWrap = false;
			// 
			// m_lType
			// 
			this.m_lType.AutoSize = true;
			this.m_lType.Location = new System.Drawing.Point(63, 46);
			this.m_lType.Name = "m_lType";
			this.m_lType.Size = new System.Drawing.Size(38, 13);
			this.m_lType.TabIndex = 2;
			this.m_lType.Text = "*Type:";
			// 
			// m_pb
			// 
			this.m_pb.Image = VPro.GaldaLia.Properties.Resources.my_computer_48x48;
			this.m_pb.Location = new System.Drawing.Point(7, 7);
			this.m_pb.Name = "m_pb";
			this.m_pb.Size = new System.Drawing.Size(48, 48);
			this.m_pb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.m_pb.TabIndex = 0;
			this.m_pb.TabStop = false;
			// 
			// m_CloseButton
			// 
			this.m_CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.BaseButtonBar.SetAutoResize508Button(this.m_CloseButton, true);
			this.m_CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_CloseButton.Location = new System.Drawing.Point(341, 10);
			this.m_CloseButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.m_CloseButton.Name = "m_CloseButton";
			this.m_CloseButton.Size = new System.Drawing.Size(75, 23);
			this.m_CloseButton.TabIndex = 3;
			this.m_CloseButton.Text = "*Close";
			this.m_CloseButton.UseVisualStyleBackColor = false;
			// 
			// DlgBackupProperties
			// 
			this.AcceptButton = this.m_CloseButton;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.m_CloseButton;
			this.ClientSize = new System.Drawing.Size(422, 412);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DlgBackupProperties";
			this.Text = "*Backup Properties";
			this.Load += new System.EventHandler(this.OnDlgBackupPropertiesLoad);
			this.BaseButtonBar.ResumeLayout(false);
			this.ContentArea.ResumeLayout(false);
			this.m_TabControl.ResumeLayout(false);
			this.m_tpGeneral.ResumeLayout(false);
			this.m_tpGeneral.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_pb)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
