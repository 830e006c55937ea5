/*
 * Shows the last page of the setup sequence, a three-question rating survey with a free-text box,
 * and runs the closing actions when its Next button (labelled Finish) is pressed. OnShow fills the
 * rating combo boxes through SurveyScaleList. Each combo box's TextChanged handler puts the
 * placeholder back whenever the typed text is not an allowed rating. SaveParamsToSharedData turns
 * the chosen ratings into stored values through TransmitString. OnNext then opens or schedules the
 * README, starts or schedules Windows Update, sends telemetry and, last of all, restarts the
 * machine if SSR_REBOOT_CHECKED is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using IFrameSDK.CommonOps;
using IFrameSDK.Iframe2;
using Microsoft.Win32;
using System.Diagnostics;
using BackupExec.SSRSeqDlgs.Telemetry;

namespace BackupExec.SSRSeqDlgs
{
    public class DlgSSRSurvery : BaseDialog
    {
        private IContainer components;
        private Label label1;
        private Label label2;
        private ComboBox cbBERecommend;
        private ComboBox cbBEInstallExperience;
        private Label lbBEInstallExperienc;
        private TextBox rtbBEExperience;
        private Label label3;
        private CheckBox skipSurveyCheckBox;
        private ComboBox cbAlvovioRecommend;

        public DlgSSRSurvery()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The skip check box is hidden here, so the user cannot change it and its state comes only
        /// from the designer resources. The participation flag is reset to false until
        /// SaveParamsToSharedData writes the real value.
        /// </summary>
        public override int OnShow()
        {
            skipSurveyCheckBox.Visible = false;
            Logger.Log_Write("Show Survery dialog.");
            SurveyScaleList();
            m_sharedData.SetBool("SSR_BOOL_PARTICIPATE_SURVEY", false);
            return 0;
        }


        /// <summary>
        /// Acts only when SSR_RUN_WINDOWS_UPDATE is set and the run is not silent. With a reboot
        /// pending, SSRSeqDlgsSeq registers a run-once entry so the update starts after the
        /// restart; otherwise wuapp.exe is launched at once.
        /// </summary>
        private void RunWindowsUpdate()
        {
            if(m_sharedData.GetBool("SSR_RUN_WINDOWS_UPDATE") && !Silent)
            {
                Logger.Log_Write("Executing inside RunWindowsUpdate");

                if(m_sharedData.GetBool("SSR_REBOOT_CHECKED"))
                {
                    SSRSeqDlgsSeq.CreateRunOnceWindowsUpdateRegistry();
                }
                else
                {
                    Process.Start("wuapp.exe");
                }
            }
        }

        /// <summary>
        /// Acts only when SSR_SHOW_README is set and the run is not silent. The file name depends
        /// on the /SSRLANG: value.
        /// </summary>
        private void RunReadMe()
        {
            if(m_sharedData.GetBool("SSR_SHOW_README") && !Silent)
            {
                Logger.Log_Write("Executing inside RunReadMe");

                string readmeFilename = SSRSeqDlgsSeq.GetReadmeFileName(m_sharedData.GetString("/SSRLANG:"));
                // The path is built by plain concatenation, so /DEST: must end with a backslash: a
                // /DEST: of C:\App\ and a file readme.txt give C:\App\Shared\readme.txt.
                string filepath = m_sharedData.GetString("/DEST:") + string.Format("Shared\\") + readmeFilename;
                
                Logger.Log_Write("RunReadMe file name -" + (string) readmeFilename);
                if(m_sharedData.GetBool("SSR_REBOOT_CHECKED"))
                {
                    CRegOps regOps = new CRegOps();
                    Logger.Log_Write("Reboot Ststem is selected. README will be shown after REBOOT.");
                    Logger.Log_Write("RunOnce Key created - " + (string) filepath);
                    // The quoted path is stored as the BEViewReadme value under the current user's
                    // RunOnce key, so Windows opens the README once at the next logon instead of
                    // now. The quotes keep a path that contains spaces in one piece.
                    regOps.WriteRegValue("\"" + filepath + "\"", "BEViewReadme", @"SOFTWARE\Microsoft\Windows\CurrentVersion\RunOnce", RegistryHive.CurrentUser, "");
                }
                else
                {
                    // Starting a document path lets the shell open it with its associated program.
                    Process.Start(filepath);
                }
            }
        }

        /// <summary>
        /// Runs last in OnNext because the restart ends the process, so every earlier step must
        /// already have run or have registered its RunOnce entry.
        /// </summary>
        private void RebootSystem()
        {
            if (m_sharedData.GetBool("SSR_REBOOT_CHECKED"))
            {
                Logger.Log_Write("The installation process detected a reboot is required.");
                Logger.Log_Write("The REBOOT switch was detected. A system restart has been initiated.");
                // The logger is shut down before the restart so the log is closed first.
                Logger.Log_ShutDownAndWait(10000);
                CMiscOps.MISC_RebootSystem();
            }
        }


        // This will is for opt-in Telemetry
        private void RunFinalTelemetry()
        {
            Logger.Log_Write("User Opt-in for Telemetry..");

            SSRTelemetry SSRTel = new SSRTelemetry(m_sharedData);
            SSRTel.TransmitTelemetry();
        }

        /// <summary>
        /// Returns false only when the TelemetryStatus value exists under HKLM, reads back exactly
        /// "TRUE" (case-sensitive), the install mode is not maintenance, there is no /UNINSTALL:
        /// switch and SURVEYFINISH_CHECKED is present in shared data. A missing or unreadable
        /// value, or any other text, gives true.
        /// </summary>
        public override bool Pass()
        {
            CRegOps regOps = new CRegOps();
            string iniVaLue = "FALSE";
            bool bRepairInstall = m_sharedData.GetInt("SSR_INSTALL_MODE") == SSRInstallDefines.INT_INSTALL_MAINTENANCE_MODE;
            bool bUninstall = m_sharedData.stringDictionary.ContainsKey("/UNINSTALL:");

            if (regOps.IsValidValue("TelemetryStatus", @"SOFTWARE\Gardetec\Gardetec System Recovery", RegistryHive.LocalMachine, "")
                && regOps.ReadRegValue(ref iniVaLue, "TelemetryStatus", @"SOFTWARE\Gardetec\Gardetec System Recovery", RegistryHive.LocalMachine, "") == 0)
            {
                if (iniVaLue.Equals("TRUE") == true && !bRepairInstall && !bUninstall && m_sharedData.stringDictionary.ContainsKey("SURVEYFINISH_CHECKED"))
                {
                    return false;
                }
                return true;
            }
            else
            {
                return true;
            }

        }

        /// <summary>
        /// Enables or disables every survey label and input together, so a skipped survey cannot be
        /// edited.
        /// </summary>
        private void skipSurveyCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if(skipSurveyCheckBox.Checked == true)
            {
                label1.Enabled = false;
                cbAlvovioRecommend.Enabled = false;
                label2.Enabled = false;
                cbBERecommend.Enabled = false;
                lbBEInstallExperienc.Enabled = false;
                cbBEInstallExperience.Enabled = false;
                label3.Enabled = false;
                rtbBEExperience.Enabled = false;
                Logger.Log_Write("Not participate the Survey.");
            }
            else
            {
                label1.Enabled = true;
                cbAlvovioRecommend.Enabled = true;
                label2.Enabled = true;
                cbBERecommend.Enabled = true;
                lbBEInstallExperienc.Enabled = true;
                cbBEInstallExperience.Enabled = true;
                label3.Enabled = true;
                rtbBEExperience.Enabled = true;
                Logger.Log_Write("Participate Survey.");
            }
        }

        /// <summary>
        /// The participation flag is always written. The answers are written only when the user
        /// takes part, so a skipped survey leaves any earlier answer keys untouched.
        /// </summary>
        public override int SaveParamsToSharedData()
        {
            m_sharedData.SetBool("SSR_BOOL_PARTICIPATE_SURVEY", !skipSurveyCheckBox.Checked);
            if(!skipSurveyCheckBox.Checked)
            {
                if (rtbBEExperience.Text.Length > 250)
                {
                    rtbBEExperience.Text = rtbBEExperience.Text.Substring(0, 249);
                }
                // The three ratings go through TransmitString, while the suggestion text is stored
                // as typed.
                m_sharedData.SetString("SSR_STRING_SURVEY_SELECTIONLINE1", TransmitString(cbAlvovioRecommend.Text));
                m_sharedData.SetString("SSR_STRING_SURVEY_SELECTIONLINE2", TransmitString(cbBERecommend.Text));
                m_sharedData.SetString("SSR_STRING_SURVEY_SELECTIONLINE3", TransmitString(cbBEInstallExperience.Text));
                m_sharedData.SetString("SSR_STRING_SURVEY_SUGGESTIONTEXT", rtbBEExperience.Text);
            }
            return base.SaveParamsToSharedData();
        }

        /// <summary>
        /// Maps a combo box text to the value stored: the labelled ends and midpoints of both
        /// scales become "10", "5" or "0", the placeholder becomes an empty string and the
        /// not-applicable entry becomes "Not applicable". Any other text, such as "7", is returned
        /// unchanged.
        /// </summary>
        private string TransmitString(string sTransmitString)
        {
            if((sTransmitString.CompareTo(SSRSeqRes.string_INSTALLSURVEY_10EXTREMELYLIKELY) == 0) || (sTransmitString.CompareTo(SSRSeqRes.string_INSTALLSURVEY_10EXTREMELYSATISFIED) == 0))
            {
                sTransmitString = "10";
            }
            else if((sTransmitString.CompareTo(SSRSeqRes.string_INSTALLSURVEY_5NEILIKENORUNLIKE) == 0) || (sTransmitString.CompareTo(SSRSeqRes.string_INSTALLSURVEY_5NEISATISNORDISSSATIS) == 0))
            {
                sTransmitString = "5";
            }
            else if((sTransmitString.CompareTo(SSRSeqRes.string_INSTALLSURVEY_0NOTATALLLIKELY) == 0) || (sTransmitString.CompareTo(SSRSeqRes.string_INSTALLSURVEY_0NOTATALLSATISFIED) == 0))
            {
                sTransmitString = "0";
            }
            else if(sTransmitString.CompareTo(SSRSeqRes.string_INSTALLSURVEY_CLICKHERE) == 0)
            {
                sTransmitString = "";
            }
            else if(sTransmitString.CompareTo(SSRSeqRes.string_INSTALLSURVEY_NOTAPPLICABLE) == 0)
            {
                sTransmitString = "Not applicable";
            }

            return sTransmitString;
        }

        /// <summary>
        /// Enter is a WM_CHAR with VK_RETURN; returning false lets it reach rtbBEExperience, which
        /// has AcceptsReturn set, so it can take new lines. All other messages use the base
        /// handling.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            //We must process enter here because the next button will intercept it
            //before reaching the child controls.
            const int WM_CHAR = 0x0102;
            const int VK_RETURN = 0x0D;

            if(m.WParam.ToInt32() == VK_RETURN && m.Msg == WM_CHAR)
            {
                return false;
            }
            return base.ProcessKeyPreview(ref m);
        }

        /// <summary>
        /// Steps run in a fixed order: README, Windows Update, telemetry, then the reboot, which
        /// must come last.
        /// </summary>
        public override int OnNext()
        {
            RunReadMe();
            RunWindowsUpdate();

            // Run final telemetry process
            RunFinalTelemetry();

            RebootSystem();
            return 0;
        }

        private void cbAlvovioRecommend_TextChanged(object sender, EventArgs e)
        {
            if(!VerifySurveyItems(cbAlvovioRecommend))
            {
                // Setting the placeholder raises TextChanged again, but the placeholder passes
                // VerifySurveyItems, so the reset runs only once.
                cbAlvovioRecommend.Text = SSRSeqRes.string_INSTALLSURVEY_CLICKHERE;
                cbAlvovioRecommend.Focus();
            }
        }

        /// <summary>
        /// Same check and reset as for cbAlvovioRecommend.
        /// </summary>
        private void cbBERecommend_TextChanged(object sender, EventArgs e)
        {
            if(!VerifySurveyItems(cbBERecommend))
            {
                cbBERecommend.Text = SSRSeqRes.string_INSTALLSURVEY_CLICKHERE;
                cbBERecommend.Focus();
            }
        }

        /// <summary>
        /// Same check and reset, using the satisfaction scale that has no not-applicable entry.
        /// </summary>
        private void cbBEInstallExperience_TextChanged(object sender, EventArgs e)
        {
            if(!VerifySurveyItems(cbBEInstallExperience))
            {
                cbBEInstallExperience.Text = SSRSeqRes.string_INSTALLSURVEY_CLICKHERE;
                cbBEInstallExperience.Focus();
            }
        }

        /// <summary>
        /// Picks the allowed values by comparing the control's Name. The two recommend boxes accept
        /// not applicable, the labelled 10, 5 and 0 entries, the digits 9 to 1 and the placeholder.
        /// The install-experience box accepts the satisfaction-labelled 10, 5 and 0 entries, the
        /// same digits and the placeholder, but not not applicable. Comparisons are exact.
        /// </summary>
        private bool VerifySurveyItems(ComboBox cbSelectdItem)
        {
            if(cbSelectdItem.Name == cbAlvovioRecommend.Name || cbSelectdItem.Name == cbBERecommend.Name)
            {
                // The labelled choices are checked against the resource strings loaded in
                // SurveyScaleList.
                if( (cbSelectdItem.Text.CompareTo(SSRSeqRes.string_INSTALLSURVEY_NOTAPPLICABLE) == 0) ||
                    (cbSelectdItem.Text.CompareTo(SSRSeqRes.string_INSTALLSURVEY_10EXTREMELYLIKELY) == 0) ||
                    (cbSelectdItem.Text.CompareTo("9") == 0) ||
                    (cbSelectdItem.Text.CompareTo("8") == 0) ||
                    (cbSelectdItem.Text.CompareTo("7") == 0) ||
                    (cbSelectdItem.Text.CompareTo("6") == 0) ||
                    (cbSelectdItem.Text.CompareTo(SSRSeqRes.string_INSTALLSURVEY_5NEILIKENORUNLIKE) == 0) ||
                    (cbSelectdItem.Text.CompareTo("4") == 0) ||
                    (cbSelectdItem.Text.CompareTo("3") == 0) ||
                    (cbSelectdItem.Text.CompareTo("2") == 0) ||
                    (cbSelectdItem.Text.CompareTo("1") == 0) ||
                    (cbSelectdItem.Text.CompareTo(SSRSeqRes.string_INSTALLSURVEY_0NOTATALLLIKELY) == 0) ||
                    (cbSelectdItem.Text.CompareTo(SSRSeqRes.string_INSTALLSURVEY_CLICKHERE) == 0) )
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if(cbSelectdItem.Name == cbBEInstallExperience.Name)
            {
                if( (cbSelectdItem.Text.CompareTo(SSRSeqRes.string_INSTALLSURVEY_10EXTREMELYSATISFIED) == 0) ||
                    (cbSelectdItem.Text.CompareTo("9") == 0) ||
                    (cbSelectdItem.Text.CompareTo("8") == 0) ||
                    (cbSelectdItem.Text.CompareTo("7") == 0) ||
                    (cbSelectdItem.Text.CompareTo("6") == 0) ||
                    (cbSelectdItem.Text.CompareTo(SSRSeqRes.string_INSTALLSURVEY_5NEISATISNORDISSSATIS) == 0) ||
                    (cbSelectdItem.Text.CompareTo("4") == 0) ||
                    (cbSelectdItem.Text.CompareTo("3") == 0) ||
                    (cbSelectdItem.Text.CompareTo("2") == 0) ||
                    (cbSelectdItem.Text.CompareTo("1") == 0) ||
                    (cbSelectdItem.Text.CompareTo(SSRSeqRes.string_INSTALLSURVEY_0NOTATALLSATISFIED) == 0) ||
                    (cbSelectdItem.Text.CompareTo(SSRSeqRes.string_INSTALLSURVEY_CLICKHERE) == 0) )
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }


            // Any combo box other than the three survey boxes is rejected.
            return false;
        }

        /// <summary>
        /// Fills both recommend boxes with the same 12-entry likelihood scale and the
        /// install-experience box with an 11-entry satisfaction scale. Each box then shows the
        /// placeholder text, which is not one of its items.
        /// </summary>
        private void SurveyScaleList()
        {
            List<string> surveyScaleItems = new List<string>();
            surveyScaleItems.Add(SSRSeqRes.string_INSTALLSURVEY_NOTAPPLICABLE);
            surveyScaleItems.Add(SSRSeqRes.string_INSTALLSURVEY_10EXTREMELYLIKELY);
            surveyScaleItems.Add(SSRSeqRes.string_INSTALLSURVEY_9);
            surveyScaleItems.Add(SSRSeqRes.string_INSTALLSURVEY_8);
            surveyScaleItems.Add(SSRSeqRes.string_INSTALLSURVEY_7);
            surveyScaleItems.Add(SSRSeqRes.string_INSTALLSURVEY_6);
            surveyScaleItems.Add(SSRSeqRes.string_INSTALLSURVEY_5NEILIKENORUNLIKE);
            surveyScaleItems.Add(SSRSeqRes.string_INSTALLSURVEY_4);
            surveyScaleItems.Add(SSRSeqRes.string_INSTALLSURVEY_3);
            surveyScaleItems.Add(SSRSeqRes.string_INSTALLSURVEY_2);
            surveyScaleItems.Add(SSRSeqRes.string_INSTALLSURVEY_1);
            surveyScaleItems.Add(SSRSeqRes.string_INSTALLSURVEY_0NOTATALLLIKELY);

            // Only this box is cleared before it is filled.
            cbAlvovioRecommend.Items.Clear();
            foreach(string targetItem in surveyScaleItems)
            {
                cbAlvovioRecommend.Items.Add(targetItem);
            }
            // The placeholder is not among the items but is accepted by VerifySurveyItems, so
            // setting it does not trigger a reset.
            cbAlvovioRecommend.Text = SSRSeqRes.string_INSTALLSURVEY_CLICKHERE;
            foreach (string targetItem in surveyScaleItems)
            {
                cbBERecommend.Items.Add(targetItem);
            }
            cbBERecommend.Text = SSRSeqRes.string_INSTALLSURVEY_CLICKHERE;

            // Same 10-to-0 order, but with satisfaction wording at 10, 5 and 0 and no
            // not-applicable entry.
            List<string> BEInstallDiffScaleItems = new List<string>
            {
                SSRSeqRes.string_INSTALLSURVEY_10EXTREMELYSATISFIED,
                SSRSeqRes.string_INSTALLSURVEY_9,
                SSRSeqRes.string_INSTALLSURVEY_8,
                SSRSeqRes.string_INSTALLSURVEY_7,
                SSRSeqRes.string_INSTALLSURVEY_6,
                SSRSeqRes.string_INSTALLSURVEY_5NEISATISNORDISSSATIS,
                SSRSeqRes.string_INSTALLSURVEY_4,
                SSRSeqRes.string_INSTALLSURVEY_3,
                SSRSeqRes.string_INSTALLSURVEY_2,
                SSRSeqRes.string_INSTALLSURVEY_1,
                SSRSeqRes.string_INSTALLSURVEY_0NOTATALLSATISFIED
            };
            foreach(string targetItem in BEInstallDiffScaleItems)
            {
                cbBEInstallExperience.Items.Add(targetItem);
            }

            cbBEInstallExperience.Text = SSRSeqRes.string_INSTALLSURVEY_CLICKHERE;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires the three TextChanged validators and the skip check box handler. It also relabels
        /// Next as Finish and hides Back and Cancel, so this page can only finish the sequence.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DlgSSRSurvery));
            label1 = new Label();
            label2 = new Label();
            cbBERecommend = new ComboBox();
            cbBEInstallExperience = new ComboBox();
            lbBEInstallExperienc = new Label();
            rtbBEExperience = new TextBox();
            label3 = new Label();
            skipSurveyCheckBox = new CheckBox();
            cbAlvovioRecommend = new ComboBox();
            SuspendLayout();
            //
            // label1
            //
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            //
            // label2
            //
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            //
            // cbAlvovioRecommend
            //
            cbAlvovioRecommend.FormattingEnabled = true;
            resources.ApplyResources(cbAlvovioRecommend, "cbAlvovioRecommend");
            cbAlvovioRecommend.Name = "cbAlvovioRecommend";
            cbAlvovioRecommend.TextChanged += new EventHandler(cbAlvovioRecommend_TextChanged);
            //
            // cbBERecommend
            //
            cbBERecommend.FormattingEnabled = true;
            resources.ApplyResources(cbBERecommend, "cbBERecommend");
            cbBERecommend.Name = "cbBERecommend";
            cbBERecommend.TextChanged += new EventHandler(cbBERecommend_TextChanged);
            //
            // cbBEInstallExperience
            //
            cbBEInstallExperience.FormattingEnabled = true;
            resources.ApplyResources(cbBEInstallExperience, "cbBEInstallExperience");
            cbBEInstallExperience.Name = "cbBEInstallExperience";
            cbBEInstallExperience.TextChanged += new EventHandler(cbBEInstallExperience_TextChanged);
            //
            // lbBEInstallExperienc
            //
            resources.ApplyResources(lbBEInstallExperienc, "lbBEInstallExperienc");
            lbBEInstallExperienc.Name = "lbBEInstallExperienc";
            //
            // rtbBEExperience
            //
            rtbBEExperience.AcceptsReturn = true;
            resources.ApplyResources(rtbBEExperience, "rtbBEExperience");
            rtbBEExperience.Name = "rtbBEExperience";
            //
            // label3
            //
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            //
            // skipSurveyCheckBox
            //
            resources.ApplyResources(skipSurveyCheckBox, "skipSurveyCheckBox");
            skipSurveyCheckBox.Name = "skipSurveyCheckBox";
            skipSurveyCheckBox.UseCompatibleTextRendering = true;
            skipSurveyCheckBox.UseVisualStyleBackColor = true;
            skipSurveyCheckBox.CheckedChanged += new EventHandler(skipSurveyCheckBox_CheckedChanged);
            //
            // DlgSSRSurvery
            //
            AlreadyShown = true;
            resources.ApplyResources(this, "$this");
            Controls.Add(skipSurveyCheckBox);
            Controls.Add(label3);
            Controls.Add(rtbBEExperience);
            Controls.Add(lbBEInstallExperienc);
            Controls.Add(cbBEInstallExperience);
            Controls.Add(cbBERecommend);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(cbAlvovioRecommend);
            Name = "DlgBESurvery";
            NextButtonText = SSRSeqRes.string_BUTTON_FINISH;
            ShowBack = false;
            ShowCancel = false;
            ResumeLayout(false);
            PerformLayout();
        }

    }
}
