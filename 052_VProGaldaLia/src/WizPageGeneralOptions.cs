/*
 * Shows a wizard page where the user names a conversion job and, for some destination products,
 * chooses whether to split the virtual disk by setting a span size. The page reads and writes the
 * current job held by the parent WizardConvert. OnLoad clears the controls and, when an existing
 * job is being edited, refills them through OnEditJob. Activate decides which controls are visible
 * and proposes a unique default name from the connection's job list. The divide checkbox writes
 * the span size straight into the job's disk options, and Next copies the trimmed name back to the
 * job. The isOneTimeConversion field, set in Activate, is read by the name check, the text-change
 * handler and the summary built in ToString.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using VProObj;
using UI.Wizards;
using UI.Forms;

namespace VPro.GaldaLia
{
    /// <summary>
    /// This class implements the wizard page for specifying general options such as
    /// Job Name and whether to split the virtual disk into 2 GB files.
    /// </summary>
    public class WizPageGeneralOptions : ClassicWizardPage
    {
        /// <summary>
        /// Span size the page treats as "divided". UpdateDiskOptions writes it when the box is
        /// checked, and OnEditJob and ToString compare against it. Any other value, including 0,
        /// reads as not divided.
        /// </summary>
        const int SPANSIZE_2GB = 2 * 1024 * 1024;

        /// <summary>
        /// Supplies the computer name for the default job name and the list of existing jobs used
        /// in the duplicate-name search.
        /// </summary>
        private VProConnection m_Connection;
        /// <summary>
        /// True when a job is being created and it is not a scheduled job. It is only computed in
        /// Activate, so any reader that runs before the first Activate sees false.
        /// </summary>
        private bool isOneTimeConversion = false;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label divide2GBLabel;
        private System.Windows.Forms.Label runSysPrepLabel;
        private System.Windows.Forms.Label labelDisplayName;
        private System.Windows.Forms.TextBox textBoxDisplayName;
        private System.Windows.Forms.CheckBox checkBoxDivideVmdk;
        private System.Windows.Forms.CheckBox checkBoxRunMiniSetup;

        //
        // Support code
        //

        public WizPageGeneralOptions(VProConnection vProConn)
            : base()
        {
            InitializeComponent();
            this.m_Connection = vProConn;
        }

        /// <summary>
        /// Loads the name and divide setting of the job being edited; OnLoad calls it when the
        /// wizard is not creating a job.
        /// </summary>
        public void OnEditJob()
        {
            IP2vSystemInfo jobInfo = ((WizardConvert)(wizardParent)).GetCurrentJob();

            this.textBoxDisplayName.Text = jobInfo.RunJobDisplayText;
            this.checkBoxRunMiniSetup.Checked = false;

            // If Options is not a disk-options object, the cast yields null and the box stays
            // unchecked.
            IVmdkDiskOptions options = ((IP2vSystemInfo2)jobInfo).Options as IVmdkDiskOptions;

            if (options == null)
            {
                checkBoxDivideVmdk.Checked = false;
                return;
            }

            // Checking the box raises CheckedChanged, which rewrites the span through
            // UpdateDiskOptions. OnLoad has already unchecked the box, so the false branches raise
            // no event and an unmatched span, for example 4096, is left on the job as it is.
            if (0 == options.SpanSize)
            {
                checkBoxDivideVmdk.Checked = false;
            }
            else if (SPANSIZE_2GB == options.SpanSize)
            {
                checkBoxDivideVmdk.Checked = true;
            }
            else
            {
                checkBoxDivideVmdk.Checked = false;
            }
        }

        //
        // Base overrides
        //

        public override void LocalizeText()
        {
            // Replaces the placeholder texts set in InitializeComponent with strings from the
            // resource table.
            this.labelDisplayName.Text = Resources.StringTable.GetString("LABEL_CONVERT_DISPLAY_NAME");
            this.checkBoxRunMiniSetup.Text = Resources.StringTable.GetString("CB_CONVERT_SEL_RUN_MINI_SETUP");
            this.checkBoxDivideVmdk.Text = Resources.StringTable.GetString("CB_CONVERT_SEL_DIVIDE");

            this.HeaderDescription = Resources.StringTable.GetString("CONVERT_GENERAL_OPTION_HDR_TEXT");
            this.HeaderTitle = Resources.StringTable.GetString("CONVERT_GENERAL_OPTION_HDR");
            this.runSysPrepLabel.Text = Resources.StringTable.GetString("CONVERT_GENERAL_OPTION_RUN_MINI_SETUP");

            this.divide2GBLabel.Text = Resources.StringTable.GetString("CONVERT_GENERAL_OPTION_SPLIT_DISK");
        }

        //
        // UI handling code
        //

        private void OnLoad(object sender, EventArgs e)
        {
            // Resets the controls before any job is loaded, so a blank page is shown when a new
            // job is created.
            this.textBoxDisplayName.Text = string.Empty;
            this.checkBoxRunMiniSetup.Checked = false;
            this.checkBoxDivideVmdk.Checked = false;

            // When the flag is off, the mini-setup controls are hidden and the divide controls
            // move up into their place, so no gap is left.
            if (WizardConvert.IsAgentVersion85 == false)
            {
                checkBoxRunMiniSetup.Visible = false;
                runSysPrepLabel.Visible = false;
                checkBoxDivideVmdk.Top = checkBoxRunMiniSetup.Top;
                divide2GBLabel.Top = runSysPrepLabel.Top;
            }

            if (WizardConvert.IsCreateJob == false)
            {
                OnEditJob();
            }
        }

        public override void Activate()
        {
            try
            {
                // Next starts disabled and is set again at the end of Activate, through the
                // text-changed handler, once the name is final.
                EnableNextButton(false);

                IP2vSystemInfo sInfo = ((WizardConvert)(wizardParent)).GetCurrentJob();
                IVmdkDiskOptions dopts = (sInfo as IP2vSystemInfo2).Options as IVmdkDiskOptions;

                // The divide option is shown only for VMware conversions whose target is not one
                // of the three listed products. For those three the box is also unchecked, which
                // through CheckedChanged sets the span size to 0.
                if (sInfo.DestinationConversionType == eP2V_CONVERSION_TYPES.P2V_VMWARE_CONVERT)
                {
                    if (dopts.TargetProduct == eVMDK_TARGET_OPTIONS.VMDK_WSONLY ||
                        dopts.TargetProduct == eVMDK_TARGET_OPTIONS.VMDK_VICM ||
                        dopts.TargetProduct == eVMDK_TARGET_OPTIONS.VMDK_ESXIOS)
                    {
                        divide2GBLabel.Visible = false;
                        checkBoxDivideVmdk.Checked = false;
                        checkBoxDivideVmdk.Visible = false;
                    }
                    else
                    {
                        divide2GBLabel.Visible = true;
                        checkBoxDivideVmdk.Visible = true;
                    }
                }
                else
                {
                    divide2GBLabel.Visible = false;
                    checkBoxDivideVmdk.Visible = false;
                }
            }
            catch (Exception ex)
            {
                // A failure in the visibility logic is traced and reported as a generic error, and
                // Activate then carries on with the naming steps.
                Trace.WriteLine(ex);

                Result r = new Result("ERR_GENERIC");

                VProUtils.ShowErrorMessage(
                                            this.Handle,
                                            this.ParentForm.Text,
                                            r,
                                            ex.Message,
                                            VProUtils.MessageFlags.Error
                                          );
            }

            isOneTimeConversion = WizardConvert.IsCreateJob && !WizardConvert.IsScheduleP2VJob;

            // A default name is proposed only when the box is blank, so a name the user typed or
            // that OnEditJob loaded is kept.
            if ((false == isOneTimeConversion) && (0 == this.textBoxDisplayName.Text.Trim().Length))
            {
                string newJobName = Resources.StringTable.Format("DEFAULT_CONVERSION_JOB_NAME", m_Connection.ComputerName);

                string incrementStr = newJobName + " ({0})";
                bool bDupName = true;
                int iDupCount = 1;

                // The whole list is scanned again after each rename until no job's display text
                // matches, ignoring case. The counter starts at 1, so the first suffix is 2. For
                // example, if "X" and "X (2)" both exist, the result is "X (3)". A null list
                // leaves the base name unchecked.
                List<IP2vSystemInfo> jobsList = m_Connection.GetConversionJobs();

                if (jobsList != null)
                {
                    while (bDupName)
                    {
                        bDupName = false;

                        foreach (IP2vSystemInfo infoTmp in jobsList)
                        {
                            if (string.Compare(newJobName, infoTmp.RunJobDisplayText, true) == 0)
                            {
                                bDupName = true;
                                break;
                            }
                        }

                        if (bDupName)
                        {
                            iDupCount++;
                            newJobName = string.Format(incrementStr, iDupCount);
                        }
                    }
                }

                this.textBoxDisplayName.Text = newJobName;
            }

            // For a one-time conversion the name fields are hidden, yet a fresh unique name is
            // written into the box on every activation, so Next still stores a name on the job.
            if (isOneTimeConversion)
            {
                this.labelDisplayName.Visible = false;
                this.textBoxDisplayName.Visible = false;

                string newJobName = Resources.StringTable.Format("DEFAULT_CONVERSION_JOB_NAME", m_Connection.ComputerName);

                string incrementStr = newJobName + " ({0})";
                bool bDupName = true;
                int iDupCount = 1;

                List<IP2vSystemInfo> jobsList = m_Connection.GetConversionJobs();

                if (jobsList != null)
                {
                    while (bDupName)
                    {
                        bDupName = false;

                        foreach (IP2vSystemInfo infoTmp in jobsList)
                        {
                            if (string.Compare(newJobName, infoTmp.RunJobDisplayText, true) == 0)
                            {
                                bDupName = true;
                                break;
                            }
                        }

                        if (bDupName)
                        {
                            iDupCount++;
                            newJobName = string.Format(incrementStr, iDupCount);
                        }
                    }
                }

                this.textBoxDisplayName.Text = newJobName;
            }
            else
            {
                this.labelDisplayName.Visible = true;
                this.textBoxDisplayName.Visible = true;
            }

            // Calls the handler directly because assigning the same text raises no TextChanged,
            // and Next must still reflect the final name.
            this.textBoxDisplayName_TextChanged(this, EventArgs.Empty);

            if (isOneTimeConversion)
            {
                this.checkBoxRunMiniSetup.Focus();
            }
            else
            {
                this.textBoxDisplayName.Focus();
            }
        }

        /// <summary>
        /// Runs base.Next first, then blocks on a blank name, but only for scheduled jobs.
        /// </summary>
        public override bool Next()
        {
            base.Next();

            if (WizardConvert.IsScheduleP2VJob &&
                this.textBoxDisplayName.Text.Trim().Equals(string.Empty))
            {
                AlertDialog.Show(
                                    Resources.StringTable.GetString("ERR_INVALID_NAME"),
                                    this.ParentForm.Text,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Hand
                                 );

                return false;
            }

            IP2vSystemInfo jobInfo = ((WizardConvert)(wizardParent)).GetCurrentJob();
            // The name is stored trimmed, so surrounding spaces never reach the job.
            jobInfo.RunJobDisplayText = this.textBoxDisplayName.Text.Trim();

            // When the version flag is set, SysPrep is set to false on the job; the mini-setup
            // checkbox is not read.
            if (WizardConvert.IsAgentVersion85)
            {
                (jobInfo as IP2vSystemInfo2).SysPrep = false;
            }

            return true;
        }

        /// <summary>
        /// Builds a summary of the page's settings from the job: a heading, the display name, and,
        /// for VMware conversions targeting VMDK_ESX, a divide line marked [X] when the span equals
        /// SPANSIZE_2GB.
        /// </summary>
        public override string ToString()
        {
            IP2vSystemInfo sInfo = ((WizardConvert)(wizardParent)).GetCurrentJob();
            IP2vSystemInfo2 sysInfo = sInfo as IP2vSystemInfo2;

            if (null == sInfo)
            {
                return string.Empty;
            }

            string divideDiskCheckMark = "[  ]";

            IVmdkDiskOptions options = sysInfo.Options as IVmdkDiskOptions;

            if ((null != options) && (options.SpanSize == SPANSIZE_2GB))
            {
                divideDiskCheckMark = "[X]";
            }

            StringBuilder sb = new StringBuilder();

            sb.AppendLine(Resources.StringTable.GetString("MSG_CONVERT_GENERAL_OPTION"));

            // The two branches append the same line, so the display name is listed whichever way
            // the flag is set.
            if (!isOneTimeConversion)
            {
                sb.AppendLine("\t" + Resources.StringTable.GetString("MSG_CONVERT_DISPLAY_NAME") + " " + sInfo.RunJobDisplayText);
            }

            if (isOneTimeConversion)
            {
                sb.AppendLine("\t" + Resources.StringTable.GetString("MSG_CONVERT_DISPLAY_NAME") + " " + sInfo.RunJobDisplayText);
            }

            if (sInfo.DestinationConversionType == eP2V_CONVERSION_TYPES.P2V_VMWARE_CONVERT &&
                options.TargetProduct == eVMDK_TARGET_OPTIONS.VMDK_ESX)
            {
                sb.AppendLine("\t" + divideDiskCheckMark + " " + Resources.StringTable.GetString("MSG_CONVERT_SEL_DIVIDE"));
            }

            return sb.ToString();
        }

        //
        // Event handling
        //

        private void textBoxDisplayName_TextChanged(object sender, EventArgs e)
        {
            // A blank trimmed name disables Next unless the conversion is one-time, where the name
            // box is hidden and filled automatically.
            if ((this.textBoxDisplayName.Text.Trim().Length == 0) && !isOneTimeConversion)
            {
                EnableNextButton(false);
            }
            else
            {
                EnableNextButton(true);
            }
        }

        private void checkBoxDivideVmdk_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Errors from writing the disk options are shown in an alert with the full
                // exception text instead of leaving the event handler.
                UpdateDiskOptions();
            }
            catch (Exception ex)
            {
                AlertDialog.Show(ex.ToString());
            }
        }

        //
        // Utility functions
        //

        private void UpdateDiskOptions()
        {
            // Writes SPANSIZE_2GB only when the box is both checked and enabled, and otherwise
            // writes 0. It does nothing when the job has no disk options.
            IP2vSystemInfo2 s2 = ((WizardConvert)(wizardParent)).GetCurrentJob() as IP2vSystemInfo2;
            IVmdkDiskOptions options = s2.Options as IVmdkDiskOptions;


            if (null == options)
            {
                return;
            }

            if (checkBoxDivideVmdk.Checked == true && checkBoxDivideVmdk.Enabled==true)
            {
                options.SpanSize = SPANSIZE_2GB;
            }
            else
            {
                options.SpanSize = 0;
            }
        }

        private void EnableNextButton(bool enable)
        {
            // Returns without effect until the page is hosted on a form.
            if (this.ParentForm == null)
                return;

            base.EnableButtonNext = enable;

            // Page buttons are refreshed only when the form's direct base type has exactly this
            // full name; other hosts get just the EnableButtonNext flag.
            if ((this.ParentForm.GetType().BaseType.FullName.CompareTo("VPro.GaldaLia.VProWizard")) == 0)
                (this.ParentForm as ClassicWizard).UpdatePageButtons();
        }

        //
        // Component handling
        //

        protected override void Dispose(bool disposing)
        {
            // Disposes only the designer container, and only on an explicit dispose, then lets the
            // base class release the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls at fixed positions: both checkboxes sit at (18, 71) and both
        /// explanation labels at (34, 92), and OnLoad relies on this when it moves the divide
        /// controls. Controls receives the name label and box plus the divide label and checkbox.
        /// The starred texts are replaced by LocalizeText.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizPageGeneralOptions));
            this.divide2GBLabel = new System.Windows.Forms.Label();
            this.runSysPrepLabel = new System.Windows.Forms.Label();
            this.labelDisplayName = new System.Windows.Forms.Label();
            this.textBoxDisplayName = new System.Windows.Forms.TextBox();
            this.checkBoxDivideVmdk = new System.Windows.Forms.CheckBox();
            this.checkBoxRunMiniSetup = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // divide2GBLabel
            // 
            this.divide2GBLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.divide2GBLabel.Location = new System.Drawing.Point(34, 92);
            this.divide2GBLabel.Name = "divide2GBLabel";
            this.divide2GBLabel.Size = new System.Drawing.Size(610, 71);
            this.divide2GBLabel.TabIndex = 12;
            this.divide2GBLabel.Text = "*Check this option if your virtual disk is stored on a file system that does not support files larger than 2 GB. \r\nThis option is a VMware-specific string.";
            // 
            // runSysPrepLabel
            // 
            this.runSysPrepLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.runSysPrepLabel.Location = new System.Drawing.Point(34, 92);
            this.runSysPrepLabel.Name = "runSysPrepLabel";
            this.runSysPrepLabel.Size = new System.Drawing.Size(610, 71);
            this.runSysPrepLabel.TabIndex = 11;
            this.runSysPrepLabel.Text = resources.GetString("runSysPrepLabel.Text");
            // 
            // labelDisplayName
            // 
            this.labelDisplayName.AutoSize = true;
            this.labelDisplayName.Location = new System.Drawing.Point(15, 15);
            this.labelDisplayName.Name = "labelDisplayName";
            this.labelDisplayName.Size = new System.Drawing.Size(76, 13);
            this.labelDisplayName.TabIndex = 7;
            this.labelDisplayName.Text = "*Display &Name";
            // 
            // textBoxDisplayName
            // 
            this.textBoxDisplayName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDisplayName.Location = new System.Drawing.Point(18, 32);
            this.textBoxDisplayName.MaxLength = 255;
            this.textBoxDisplayName.Name = "textBoxDisplayName";
            this.textBoxDisplayName.Size = new System.Drawing.Size(628, 20);
            this.textBoxDisplayName.TabIndex = 8;
            this.textBoxDisplayName.TextChanged += new System.EventHandler(this.textBoxDisplayName_TextChanged);
            // 
            // checkBoxDivideVmdk
            // 
            this.checkBoxDivideVmdk.AutoSize = true;
            this.checkBoxDivideVmdk.Location = new System.Drawing.Point(18, 71);
            this.checkBoxDivideVmdk.Name = "checkBoxDivideVmdk";
            this.checkBoxDivideVmdk.Size = new System.Drawing.Size(103, 17);
            this.checkBoxDivideVmdk.TabIndex = 10;
            this.checkBoxDivideVmdk.Text = "*&Divide into 2GB files";
            this.checkBoxDivideVmdk.UseVisualStyleBackColor = true;
            this.checkBoxDivideVmdk.CheckedChanged += new System.EventHandler(this.checkBoxDivideVmdk_CheckedChanged);
            // 
            // checkBoxRunMiniSetup
            // 
            this.checkBoxRunMiniSetup.AutoSize = true;
            this.checkBoxRunMiniSetup.Location = new System.Drawing.Point(18, 71);
            this.checkBoxRunMiniSetup.Name = "checkBoxRunMiniSetup";
            this.checkBoxRunMiniSetup.Size = new System.Drawing.Size(103, 17);
            this.checkBoxRunMiniSetup.TabIndex = 9;
            this.checkBoxRunMiniSetup.Text = "*&Run Mini-Setup";
            this.checkBoxRunMiniSetup.UseVisualStyleBackColor = true;
            this.checkBoxRunMiniSetup.Checked = false;
            // 
            // WizPageGeneralOptions
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.textBoxDisplayName);
            this.Controls.Add(this.labelDisplayName);
            this.Controls.Add(this.divide2GBLabel);
            this.Controls.Add(this.checkBoxDivideVmdk);
            this.HeaderDescription = "*Enter the destination type and filename for the conversion.";
            this.HeaderTitle = "*Destination Type and Filename ";
            this.Name = "WizPageGeneralOptions";
            this.Size = new System.Drawing.Size(664, 350);
            this.Load += new System.EventHandler(this.OnLoad);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
