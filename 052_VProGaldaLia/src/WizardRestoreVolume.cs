/*
 * Restore wizard that builds its pages in order (welcome, location, destination, options, finish),
 * each given the same connection and RestoreJob. A non-empty firmwareType selects the destination
 * page constructor that takes it. If building the pages throws, an ERR_CANT_DISPLAY_WIZARD error
 * with the exception text is shown and the page array is not assigned here. On load,
 * CheckControlAccess can close the wizard first. Image and Description hold values for callers,
 * and Description prefers the image's own text.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using VPro.GaldaLia.Resources;
using VProObj;
using UI;
using UI.Forms;
using UI.Themes;
using Microsoft.Win32;

namespace VPro.GaldaLia
{
    public class WizardRestoreVolume : VProWizard
    {
        #region ::: INSTANCE VARIABLES :::

        VProObj.RestoreJob restoreJob;
        bool isConsumerVersion;
        private System.ComponentModel.IContainer components;
        public delegate void RestoreImageDelegate(object RestoreJob);
        #endregion

        /// <summary>
        /// Forwards string.Empty as firmwareType, which selects the default destination page
        /// constructor.
        /// </summary>
        public WizardRestoreVolume(VProConnection vProConn, VProObj.RestoreJob restJob, bool isConsumerVer) : this(vProConn, restJob, isConsumerVer, string.Empty)
        { }

        public WizardRestoreVolume(VProConnection vProConn, VProObj.RestoreJob restJob, bool isConsumerVer, string firmwareType) : base(
			vProConn)
		{
			InitializeComponent();
			VProUtils.SetWizardSidebarIcon(this);

			// Store the restore image params
			restoreJob			= restJob;
            isConsumerVersion	= isConsumerVer;

			try
			{
				ArrayList wizPages = new ArrayList();

				wizPages.Add(new WizPageRestoreWelcome());
				wizPages.Add(new WizPageRestoreLocation(vProConn, restoreJob));
                if (string.IsNullOrEmpty(firmwareType))
                {
                    wizPages.Add(new WizPageRestoreDestination(vProConn, restoreJob));
                }
                else
                {
                    wizPages.Add(new WizPageRestoreDestination(vProConn, restoreJob, firmwareType));
                }

                wizPages.Add(new WizPageRestoreOptions(vProConn, restoreJob));
				wizPages.Add(new WizPageRestoreFinish(vProConn, restoreJob, isConsumerVersion));

				// Create the wizard pages
				WizardPages = (UI.Forms.RandomAccessOrWizardBasePage[])wizPages.ToArray(typeof(UI.Forms.RandomAccessOrWizardBasePage));
			}
			catch (Exception e)
			{
				Result result = new Result("ERR_CANT_DISPLAY_WIZARD");
				VProUtils.ShowErrorMessage(Handle, Text, result, e.Message, VProUtils.MessageFlags.Error);
			}
		}

		public override void LocalizeText()
		{
			base.LocalizeText();

			Text = StringTable.GetString("LABEL_RESTORE_TITLE");
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);

			// When CheckControlAccess returns false, the wizard closes and returns before anything
			// else runs in OnLoad.
			if (!UIMainUtils.CheckControlAccess(m_Connection, this, true)) 
			{
				Close();
				return;
			}

        }

        #region ::: PUBLIC PROPERTIES :::

        public string Description
        {
            // When Image is set, its Description wins and any stored m_sDescription is ignored;
            // the setter changes only the stored value.
            get
            {
                if (Image != null)
                    return Image.Description;
                else
                    return m_sDescription;
            }

            set
            {
                m_sDescription = value;
            }
        }

		public VProObj.Image Image
		{
			get
			{
				return m_Image;
			}

			set
			{
				m_Image = value;
			}
		}

		/// <summary>
		/// A fixed help topic is returned for this wizard.
		/// </summary>
		public override String ContextHelpTopicID
		{
			get
			{
				return "custom_drive_recovery.htm";
			}
		}

        #endregion

        #region INSTANCE VARIABLES

        private VProObj.Image                   m_Image;
        private string                          m_sDescription;

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // WizardRestoreVolume
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(632, 480);
            this.MinimumSize = new System.Drawing.Size(500, 475);
            this.Name = "WizardRestoreVolume";
            this.Text = "*Recover My Computer";
            this.ResumeLayout(false);
        }

    }
}
