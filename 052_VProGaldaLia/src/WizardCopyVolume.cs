/*
 * A wizard form for copying a volume. It hosts five pages in fixed order: welcome, source,
 * destination, options and finish. The pages share one CopyJob instance, so settings chosen on one
 * page are what the next page reads and what the finish page finally runs. If building the pages
 * throws, an error is shown and the page set is left unassigned.
 */
namespace VPro.GaldaLia
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
    using UI.Forms;
    using UI.Wizards;
    using VProAuto;
    using VProObj;
    using VPro.Resources;
	
	#region 
    public class WizardCopyVolume : VProWizard
    {
        public delegate void DoCopyJobDelegate(object CopyJob);
        private CopyJob copyJob;
        private IContainer components;

        public WizardCopyVolume(VProConnection vProConn, CopyJob cpyJob)
            : base(vProConn)
        {
            this.InitializeComponent();
            VProUtils.SetWizardSidebarIcon(this);
            this.copyJob = cpyJob;
            try
            {
                // The order added here is the order the pages appear in the wizard.
                ArrayList list = new ArrayList();
                list.Add(new WizPageCopyWelcome());
                list.Add(new WizPageCopySource(vProConn, this.copyJob));
                list.Add(new WizPageCopyDestination(vProConn, this.copyJob));
                list.Add(new WizPageCopyOptions(vProConn, this.copyJob));
                list.Add(new WizPageCopyFinish(vProConn, this.copyJob));
                // The untyped list is converted to the typed page array the base wizard expects.
                base.WizardPages = (ClassicWizardPage[])list.ToArray(typeof(ClassicWizardPage));
            }
            catch (Exception ex)
            {
                Result error = new Result("ERR_CANT_DISPLAY_WIZARD");
                VProUtils.ShowErrorMessage(this.Handle, base.Text, error, ex.Message, VProUtils.MessageFlags.Error);
            }
        }

        /// <summary>
        /// Topic the wizard's context help opens for this wizard.
        /// </summary>
        public override string ContextHelpTopicID
        {
            get
            {
                return "copy_hard_drive.htm";
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        [System.Runtime.InteropServices.DllImport("Shell32", CharSet=System.Runtime.InteropServices.CharSet.Auto)]
        internal static extern int ExtractIconEx([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)] string lpszFile, int nIconIndex, IntPtr[] phIconLarge, IntPtr[] phIconSmall, int nIcons);
        
        private void InitializeComponent()
        {
            ((System.Windows.Forms.Control)(this)).SuspendLayout();
            // 
            // WizardCopyVolume
            // 
            ((System.Windows.Forms.ContainerControl)(this)).AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            ((System.Windows.Forms.Control)(this)).BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            ((System.Windows.Forms.Form)(this)).ClientSize = new System.Drawing.Size(632, 480);
            ((System.Windows.Forms.Form)(this)).KeyPreview = true;
            ((System.Windows.Forms.Control)(this)).MinimumSize = new System.Drawing.Size(500, 450);
            ((System.Windows.Forms.Control)(this)).Name = "WizardCopyVolume";
            ((System.Windows.Forms.Control)(this)).Text = "LABEL_COPYVOLUME_TITLE";
            ((System.Windows.Forms.Control)(this)).ResumeLayout(false);
        }
    }

	#endregion
}
