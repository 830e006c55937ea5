/*
 * Shows a progress dialog while LOR is uninstalled through SreApiWrapper. The constructor keeps
 * the support-files path and loads the localized text. On Load, the dialog hooks the wrapper's
 * RemoveLorDone event to OnRemoveLorDone, which closes the form, and then starts UninstallLor.
 * FormClosed unhooks the same delegate.
 */
namespace VPro.GaldaLia
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Text;
    using Microsoft.Win32;
    using UI.Forms;

    public class DlgCustomSrdRemoveLor : BaseDialog
    {
        private SreApiWrapper m_UiInterface;
        /// <summary>
        /// Holds the exact delegate subscribed in the Load handler, so FormClosed can remove that
        /// same instance from RemoveLorDone.
        /// </summary>
        private SreApiWrapper.RemoveLorDoneDelegate m_RemoveLorFunction;
        private Label m_lblRemovingLOR;
        private IContainer components;
        private string m_SupportFilesPath;

        public override void LocalizeText()
        {

        }

        private void LoadStrings()
        {
            this.Text = Resources.StringTable.GetString("TITLE_REMOVING_LOR");
            m_lblRemovingLOR.Text = Resources.StringTable.GetString("UIM_LABEL_REMOVING_LOR");
        }

        public DlgCustomSrdRemoveLor(string pathToSupportFiles)
        {
            // InitializeComponent must run first, because LoadStrings writes to m_lblRemovingLOR,
            // which stays null until the designer code creates it.
            this.InitializeComponent();
            LoadStrings();
            m_SupportFilesPath = pathToSupportFiles;
        }

        private void OnRemoveLorDone()
        {
            // ControlBox is false, so the title bar offers no close box; the dialog is meant to
            // close when the wrapper reports that removal is done.
            this.Close();
        }

        private void DlgCustomSrdRemoveLor_Load(object sender, EventArgs e)
        {
            // Move dialog to front
            this.BringToFront();

            // Create the UI interface
            m_UiInterface = new SreApiWrapper();
            // The support-files path is passed for both arguments.
            m_UiInterface.Initialize(m_SupportFilesPath, m_SupportFilesPath);

            // Register event handlers
            m_RemoveLorFunction = new SreApiWrapper.RemoveLorDoneDelegate(OnRemoveLorDone);
            // The handler is attached before UninstallLor is called, so a completion raised during
            // or right after that call still reaches OnRemoveLorDone.
            m_UiInterface.RemoveLorDone += m_RemoveLorFunction;

            m_UiInterface.UninstallLor();
        }

        private void DlgCustomSrdRemoveLor_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Any exception from unhooking is reported in an alert instead of escaping the
                // close.
                m_UiInterface.RemoveLorDone -= m_RemoveLorFunction;
            }
            catch (Exception ex)
            {
                AlertDialog.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.m_lblRemovingLOR = new System.Windows.Forms.Label();
            this.ContentArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 49);
            this.BaseButtonBar.Size = new System.Drawing.Size(423, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_lblRemovingLOR);
            this.ContentArea.Size = new System.Drawing.Size(423, 49);
            // 
            // m_lblRemovingLOR
            // 
            this.m_lblRemovingLOR.AutoSize = true;
            this.m_lblRemovingLOR.Location = new System.Drawing.Point(12, 18);
            this.m_lblRemovingLOR.Name = "m_lblRemovingLOR";
            this.m_lblRemovingLOR.Size = new System.Drawing.Size(156, 13);
            this.m_lblRemovingLOR.TabIndex = 0;
            this.m_lblRemovingLOR.Text = "*Removing LightsOut Restore...";
            // 
            // DlgCustomSrdRemoveLor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(423, 89);
            this.ControlBox = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgCustomSrdRemoveLor";
            this.Text = "*DlgCustomSrdRemoveLor";
            this.Load += new System.EventHandler(this.DlgCustomSrdRemoveLor_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DlgCustomSrdRemoveLor_FormClosed);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
