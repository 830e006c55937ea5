/*
 * Serves as the last page of the conversion wizard. On activation it gathers the text of every
 * shown wizard page into a read-only summary box and decides whether the run-now checkbox appears.
 * On Finish it submits the current job through the parent's protector automation object. Activate
 * and CallConvertSystem both read the job from the WizardConvert parent and test the static flags
 * IsCreateJob and IsScheduleP2VJob. As a result, the checkbox is visible in exactly the cases
 * where CallConvertSystem's version-8.5 branch consults it. Finish reaches CallConvertSystem only
 * for the VHD and VMDK conversion types; any other type gets a notice instead.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

using UI.Wizards;
using UI.Themes;
using UI.Forms;

using VPro;
using VProAuto;
using VPro.GaldaLia.Resources;
using VPro.GaldaLia.Properties;
using VProObj ;

namespace VPro.GaldaLia
{
	#region Class WizPageConvertFinish
	/// <summary>
	/// Summary description for WizPageConvertFinish.
	/// </summary>
	public class WizPageConvertFinish : ClassicWizardPage
	{
		#region Windows Controls
		private System.Windows.Forms.Label m_lblFinish ;
		private System.Windows.Forms.TextBox m_tbSummary ;
		/// <summary>
		/// CallConvertSystem reads this after adding a job to decide whether to run it at once.
		/// Activate unchecks and hides it wherever that choice does not apply.
		/// </summary>
		protected System.Windows.Forms.CheckBox m_cbRunConvertNow ;
		#endregion

        protected System.Windows.Forms.PictureBox pictureBoxRunNow;
        private System.ComponentModel.IContainer components;
		#region Constructor / Destructor
        public WizPageConvertFinish()
		{
			this.InitializeComponent();

			// Set after InitializeComponent so this themed bold header font replaces the one the
			// designer assigned.
			m_lblFinish.Font = UI.Themes.Enterprise.GetEnterpriseFont( VProConsts.FONT_SIZE_WIZARD_HEADER, FontStyle.Bold);
		}
		#endregion
		#region Member functions

		public override void LocalizeText()
		{
			m_lblFinish.Text = StringTable.GetString("LABEL_CONVERT_FINISH");
			// Placeholder only; Activate replaces it with the real summary each time the page is
			// shown.
			m_tbSummary.Text =  "*Summary goes here.";
			this.m_cbRunConvertNow.Text = StringTable.GetString("CB_CONVERT_FINISH_RUNJOBNOW");
			this.HeaderDescription = StringTable.GetString("LABEL_CONVERT_FINISH_TITLE");
		}

		public override string ToString()
		{
			// An empty result makes the summary loop in Activate skip this page, so the finish
			// page never lists itself.
			return string.Empty;
		}

		/// <summary>
		/// When the page is activated, builds the summary of all shown pages.
		/// </summary>
		public override void Activate()
		{
			try
			{
				// Sends the edit-control tab-stop message with a single-entry array, which sets
				// evenly spaced tab stops 8 units apart. The tab-indented lines that other pages
				// return then line up.
				int WM_SETTABS = 0xCB;
				int[] iArray = new int[1];
				iArray[0] = 8;
				VProUtils.SendMessage( this.m_tbSummary.Handle, WM_SETTABS, 1, iArray);

				WizardConvert parent = (WizardConvert)this.wizardParent;
				IP2vSystemInfo sysInfo = parent.GetCurrentJob();

				System.Text.StringBuilder sbSummary = new System.Text.StringBuilder();
				// Hidden pages and pages returning empty text add nothing; each remaining page
				// contributes its text followed by a line break, in wizard page order.
				foreach (RandomAccessOrWizardBasePage aPage in parent.WizardPages)
				{
					string aString = aPage.ShowPage ? aPage.ToString() : string.Empty;
					if( aString.Length >  0)
					{
						sbSummary.AppendLine( aString);
					}
				}
				m_tbSummary.Text = sbSummary.ToString();

                // Shown for scheduled jobs or when editing an existing job. For example, a new
                // unscheduled job (IsCreateJob true, IsScheduleP2VJob false) hides it and falls to
                // the else branch below, which unchecks it.
                pictureBoxRunNow.Visible = m_cbRunConvertNow.Visible = WizardConvert.IsScheduleP2VJob || (!WizardConvert.IsCreateJob) ? true : false;
                m_cbRunConvertNow.Enabled = m_cbRunConvertNow.Visible;

                if (m_cbRunConvertNow.Visible)
                {
                    VProScheduler.Task task = (sysInfo as IP2vSystemInfo2).Task as VProScheduler.Task;
                    // A task that repeats only ONCE gets no run-now option, so CallConvertSystem
                    // adds such a job without opening the run dialog.
                    if ((task != null) && (task.RepeatInterval == VProScheduler.eINTERVAL.ONCE))
                    {
                        m_cbRunConvertNow.Checked = false;
                        m_cbRunConvertNow.Visible = false;
                        pictureBoxRunNow.Visible = false;
                        
                    }
                    if (m_cbRunConvertNow.Visible)
                    {
                        m_cbRunConvertNow.Focus();
                    }
                    
                }
                else
                {
                    m_cbRunConvertNow.Checked = false;
                } // else 

			}
			catch( Exception ex)
			{
				// Failures here, including a job that does not support IP2vSystemInfo2, are only
				// traced; the page keeps whatever summary and checkbox state it reached.
				Trace.WriteLine(ex);
			}
		}


        /// <summary>
        /// Returns false only when a step threw, after showing the exception message; the wait
        /// cursor is put back in finally on every path.
        /// </summary>
        private bool CallConvertSystem()
        {
			bool retVal = true;
			Cursor origCursor = this.Cursor;
            WizardConvert parent = (WizardConvert)this.wizardParent;
            VProObj.IP2vSystemInfo sysInfo = parent.GetCurrentJob() as VProObj.IP2vSystemInfo;
			try
			{
				this.Cursor = Cursors.WaitCursor ;

                // Only the 8.5 agent path can register a job without running it; the older path
                // below always opens the run dialog through IProtectorAuto4.
                if (WizardConvert.IsAgentVersion85)
                {                    
                    VProAuto.IProtectorAuto6 autoRsm = parent.Protector as VProAuto.IProtectorAuto6 ;
                    
                    (sysInfo as IP2vSystemInfo2).Options = (sysInfo as IP2vSystemInfo2).Options;
                    // A new unscheduled job is run directly instead of being added, matching the
                    // case where Activate hid the checkbox.
                    if (WizardConvert.IsCreateJob && !WizardConvert.IsScheduleP2VJob)
                    {
                        UIMainUtils.RunConvertImageJobDlg(this.Handle, autoRsm, sysInfo, false, false);
                    }
                    else
                    {
                        autoRsm.AddConversionJob(sysInfo);
                        // The job is registered and its locations synced before the optional
                        // immediate run, so the run dialog works on a job that already exists.
                        VProUtils.SyncLocations(parent.Connection, sysInfo);
                        if (m_cbRunConvertNow.Checked)
                        {
                            UIMainUtils.RunConvertImageJobDlg(this.Handle, autoRsm, sysInfo, false, false);
                        }
                            
                    }
                }
                else
                {
                    VProAuto.IProtectorAuto4 autoRsm = parent.Protector as VProAuto.IProtectorAuto4 ;
                    UIMainUtils.RunConvertImageJobDlg(this.Handle, autoRsm, sysInfo, false, false);
                } 

			}
			catch( Exception ex)
			{
				Trace.WriteLine(ex);
				AlertDialog.Show ( ex.Message, ex.GetType().ToString(), MessageBoxButtons.OK, 
					MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				retVal = false;
			}
			finally
			{
				this.Cursor = origCursor;
			}
            return retVal;
        }

        public override bool Finish()
        {
            System.Windows.Forms.Cursor origCursor = this.Cursor;
            WizardConvert parent = (WizardConvert)this.wizardParent;
            // Only VHD and VMDK conversions are submitted; every other type shows a notice and
            // still returns true.
            if ((WizardConvert.m_selectedConvertion == WizardConvert.ConvertionType.Vhd) || (WizardConvert.m_selectedConvertion == WizardConvert.ConvertionType.Vmdk))
            {
                return CallConvertSystem();
            }
            else
            {
                AlertDialog.Show("Convert Recovery Point Wizard: Under Cosntruction", "Not Implemented", MessageBoxButtons.OK,
                MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return true;
            }
        }
		#endregion Member functions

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

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.m_lblFinish = new System.Windows.Forms.Label();
            this.m_tbSummary = new System.Windows.Forms.TextBox();
            this.m_cbRunConvertNow = new System.Windows.Forms.CheckBox();
            this.pictureBoxRunNow = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRunNow)).BeginInit();
            this.SuspendLayout();
            // 
            // m_lblFinish
            // 
            this.m_lblFinish.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblFinish.Location = new System.Drawing.Point(20, 20);
            this.m_lblFinish.Name = "m_lblFinish";
            this.m_lblFinish.Size = new System.Drawing.Size(405, 51);
            this.m_lblFinish.TabIndex = 0;
            this.m_lblFinish.Text = "*Completing the Convert Recovery Point Wizard";
            // 
            // m_tbSummary
            // 
            this.m_tbSummary.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbSummary.BackColor = System.Drawing.SystemColors.Window;
            this.m_tbSummary.Location = new System.Drawing.Point(23, 74);
            this.m_tbSummary.Multiline = true;
            this.m_tbSummary.Name = "m_tbSummary";
            this.m_tbSummary.ReadOnly = true;
            this.m_tbSummary.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.m_tbSummary.Size = new System.Drawing.Size(402, 264);
            this.m_tbSummary.TabIndex = 1;
            this.m_tbSummary.Text = "*Summary goes here.";
            this.m_tbSummary.WordWrap = false;
            // 
            // m_cbRunConvertNow
            // 
            this.m_cbRunConvertNow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_cbRunConvertNow.AutoSize = true;
            this.m_cbRunConvertNow.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_cbRunConvertNow.Location = new System.Drawing.Point(45, 344);
            this.m_cbRunConvertNow.Name = "m_cbRunConvertNow";
            this.m_cbRunConvertNow.Size = new System.Drawing.Size(171, 18);
            this.m_cbRunConvertNow.TabIndex = 2;
            this.m_cbRunConvertNow.Text = "*Run the first conversion now";
            this.m_cbRunConvertNow.UseVisualStyleBackColor = false;
            // 
            // pictureBoxRunNow
            // 
            this.pictureBoxRunNow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.pictureBoxRunNow.Image = (Bitmap)Properties.Resources.apply_deploy16;
			this.pictureBoxRunNow.InitialImage = (Bitmap)Properties.Resources.apply_deploy16;
            this.pictureBoxRunNow.Location = new System.Drawing.Point(23, 344);
            this.pictureBoxRunNow.Name = "pictureBoxRunNow";
            this.pictureBoxRunNow.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxRunNow.TabIndex = 4;
            this.pictureBoxRunNow.TabStop = false;
            // 
            // WizPageConvertFinish
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.pictureBoxRunNow);
            this.Controls.Add(this.m_cbRunConvertNow);
            this.Controls.Add(this.m_tbSummary);
            this.Controls.Add(this.m_lblFinish);
            this.HeaderDescription = "*Completing the Convert Recovery Point Wizard";
            this.Name = "WizPageConvertFinish";
            this.ShowButtonFinish = true;
            this.ShowButtonNext = false;
            this.ShowHeader = false;
            this.Size = new System.Drawing.Size(450, 377);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRunNow)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
		#endregion
	}
	#endregion Class WizPageConvertFinish
}
