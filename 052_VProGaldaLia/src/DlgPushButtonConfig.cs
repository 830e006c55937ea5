/*
 * Shows a dialog listing the backup jobs that carry a push-button backup monitor, and lets the
 * user keep, remove or skip that setup. On load it takes a named mutex, waiting up to one second,
 * and fills the list view from the connection's jobs. Yes checks the install state through the
 * protector and associates the device. No strips every push-button monitor from the jobs and saves
 * them, and Skip just closes. Each path that closes the form sets DialogResult first and releases
 * the mutex through CloseMutex afterwards.
 */
using System;
using System.Collections.Generic;
using UI.Controls;
using UI.Forms;
using System.Windows.Forms;
using System.Threading;

using VProAuto;
using VProObj;

using UI.Common;
using System.Collections;

using EventMonitors;

namespace VPro.GaldaLia
{
    public class DlgPushButtonConfig : BaseDialog
    {
        /// <summary>
        /// Supplies both the job list and the protector object; Load does nothing when this or its
        /// protector is null.
        /// </summary>
        private VProConnection m_Connection;
        /// <summary>
        /// Created only by Load, after the labels are read, and released by CloseMutex.
        /// </summary>
        private Mutex m_PushButtonMutex;
        /// <summary>
        /// Name of the system mutex, so every instance that opens this name shares one lock.
        /// </summary>
        private const string strMutex = "PushButtonConfig";

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListView m_lvJobs;
        private System.Windows.Forms.ColumnHeader NameHeader;
        private System.Windows.Forms.ColumnHeader ContentsHeader;
        private System.Windows.Forms.ColumnHeader LocationHeader;
        private System.Windows.Forms.Label m_Infolabel;
        private SymButton m_SkipButton;
        private SymButton m_YesButton;
        private SymButton m_NoButton;

        public DlgPushButtonConfig(VPro.GaldaLia.VProConnection conn)
        {
            m_Connection = conn;
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

        }

        public override void LocalizeText()
        {
            Text = Resources.StringTable.GetString("UIM_TITLE_MAXTOR_ONETOUCH_CONFIGURATION");
            NameHeader.Text = Resources.StringTable.GetString("COL_NAME");
            ContentsHeader.Text = Resources.StringTable.GetString("COL_DRIVES");
            LocationHeader.Text = Resources.StringTable.GetString("COL_DESTINATION");
        }

        private void PushButtonConfig_Load(object sender, System.EventArgs e)
        {
            // Without a connection and protector, the list, labels and mutex are all left
            // untouched.
            if (m_Connection == null || m_Connection.Protector == null)
                return;
            try
            {
                ReadLabels();
                m_PushButtonMutex = new Mutex(false, strMutex);
                // The wait result is not checked, so loading goes on after one second whether or
                // not the lock was gained.
                m_PushButtonMutex.WaitOne(new TimeSpan(0, 0, 1), false);

                VProObj.ImageJob[] jobs = m_Connection.Jobs;
                IProtectorAuto2 protector = (IProtectorAuto2)m_Connection.Protector;
                foreach (VProObj.ImageJob job in jobs)
                {
                    bool done = false;
                    // A null monitor array counts as empty. The loop casts each element to
                    // IEventMonitor, so an element of another type throws and is reported by the
                    // catch below.
                    foreach (EventMonitors.IEventMonitor monitor in (object[])job.EventMonitors ?? new object[0])
                    {
                        if (monitor is PushButtonBackupMonitor)
                        {
                            done = true;
                            break;
                        }
                    }
                    // Only jobs with at least one push-button monitor are listed, and
                    // ShowProperties is called on each item before it goes into the list.
                    if (done)
                    {
                        ImageJobCheckedItem item = new ImageJobCheckedItem(job, m_Connection);
                        item.ShowProperties();
                        m_lvJobs.Items.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while loading shows a generic error with the exception text; items
                // added before the failure stay in the list.
                VPro.Result res = new Result("ERR_GENERIC");
                VPro.GaldaLia.VProUtils.ShowErrorMessage(Handle, this.Text, res, ex.Message, VProUtils.MessageFlags.Error);
            }
        }

        /// <summary>
        /// Sets the button captions and the info label, whose text is formatted with the product
        /// name.
        /// </summary>
        private void ReadLabels()
        {
            m_YesButton.Text = Resources.StringTable.GetString("UIM_BUTTON_YES");
            m_NoButton.Text = Resources.StringTable.GetString("UIM_BUTTON_NO");
            m_SkipButton.Text = Resources.StringTable.GetString("UIM_BUTTON_SKIP");
            m_Infolabel.Text = Resources.StringTable.Format("UIM_ONE_TOUCH_INFO", UIMainUtils.GetProductNameForControls());
        }

        private void m_YesButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                IProtectorAuto2 protector = (IProtectorAuto2)m_Connection.Protector;
                // The install state picks one of three paths: not installed stops with an error,
                // installed without a drive retries until pressed, and any other state gets a
                // single attempt.
                eMAXTOR_INSTALL_STATE eRes = protector.IsMaxtorOneTouchInstalled();
                if (eRes == eMAXTOR_INSTALL_STATE.eMAXTOR_INSTALL_STATE_NOT_INSTALLED)
                {
                    AlertDialog.Show(this, Resources.StringTable.GetString("UIM_INSTALL_MAXTOR_ONETOUCH"), 
                        Resources.StringTable.GetString("UIM_TITLE_MAXTOR_ONETOUCH_CONFIGURATION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Association is retried after each prompt until it succeeds or the user picks
                // Cancel. Cancel returns with the dialog still open and the mutex still held.
                if (eRes == eMAXTOR_INSTALL_STATE.eMAXTOR_INSTALL_STATE_INSTALLED_NOPHYSICALDRIVE)
                {
                    while (!protector.AssociateMaxtorOneTouch())
                    {
                        if (DialogResult.Cancel == AlertDialog.Show(this, Resources.StringTable.Format("UIM_PRESS_MAXTOR_ONETOUCH", UIMainUtils.GetProductName()), Resources.StringTable.GetString("UIM_TITLE_MAXTOR_ONETOUCH_CONFIGURATION"), 
                            MessageBoxButtons.OKCancel, MessageBoxIcon.Information))
                        {
                            return;
                        }
                    }

                }
                else if (!protector.AssociateMaxtorOneTouch())
                {
                    // The single attempt for any other state failed, so the install message is
                    // shown and the dialog stays open.
                    AlertDialog.Show(this, Resources.StringTable.GetString("UIM_INSTALL_MAXTOR_ONETOUCH"), 
                        Resources.StringTable.GetString("UIM_TITLE_MAXTOR_ONETOUCH_CONFIGURATION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            catch (Exception ex)
            {
                // After the error is shown, control falls through, so the dialog still closes with
                // Yes.
                VPro.Result res = new Result("ERR_GENERIC");
                VPro.GaldaLia.VProUtils.ShowErrorMessage(Handle, this.Text, res, ex.Message, VProUtils.MessageFlags.Error);
            }
            this.DialogResult = DialogResult.Yes;
            Close();
            CloseMutex();
        }

        private void m_NoButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                VProObj.ImageJob[] jobs = m_Connection.Jobs;
                IProtectorAuto2 protector = (IProtectorAuto2)m_Connection.Protector;

                //remove the push button from all jobs that it was configured on.
                List<VProObj.ImageJob> changedJobs = new List<VProObj.ImageJob>();
                // Parallel to changedJobs: entry i holds the filtered monitors for job i, so
                // nothing is assigned until every job has passed the lock check.
                List<object[]> changedMonitors = new List<object[]>();
                foreach (VProObj.ImageJob job in jobs)
                {
                    // Every job with a push-button monitor is rewritten with only its
                    // non-push-button monitors. A job without one is left as it is.
                    object[] monitors = (object[])job.EventMonitors ?? new object[0];
                    ArrayList newMonitors = new ArrayList();
                    foreach (IEventMonitor monitor in monitors)
                    {
                        if (!(monitor is PushButtonBackupMonitor))
                            newMonitors.Add(monitor);
                    }
                    // Equal counts mean no monitor was dropped. For example, [A, PushButton, B]
                    // filters to [A, B], 2 against 3, so the job is changed, while [A] stays 1
                    // against 1 and is skipped.
                    if (newMonitors.Count == monitors.Length)
                        continue;
                    // No job has been changed or saved yet. Returning here leaves the dialog open.
                    if (VProUtils.IsJobLockedOrManaged(this, this.Text, m_Connection, job))
                    {
                        return;
                    }
                    changedJobs.Add(job);
                    changedMonitors.Add(newMonitors.ToArray());
                }
                // Second pass: each collected job gets its filtered monitors and is written back
                // through AddImageJob. If a save throws, the jobs saved before it stay saved and
                // the dialog stays open.
                for (int i = 0; i < changedJobs.Count; i++)
                {
                    changedJobs[i].EventMonitors = changedMonitors[i];
                    m_Connection.Protector.AddImageJob(changedJobs[i]);
                }
                this.DialogResult = DialogResult.No;
                Close();
                CloseMutex();
            }
            catch (Exception ex)
            {
                VPro.Result res = new Result("ERR_GENERIC");
                VPro.GaldaLia.VProUtils.ShowErrorMessage(Handle, this.Text, res, ex.Message, VProUtils.MessageFlags.Error);
            }

        }

        private void m_SkipButton_Click(object sender, System.EventArgs e)
        {
            // Leaves every job as it is and closes with the same Yes result as a successful
            // association.
            this.DialogResult = DialogResult.Yes;
            Close();
            CloseMutex();
        }

        private void CloseMutex()
        {
            try
            {
                // ReleaseMutex throws ApplicationException when the calling thread does not own
                // the mutex, as when the wait in Load timed out. That case is swallowed, while any
                // other exception is shown in a generic error box.
                m_PushButtonMutex.ReleaseMutex();
            }
            catch (ApplicationException appex)
            {
                string s = appex.Message;
            }
            catch (Exception ex)
            {
                AlertDialog.Show(Resources.StringTable.Format("UIM_ERR_GENERIC", ex.Message), Resources.StringTable.GetString("TITLE_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer components are disposed here, and only on an explicit dispose.
            if (disposing)
            {
                if (components != null)
                        components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ContentsHeader = new System.Windows.Forms.ColumnHeader();
            this.LocationHeader = new System.Windows.Forms.ColumnHeader();
            this.NameHeader = new System.Windows.Forms.ColumnHeader();
            this.m_lvJobs = new System.Windows.Forms.ListView();
            this.m_Infolabel = new System.Windows.Forms.Label();
            this.m_YesButton = new UI.Controls.SymButton();
            this.m_NoButton = new UI.Controls.SymButton();
            this.m_SkipButton = new UI.Controls.SymButton();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_SkipButton);
            this.BaseButtonBar.Controls.Add(this.m_YesButton);
            this.BaseButtonBar.Controls.Add(this.m_NoButton);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 196);
            this.BaseButtonBar.Size = new System.Drawing.Size(483, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_lvJobs);
            this.ContentArea.Controls.Add(this.m_Infolabel);
            this.ContentArea.Size = new System.Drawing.Size(483, 196);
            // 
            // ContentsHeader
            // 
            this.ContentsHeader.Text = "*Drives";
            this.ContentsHeader.Width = 84;
            // 
            // LocationHeader
            // 
            this.LocationHeader.Text = "*Location";
            this.LocationHeader.Width = 188;
            // 
            // NameHeader
            // 
            this.NameHeader.Text = "*Name";
            this.NameHeader.Width = 171;
            // 
            // m_lvJobs
            // 
            this.m_lvJobs.Alignment = System.Windows.Forms.ListViewAlignment.SnapToGrid;
            this.m_lvJobs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lvJobs.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.NameHeader,
            this.ContentsHeader,
            this.LocationHeader});
            this.m_lvJobs.GridLines = true;
            this.m_lvJobs.Location = new System.Drawing.Point(7, 49);
            this.m_lvJobs.Name = "m_lvJobs";
            this.m_lvJobs.Size = new System.Drawing.Size(465, 135);
            this.m_lvJobs.TabIndex = 7;
            this.m_lvJobs.UseCompatibleStateImageBehavior = false;
            this.m_lvJobs.View = System.Windows.Forms.View.Details;
            // 
            // m_Infolabel
            // 
            this.m_Infolabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_Infolabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_Infolabel.Location = new System.Drawing.Point(7, 7);
            this.m_Infolabel.Name = "m_Infolabel";
            this.m_Infolabel.Size = new System.Drawing.Size(465, 32);
            this.m_Infolabel.TabIndex = 6;
            this.m_Infolabel.Text = "*Run the following Norton Ghost backups when Maxtor OneTouch is pressed";
            // 
            // m_YesButton
            // 
            this.m_YesButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_YesButton, true);
            this.m_YesButton.Location = new System.Drawing.Point(171, 10);
            this.m_YesButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_YesButton.Name = "m_YesButton";
            this.m_YesButton.Size = new System.Drawing.Size(96, 23);
            this.m_YesButton.TabIndex = 0;
            this.m_YesButton.Text = "*&Yes";
            this.m_YesButton.UseVisualStyleBackColor = false;
            this.m_YesButton.Click += new System.EventHandler(this.m_YesButton_Click);
            // 
            // m_NoButton
            // 
            this.m_NoButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_NoButton, true);
            this.m_NoButton.Location = new System.Drawing.Point(276, 10);
            this.m_NoButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_NoButton.Name = "m_NoButton";
            this.m_NoButton.Size = new System.Drawing.Size(96, 23);
            this.m_NoButton.TabIndex = 1;
            this.m_NoButton.Text = "*&No";
            this.m_NoButton.UseVisualStyleBackColor = false;
            this.m_NoButton.Click += new System.EventHandler(this.m_NoButton_Click);
            // 
            // m_SkipButton
            // 
            this.m_SkipButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_SkipButton, true);
            this.m_SkipButton.Location = new System.Drawing.Point(381, 10);
            this.m_SkipButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_SkipButton.Name = "m_SkipButton";
            this.m_SkipButton.Size = new System.Drawing.Size(96, 23);
            this.m_SkipButton.TabIndex = 2;
            this.m_SkipButton.Text = "*&Skip";
            this.m_SkipButton.UseVisualStyleBackColor = false;
            this.m_SkipButton.Click += new System.EventHandler(this.m_SkipButton_Click);
            // 
            // DlgPushButtonConfig
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(483, 236);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(491, 270);
            this.Name = "DlgPushButtonConfig";
            this.Text = "*MaxtorOneTouch Configuration";
            this.Load += new System.EventHandler(this.PushButtonConfig_Load);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
