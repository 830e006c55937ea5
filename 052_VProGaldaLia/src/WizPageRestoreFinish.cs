/*
 * Final page of the restore wizard. Activate builds a read-only summary of the job's source,
 * recovery point time, destinations and option flags, and Finish confirms any overwrite and starts
 * the job. Activate must run before Finish, because it sets promptToOverwrite from whether the
 * destinations are allocated. The recovery point time comes from a static value set through
 * ManagerRecoveryPointDateTime when one has been set. Otherwise it comes from the wizard's image
 * or from the backing file's last write time.
 */
using System;
using System.Windows.Forms;
using UI.Forms;
using UI.Wizards;
using System.IO;
using System.Drawing;

namespace VPro.GaldaLia
{
	public class WizPageRestoreFinish : ClassicWizardPage
	{
		private VProObj.RestoreJob restoreJob;
		private VProConnection m_Connection;
		/// <summary>
		/// Set by Activate when any destination is allocated; Finish asks for overwrite
		/// confirmation only in that case.
		/// </summary>
		private bool promptToOverwrite;
		private bool isConsumerVer;
		/// <summary>
		/// Static, so one value is shared by every instance; DateTime.MinValue means unset, and
		/// Activate then works out the time itself.
		/// </summary>
		static DateTime recoveryPointDateTime;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.TextBox tbSummary;

		public WizPageRestoreFinish(VProConnection conn, VProObj.RestoreJob restJob, bool isConsumerVersion)
		{
			InitializeComponent();

			lblTitle.Font = UI.Themes.Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_WIZARD_HEADER, FontStyle.Bold);

			restoreJob = restJob;
			m_Connection = conn;
			isConsumerVer = isConsumerVersion;
			// This page offers only Finish, not Next.
			ShowButtonNext = false;
			ShowButtonFinish = true;
		}

		#region - ClassicWizardPage Interface -
		#region localized text

		public override void LocalizeText ()
		{
			lblTitle.Text = Resources.StringTable.GetString("LABEL_RESTORE_FINISH_TITLE");
		}

		#endregion

		public override void Activate()
		{
            WizardRestoreVolume parent = WizParent as WizardRestoreVolume;


			//disable some of the text box functionality
			int[] ieWarningFlags = {8};
			VProUtils.SendMessage(tbSummary.Handle, 203, 1, ieWarningFlags);

			//show summary text
			string srcBlurb = "";
			// Any failure in this block is swallowed, and the date line is left out of the
			// summary.
			try
			{
                DateTime fileTime = new DateTime();
			    if (recoveryPointDateTime == DateTime.MinValue)
			    {
                    VProObj.IImageLocation imageLocation = null;
                    if (restoreJob.Source != null)
                    {
                        imageLocation = restoreJob.Source;
                    }
                    else
                    {
                        imageLocation = m_Connection.Protector.DefaultImageLocation as VProObj.IImageLocation;
                    }

                    VProObj.Image image = null;
                    if (parent != null)
                    {
                        image = parent.Image;
                    }

			        // Order of preference: the wizard image's timestamp in local time, then the
			        // write time of the job's file for an external location, then the write time
			        // of the source's display filename.
			        if (image != null)
			        {
                        fileTime = ((VProObj.IImage) image).Timestamp.ToLocalTime();
			        }
			        else if (imageLocation != null && (imageLocation is VProObj.IExternalLocation))
			        {
                        fileTime = File.GetLastWriteTime(restoreJob.Filename);
			        }
			        else
			        {
			            fileTime = File.GetLastWriteTime(restoreJob.Source.DisplayFilename);
			        }
			    }
			    else
			    {
			        fileTime = recoveryPointDateTime;
			    }
                DateTimeString dateTime = new DateTimeString(fileTime);
				srcBlurb += "\r\n\t" + dateTime.DateString;
			}
			catch{}

			srcBlurb += "\r\n\t\t" + VProUtils.GetLocationDisplayFilename(restoreJob.Source);

			string destinationTypeText = restoreJob.MakeLogical
											 ? Resources.StringTable.GetString("DESTINATION_TYPE_LOGICAL")
											 : Resources.StringTable.GetString("DESTINATION_TYPE_PRIMARY");
			string newMountPoint = restoreJob.NewMountPoint;

			// Option flags are shown as X when checked and as two spaces when unchecked.
			string setActive = restoreJob.SetActive ? "X" : "  ";
			string fillDest = restoreJob.FillDestination ? "X" : "  ";
			string verify = restoreJob.PreVerifyImage ? "X" : "  ";
			string fsck = restoreJob.CheckForSystemErrors ? "X" : "  ";


			string targetVolumesBlurb = string.Empty;
			string fillSizeBlurb = string.Empty;
            string restoreSigBlurb = string.Empty;
			string ignoreCorruptionBlurb = " ";
			string verifyAbortText = " ";

            try
            {
                
                    // The cast fails for jobs without this interface; the blurb then stays empty.
                    restoreSigBlurb = ((VProObj.IRestoreJob2)restoreJob).RestoreOriginalSig ? "X" : "  ";
                    
            }
            catch (System.Exception)
            {
                restoreSigBlurb = string.Empty;
            }

			//show destinations
			try
			{
				// Reset on every activation so that a revisit reflects the current destinations.
				promptToOverwrite = false;

				foreach (string id in (object[]) restoreJob.Destinations)
				{
					VProObj.Destination destination = (VProObj.Destination) m_Connection.Protector.get_Destination(id);

                    targetVolumesBlurb += "\r\n\t";
					targetVolumesBlurb += VProUtils.GetVolumeDisplayText(m_Connection, destination.MountPoint);

                    if (destination.Allocated)
					{
						promptToOverwrite = true;
					}
				}
			}
			catch(Exception e)
			{
				Result r = new Result("ERR_DESTINATION_UNAVAILABLE");
				VProUtils.ShowErrorMessage(Handle, ParentForm.Text, r, e.Message, VProUtils.MessageFlags.Error);

			}


			//fill volume size
			if (restoreJob.FillDestination)
			{
				// Dividing the byte count by 1024 twice gives megabytes; for example, 2147483648
				// bytes becomes 2048.
				ulong megabyte = 1024;
				try
				{
					ulong size = ((VProObj.IRestoreJob3)(restoreJob)).FillVolumeSize;
					size /= megabyte;
					size /= megabyte;

					fillSizeBlurb = Resources.StringTable.Format("SIZE_MB", size);
				}
				catch(System.Exception)
				{
				}
			}

            try
            {
                VProObj.IRestoreJob5 restoreJump = (VProObj.IRestoreJob5) restoreJob;
                ignoreCorruptionBlurb = restoreJump.IgnoreCorruption ? "X" : "  ";
                // Marked only when both pre-verification and ignoring corruption are off.
                verifyAbortText = restoreJob.PreVerifyImage == false &&
                                  restoreJump.IgnoreCorruption == false
                                      ? "X"
                                      : "  ";
            }
            catch (System.Exception)
            {
            }
			
			// Null when the page's wizard is not a WizardRestoreVolume; the summary then has no
			// agent part.
			string agentPart = null;
            if (parent != null)
            {
                agentPart = parent.Description;
            }
			tbSummary.Text = RestorePointItem.RestoreSummaryText(srcBlurb, targetVolumesBlurb, agentPart, verify, fsck, fillDest, fillSizeBlurb, 
                                                                newMountPoint, setActive, restoreSigBlurb, destinationTypeText, ignoreCorruptionBlurb,
																verifyAbortText);
		}

		public override bool Finish()
		{
			// In the consumer version, Finish returns true without prompting and without running
			// the job here.
			if (!isConsumerVer)
			{
				// Answering No keeps the wizard open on this page.
				if (promptToOverwrite == true && DialogResult.No ==
					AlertDialog.Show(Resources.StringTable.GetString("WARNING_DESTINATIONS_OVERWRITE"), Resources.StringTable.GetString("LABEL_RESTORE_TITLE"), 
					                 MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
				{
					return false;
				}

				// The job is started only after the overwrite check passes or is not needed.
				ProtectorUtils.RunJobDlg(Handle, m_Connection.Protector, restoreJob, VProObj.eIMAGE_TYPE.eIMAGE_TYPE_FULL, false, false);
				return true;
			}
			else
			{
				return true; 
			}
		}

		#endregion

        /// <summary>
        /// Lets callers supply the recovery point time. Because the field is static, a value once
        /// set is used by every later activation until it is set again.
        /// </summary>
        public static DateTime ManagerRecoveryPointDateTime { set { recoveryPointDateTime = value; } get { return recoveryPointDateTime; } }


		#region - Component Designer generated code -

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion //Dispose

		private void InitializeComponent()
		{
			this.lblTitle = new System.Windows.Forms.Label();
			this.tbSummary = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblTitle.Location = new System.Drawing.Point(8, 4);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(442, 56);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "*Completing the Copy Drive Wizard";
			// 
			// tbSummary
			// 
            tbSummary.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
			| AnchorStyles.Left)
			| AnchorStyles.Right)));
            tbSummary.BackColor = SystemColors.Window;
            tbSummary.Location = new System.Drawing.Point(8, 65);
            tbSummary.Multiline = true;
            tbSummary.Name = "tbSummary";
            tbSummary.ReadOnly = true;
            tbSummary.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            tbSummary.Size = new System.Drawing.Size(429, 299);
            tbSummary.TabIndex = 1;
            tbSummary.WordWrap = false;
			// 
			// WizPageRestoreFinish
			// 
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(tbSummary);
            Controls.Add(lblTitle);
            Name = "WizPageRestoreFinish";
            ShowButtonFinish = true;
            ShowButtonNext = false;
            ShowHeader = false;
            Size = new System.Drawing.Size(450, 377);
            ResumeLayout(false);
            PerformLayout();

		}

		#endregion
	}
}
