/*
 * Final page of the image job wizard. On activation it fills a read-only summary box from the
 * connection and the job. On Finish it registers the job as run-once with the protector and syncs
 * its locations, then asks before overwriting an image file that already exists for any volume,
 * and finally runs the job through a dialog. The connection and job come from the constructor and
 * are shared by Activate and Finish. The protector is taken from the connection only when the
 * connection is non-null. Finish returns true on every path, including errors and a declined
 * overwrite.
 */
namespace VPro.GaldaLia
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using VProAuto;
	using VProObj;
	using UI.Controls;
	using UI.Forms;
	using UI.Themes;
    using UI.Wizards;

	public class WizPageCreateFinish : UI.Wizards.ClassicWizardPage
	{
		private ImageJob imgJob;
        private VProConnection m_Connection;
        private IProtectorAuto protector;

		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblTitle;
		private TextBox tbSummary;

		public WizPageCreateFinish(VProConnection conn, ImageJob imgJob)
		{
			InitializeComponent();

            this.imgJob = imgJob;
            m_Connection = conn;
            if (m_Connection != null)
                this.protector = m_Connection.Protector;
            this.ShowButtonNext = false;
			this.ShowButtonFinish = true;

			// setup look
			this.lblTitle.Font = UI.Themes.Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_WIZARD_HEADER, FontStyle.Bold);
		}

		public override void LocalizeText()
		{
			this.lblTitle.Text = Resources.StringTable.GetString("LABEL_CREATEIMAGE_FINISH_TITLE");
		}

		public override void Activate()
		{
			// Sets one tab stop of 8 on the summary edit control before its text is written, so
			// tab-separated parts of the summary line up.
			VProUtils.SendMessage(tbSummary.Handle, VProUtils.EM_SETTABSTOPS, 1, new int[]{ 8 });
			tbSummary.Text = ProtectorUtils.GetCreateFinishInfo(m_Connection, imgJob, false);
        }
		
		public override bool Finish()
		{
			try
			{
                // RunOnce is set before AddImageJob, so the job is registered as a one-shot job.
                imgJob.RunOnce = true;
                protector.AddImageJob(imgJob);
                
                // Runs after the job is added and before the loop below reads each volume's
                // location.
                VProUtils.SyncLocations(m_Connection, imgJob);

                // Check all the files against the backup locations.
                foreach (string volume in (System.Array)imgJob.Volumes)
                {
                    string displayName = imgJob.get_DisplayFilename(volume);
                    IImageLocation location = imgJob.get_Location(volume);

                    // The location is passed by ref, so the call may replace the location object
                    // checked for this volume.
                    if (ProtectorUtils.IsFileExists(m_Connection, ref location))
                    {
                        if (DialogResult.Yes != AlertDialog.Show(this,
                            Resources.StringTable.Format("ERR_FILE_ALREADY_EXISTS_OVERWRITE", displayName),
                            this.ParentForm.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                        {
                            // Declining the overwrite returns without running the job, but
                            // AddImageJob has already run above, so the job stays added.
                            return true;
                        }
                    }
                }

				// Run the job
                ProtectorUtils.RunJobDlg(this.Handle, this.protector, imgJob, imgJob.Type, false, false);
			}
			catch (Exception ex)
			{
				Result result = new Result("ERR_ADDING_IMAGEJOB", new object[0]);
                // A failure in any step (add, sync, prompt or run) is shown with the exception
                // message, and Finish still returns true afterwards.
                VProUtils.ShowErrorMessage(Handle, ParentForm.Text, result, ex.Message, VProUtils.MessageFlags.Error);
			}

			return true;   
		}

		#region Component Designer generated code
		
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

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblTitle = new System.Windows.Forms.Label();
			this.tbSummary = new System.Windows.Forms.TextBox();
			this.SuspendLayout();

			// 
			// lblTitle
			// 
			this.lblTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblTitle.Location = new System.Drawing.Point( 8, 4 );
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(442, 56);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "*Completing the Drive Backup Wizard";
			// 
			// tbSummary
			// 
			this.tbSummary.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.tbSummary.BackColor = System.Drawing.SystemColors.Window;
			this.tbSummary.Location = new System.Drawing.Point(8, 65);
			this.tbSummary.Multiline = true;
			this.tbSummary.Name = "tbSummary";
			this.tbSummary.ReadOnly = true;
			this.tbSummary.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.tbSummary.Size = new System.Drawing.Size(429, 292);
			this.tbSummary.TabIndex = 1;
			this.tbSummary.WordWrap = false;
			// 
			// WizPageCreateFinish
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.tbSummary);
			this.Controls.Add(this.lblTitle);
			this.Name = "WizPageCreateFinish";
			this.ShowButtonFinish = true;
			this.ShowButtonNext = false;
			this.ShowHeader = false;
			this.Size = new System.Drawing.Size(450, 377);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
