/*
 * Builds a one-time backup wizard around a single image job passed in by the caller. The
 * constructor first copies connection-level naming settings onto that job. It then creates the
 * ordered page list, and every page receives the same job object and connection. OnLoad closes the
 * wizard if the access check fails. Through IImgJobContainer, GetCurrentJob hands the shared job
 * to whoever asks for it.
 */
using System;
using VPro.GaldaLia.Resources;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;

using UI.Controls;
using UI.Forms;
using UI.Wizards;

using VPro.GaldaLia.WizardCreate;
using System.DirectoryServices;
using System.Reflection;

using System.Drawing.Design;

namespace VPro.GaldaLia
{
    public class WizardCreateImage : VProWizard, IImgJobContainer
    {
      #region Variable Declaration

        private System.ComponentModel.IContainer components = null;

       public delegate void DoImageJobDelegate(string ImageJobID, VProObj.eIMAGE_TYPE ImageType);

        /// <summary>
        /// This is set once in the constructor and returned unchanged by GetCurrentJob.
        /// </summary>
        private VProObj.ImageJob imgJob;

        #endregion
		#region Constructor
		public WizardCreateImage(VProConnection vProConn, VProObj.ImageJob imgJob, bool browseHidden) : base(vProConn)
		{
			#region Initialize Views

			InitializeComponent();

            VProUtils.SetWizardSidebarIcon(this);

			#endregion

			#region Initialization

			// The job is stored before the try block, so GetCurrentJob still returns it even if
			// building the pages fails.
			this.imgJob = imgJob;

			#endregion

			try
			{
                VProAuto.IProtectorAuto2 auto;

                // These settings exist only on newer automation interfaces. If a cast fails, the
                // rest is skipped and the job keeps its current values.
                try
                {
                    auto = (VProAuto.IProtectorAuto2)m_Connection.Protector;
                    ((VProObj.IImageJob5)imgJob).PrependMachineName = auto.PrependUniqueFileName;
                    VProObj.IImageJob5 imageJob = (VProObj.IImageJob5)imgJob as VProObj.IImageJob5;
                    // If the protector lacks IProtectorAuto5, "as" yields null and the next line
                    // throws NullReferenceException. The empty catch absorbs that exception, but
                    // PrependMachineName has already been set by then.
                    VProAuto.IProtectorAuto5 protector = m_Connection.Protector as VProAuto.IProtectorAuto5;
                    imageJob.CreateMachineSpecificFolder = protector.CreateMachineSpecificFolder;
                }
                catch { }
                
                ArrayList oPages = new ArrayList();

				oPages.Add(new WizPageCreateWelcome());

                WizPageVolume wppv = new WizPageVolume(this, vProConn, imgJob);
                oPages.Add(wppv);

                oPages.Add(new VPro.GaldaLia.WizardCreate.WizPageVolumeRelationships(this, vProConn, imgJob));
                // Of all the pages, only the location page is given browseHidden.
                oPages.Add(new WizPageLocation(this, vProConn, imgJob, browseHidden));
                
                oPages.Add(new WizPageCreateOptions(this, vProConn, imgJob));
                oPages.Add(new WizPageSecurityOptions(vProConn, imgJob));
                oPages.Add(new WizPageCreateFinish(vProConn, imgJob));
                

                // The order of oPages is the order in which the wizard shows its pages.
                this.WizardPages = (ClassicWizardPage[])oPages.ToArray ( typeof (ClassicWizardPage));

				// The volume page receives the full page array after it is built, because that
				// array does not exist when the page is constructed.
				wppv.WizardPages = this.WizardPages;

			}
			catch(Exception exp)
			{
				// A failure while building the pages is shown in an error message box instead of
				// being thrown out of the constructor. If it happens before WizardPages is
				// assigned, the wizard is left without pages.
				Result result = new Result("ERR_CANT_DISPLAY_WIZARD");
				VProUtils.ShowErrorMessage(this.Handle, this.Text, result, exp.Message, VProUtils.MessageFlags.Error);
			}
		}

		#endregion

		#region Message Handlers

		public override void LocalizeText()
		{
			// The base localizes first, and then this wizard sets its own title.
			base.LocalizeText();
			this.Text					= StringTable.GetString("TITLE_WIZARD_CREATE_IMAGE");
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// The wizard closes at once if the access check fails.
			if(!UIMainUtils.CheckControlAccess(m_Connection, this, true))
			{
				this.Close();
				return;
			}
		}

        public VProObj.ImageJob	GetCurrentJob()
		{
			return imgJob;
		}

        public void SetCurrentJob(VProObj.ImageJob imgJob)
		{
		}

		#endregion		

		#region Context Help

		public override string ContextHelpTopicID
		{
			get 
			{
				// This is the context-help topic opened for this wizard.
				return "one_time_backup.htm";
			}  
		}

		#endregion

		#region Disposing

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
		
		protected override void Dispose( bool disposing )
		{
			// Disposing is true only for an explicit Dispose call, and only then is the container
			// released.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );

		}

        #endregion	

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // WizardCreateImage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(632, 480);
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(500, 436);
            this.Name = "WizardCreateImage";
            this.Text = "*One Time Backup Wizard";
            this.ResumeLayout(false);
        }
	}
}
