/*
 * Provides the wizard page where the user picks the recovery point or image files to convert,
 * using an embedded UCtrlRecPointSelection. The control's selection-change event drives the Next
 * button, and in edit mode the constructor preloads the existing job. Next validates the
 * selection, rejects EFI sources for unsupported targets and asks before converting deduplicated
 * volumes. It then builds the job from the new selection, carrying the destination and option
 * settings over from the parent's current job, and stores it back on the parent. Finally it sets
 * the destination page's static view flags and shows that page. ToString supplies the list of
 * source files for the finish summary.
 */
using System;
using System.Text ;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

using UI.Forms;
using UI.Wizards;
using VPro.GaldaLia.Resources;

using VProObj;

namespace VPro.GaldaLia
{
	#region Class WizPageConvertSource
	/// <summary>
	/// Summary description for WizPageConvertSource.
	/// </summary>
	public class WizPageConvertSource : ClassicWizardPage
	{
		#region private data members
		private VProConnection		m_Connection;
		#endregion private data members 

		#region Windows controls

        private UCtrlRecPointSelection m_uCtrlRecPointSelection;
		#endregion Windows controls

        #region Constants

        /// <summary>
        /// Compared case-insensitively with each image's UsageType to detect EFI system partitions.
        /// </summary>
        public const string EFI_SYSTEM = "efi system";
        public const string ERR_CODE_DEDUPE_RESTORE_NOTALLOWED = "VPRO_ERR_DEDUPE_RESTORE_NOTALLOWED";
        public const string ERR_CODE_VERIFY_DEDUPE_ROLE = "VPRO_VERIFY_DEDUPE_ROLE";

        #endregion Constants

        private System.ComponentModel.IContainer components;

		#region Constructor / Destructor

        public WizPageConvertSource(VProConnection vProConn, string sDefaultFile, IP2vSystemInfo systemInfo)
        {
            InitializeComponent();        

            // Init
            m_Connection = vProConn;
			// The selection control is built here, after InitializeComponent, with the connection
			// and default file passed in; its selection events decide whether Next is enabled.
			m_uCtrlRecPointSelection = new UCtrlRecPointSelection ( m_Connection, false, sDefaultFile, true );
			m_uCtrlRecPointSelection.Cursor = Cursors.Default ;
			m_uCtrlRecPointSelection.Dock = System.Windows.Forms.DockStyle.Fill;
			m_uCtrlRecPointSelection.Name = "m_uCtrlRecPointSelection";
			m_uCtrlRecPointSelection.TabIndex = 0;
			m_uCtrlRecPointSelection.RecoveryPointSelectionChanged += new UCtrlRecPointSelection.RecoveryPointSelectionHandler(EnableNextButton);
			Controls.Add( m_uCtrlRecPointSelection);

            // In edit mode the control is switched to the scheduled system view and loaded with
            // the existing job before the page is first shown.
            if (!WizardConvert.IsCreateJob)
            {
                OnEditJob(systemInfo);
            }
        }

		#endregion Constructor / Destructor

		#region Member functions

		public override void Activate()
		{
            base.Activate();
		}

        public void OnSelectSchedule(bool isSchedule)
        {
            m_uCtrlRecPointSelection.RaiseSystemViewSelection(isSchedule);
        }

        private void OnEditJob(IP2vSystemInfo systemInfo)
        {
            OnSelectSchedule(true);
            m_uCtrlRecPointSelection.SystemInfo = systemInfo;
            m_uCtrlRecPointSelection.OnEdit();
        }

		/// <summary>
		/// Localize the display text for the page.
		/// </summary>
		public override void LocalizeText()
		{
            base.LocalizeText();

            this.HeaderDescription = StringTable.GetString("CONVERT_SYSTEM_SELECTION_HDR_TEXT");
            this.HeaderTitle = StringTable.GetString("CONVERT_SYSTEM_SELECTION_HDR");
            m_uCtrlRecPointSelection.StringUseMySystem = StringTable.GetString("RADIO_USE_LATEST_RECOVERY_POINTS_CONVERT");
            m_uCtrlRecPointSelection.StringUseAlternateSystem = StringTable.GetString("RADIO_USE_ALTERNATE_SYSTEM_INDEX_CONVERT");
		}

		public override bool Next()
		{
            base.Next();
			// The control's own check runs first, but the EFI and dedupe checks below run whenever
			// an item is selected, even if that check failed.
			bool retVal = m_uCtrlRecPointSelection.Next();

            RestorePointItem RPItems = m_uCtrlRecPointSelection.SelectedRestorePointItem;
            if (RPItems != null)
            {
                // Short-circuits: the dedupe prompt appears only after the EFI check passes, and
                // either failure keeps the job unchanged.
                if (!ValidateEFIPartitionsInSource(RPItems) || !ValidateDedupeVolumesInSource(RPItems))
                {
                    return false;
                }
            }

			if( retVal)
			{
				WizardConvert parent = (WizardConvert)wizardParent;

 				// The new selection's job replaces the parent's, so every setting chosen on other
 				// pages is copied over from the old job first.
 				IP2vSystemInfo sysInfo = m_uCtrlRecPointSelection.SystemInfo;

				IP2vSystemInfo oldSys = parent.GetCurrentJob();
                
                sysInfo.DestinationConversionType = oldSys.DestinationConversionType;
                sysInfo.RunJobDisplayText = oldSys.RunJobDisplayText;                
                sysInfo.ESXImportLocation = oldSys.ESXImportLocation;
                sysInfo.ESXUploadLocation = oldSys.ESXUploadLocation;

                IP2vSystemInfo2 oldsysinfo2 = oldSys as IP2vSystemInfo2;
                IP2vSystemInfo2 newsysinfo2 = sysInfo as IP2vSystemInfo2;

                newsysinfo2.SysPrep = oldsysinfo2.SysPrep;
                newsysinfo2.Task = oldsysinfo2.Task;
                newsysinfo2.Options = oldsysinfo2.Options;
                newsysinfo2.VolumesToConvert = oldsysinfo2.VolumesToConvert;
				newsysinfo2.OneDiskPerVolume = oldsysinfo2.OneDiskPerVolume;
                // A different display file name resets one-disk-per-volume to false; if either
                // location is null the copied value stays.
                if (newsysinfo2.Sv2iFileLocation != null && oldsysinfo2.Sv2iFileLocation != null &&
                    newsysinfo2.Sv2iFileLocation.DisplayFilename != oldsysinfo2.Sv2iFileLocation.DisplayFilename)
                {
                    newsysinfo2.OneDiskPerVolume = false;
                } // if 

                // Only when this flag is set do the old destination and disk layout carry over;
                // EnableNextButton clears it on every selection change.
                if (WizardConvert.IsSourceFileChanged)
                {
                    sysInfo.DestinationLocation = oldSys.DestinationLocation;
                    sysInfo.Disks = oldSys.Disks;
                }
                
				parent.SetCurrentJob( sysInfo);

				
				// Exactly one of the three destination-page flags becomes true for SYSTEM, DATE or
				// FILENAME; any other selection type leaves all three false.
				if (m_uCtrlRecPointSelection.CurrentType == UCtrlRecPointSelection.SelectionType.SYSTEM)
					WizPageConvertDestination.IsViewBySystem = true;
				else
					WizPageConvertDestination.IsViewBySystem = false;
				if (m_uCtrlRecPointSelection.CurrentType == UCtrlRecPointSelection.SelectionType.DATE)
					WizPageConvertDestination.IsViewByDate = true;
				else
					WizPageConvertDestination.IsViewByDate = false;
                if (m_uCtrlRecPointSelection.CurrentType == UCtrlRecPointSelection.SelectionType.FILENAME)
                    WizPageConvertDestination.IsViewByFileName = true;
                else
                    WizPageConvertDestination.IsViewByFileName = false;

                // The destination page is made visible only after a successful selection.
                parent.GetWizPage(WizardConvert.PageType.DestinationPage).ShowPage = true;
                

				return true;
			}
			return false ;
		}

        /// <summary>
        /// Resets the static EFI flag, then sets it if any image's UsageType matches the EFI system
        /// constant. The flag stays set after return for other code to read. An EFI source is
        /// refused for VHD, and for VMDK only when the chosen VMware version equals the Workstation
        /// 8 string.
        /// </summary>
        private bool ValidateEFIPartitionsInSource(RestorePointItem RPItems)
        {
            // Initialize
            WizardConvert.IsSourceContainEFI = false;
            foreach (ImageRestorePoint aIRP in RPItems.alImageRestorePoints)
            {
                // Check Availablity
                if (aIRP.Image != null)
                {
					VProObj.IImage6 suitableInterface = aIRP.Image as VProObj.IImage6;
					if (suitableInterface != null && suitableInterface.UsageType.Equals(WizPageConvertSource.EFI_SYSTEM, System.StringComparison.InvariantCultureIgnoreCase))
                    {
                        WizardConvert.IsSourceContainEFI = true;
                    }
                }
            }
            // Check source contain EFI Partitions and Supported Types
            if (WizardConvert.IsSourceContainEFI)
            {
                if ((WizardConvert.m_selectedConvertion == WizardConvert.ConvertionType.Vmdk &&
                    WizardConvert.m_VMwareSelectedVersion == StringTable.GetString("CBX_VMDK_WORKSTATION_8")) ||
                     WizardConvert.m_selectedConvertion == WizardConvert.ConvertionType.Vhd)
                {
                    AlertDialog.Show(this,
                        StringTable.GetString("P2VI_UFI_UNSUPPORTED_CONVERSION"),
                        base.WizParent.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Lists the drive letters of every deduplicated image and lets the user decide. For
        /// example, deduped C and E build "C,E,", the trailing comma is trimmed to "C,E", and
        /// answering No blocks Next.
        /// </summary>
        private bool ValidateDedupeVolumesInSource(RestorePointItem RPItems)
        {
            VProObj.IImage6 aImage = null;
            IProtector6 p6Protector = m_Connection.Protector as IProtector6;
            bool bDedupeVolFound = false;
            StringBuilder sbDOLs = new StringBuilder();

            foreach (ImageRestorePoint aIRP in RPItems.alImageRestorePoints)
            {
                aImage = aIRP.Image as VProObj.IImage6;
                if (aImage != null && aImage.IsDeduped)
                {
                    bDedupeVolFound = true;
                    VProObj.IImage6 iImage = aIRP.Image as VProObj.IImage6;
                    if (iImage != null)
                    {
                        sbDOLs.Append(iImage.OriginalDriveLetter);
                        sbDOLs.Append(",");
                    }
                }
            }

            if (bDedupeVolFound && sbDOLs.Length > 0)
            {
                sbDOLs.Remove(sbDOLs.Length -1, 1);
                if (DialogResult.No == AlertDialog.Show(StringTable.Format("WAR_DEDUPE_VOLUME_RESTORE_NOT_SUPPORTED", sbDOLs.ToString()),
                StringTable.GetString("TITLE_WARNING"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation))
                {
                    return false;
                }
            }
            return true;
        }


        private void EnableNextButton(bool enable)
		{
            // Ignored until the page sits inside a form.
            if ( ParentForm == null )
                return ;
			EnableButtonNext = enable;
            // Buttons are refreshed only when the form's direct base type has exactly this full
            // name; otherwise only the flag is set.
            if (ParentForm.GetType().BaseType.FullName.CompareTo("VPro.GaldaLia.VProWizard") == 0)
			{
                ((ClassicWizard)ParentForm).UpdatePageButtons();
			}
            // Each selection change clears the source-changed flag that Next consults before
            // copying the destination and disks.
            WizardConvert.IsSourceFileChanged = false;
		}

        public override string ToString()
        {    
            System.Text.StringBuilder selection = new System.Text.StringBuilder();
            string aTitle = StringTable.GetString("CONVERT_SOURCE_FILE_TO_BE_CONVERTED");
            selection.AppendLine(aTitle);
            if (m_uCtrlRecPointSelection.SelectedRestorePointItem != null)
            {
                // Each image file path is tab-indented so it lines up under the title with the tab
                // stops the finish page sets.
                foreach (string aString in m_uCtrlRecPointSelection.SelectedRestorePointItem.AllImageFilesWithPath)
                {
                    selection.AppendLine("\t" + aString + "\r");
                }
            }
            return selection.ToString();
        }
		#endregion Mamber functions

		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // WizPageConvertSource
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "WizPageConvertSource";
            this.Size = new System.Drawing.Size(504, 352);
            this.ResumeLayout(false);

        }
		#endregion
		#endregion
	}
	#endregion Class WizPageConvertSource
}
