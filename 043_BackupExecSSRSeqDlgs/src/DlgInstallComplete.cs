/*
 * Drives the last page of a setup wizard. OnShow reads flags from the shared data (success,
 * pending reboot, uninstall switch, install mode, Windows Update needed) to pick the messages, the
 * icon and which check boxes appear, and removes leftover cache folders. CheckTelemetryOption
 * decides the telemetry box, and that box decides whether the survey box is offered and whether
 * the button reads Next or Finish. When the button is pressed, OnNext runs the telemetry, readme,
 * Windows Update and reboot steps in that order. Each step acts now, defers through a registry
 * entry when a reboot is checked, or only records the choice in shared data when bSurveyExecute is
 * set.
 */
using BackupExec.SSRSeqDlgs.Telemetry;
using IFrameSDK.CommonOps;
using IFrameSDK.Iframe2;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace BackupExec.SSRSeqDlgs
{
	public class DlgInstallComplete : BaseDialog
	{
		/// <summary>
		/// Set by OnNext when telemetry and survey are both checked outside maintenance mode. The
		/// readme, Windows Update, telemetry and reboot steps then hold back their immediate
		/// actions.
		/// </summary>
		private bool bSurveyExecute;

		private IContainer components;

		private Label lblInstallResultMsg;

		private CheckBox rebootCheckBox;

		private Label lblInstallCompleteMsg;

		private PictureBox pbInstallComplete;

		private CheckBox readmeCheckBox;

		private CheckBox telemetryCheckBox;

		private LinkLabel telemetryLinkLabelWelcome;

		private CheckBox surveyCheckBox;

		private CheckBox windowsUpdateCheckBox;

		private LinkLabel windowsUpdateLinkLabel;

		private FlowLayoutPanel pnlWindowsUpdate;

		/// <summary>
		/// Only the status text is fixed here. Everything else about the page is decided in OnShow.
		/// </summary>
		public DlgInstallComplete()
		{
			InitializeComponent();
			base.StatusText = SSRSeqRes.string_DLGSTATUS_INSTALL_COMPLETE;
		}

		/// <summary>
		/// First hides and unchecks every optional control, so the branches below only turn on what
		/// applies. Back and Cancel are hidden and the button starts as Finish. Returns whatever
		/// the base OnShow returns.
		/// </summary>
		public override int OnShow()
		{
			base.ShowBack = false;
			base.ShowCancel = false;
			rebootCheckBox.Visible = false;
			rebootCheckBox.Checked = false;
			rebootCheckBox.TabStop = false;
			lblInstallResultMsg.Visible = false;
			telemetryCheckBox.Visible = false;
			telemetryCheckBox.Checked = false;
			telemetryLinkLabelWelcome.Visible = false;
			pnlWindowsUpdate.Visible = false;
			pnlWindowsUpdate.Enabled = false;
			windowsUpdateCheckBox.Visible = false;
			windowsUpdateCheckBox.Checked = false;
			windowsUpdateLinkLabel.Visible = false;
			windowsUpdateLinkLabel.Enabled = false;
			// Only the presence of the /SSRMSSRDTOOL: key is tested, here and below. Its value is
			// never read.
			if (m_sharedData.stringDictionary.ContainsKey("/SSRMSSRDTOOL:"))
			{
				lblInstallCompleteMsg.Text = SSRSeqRes.string_DLG_FINISH_SUCCESS_SRD_MSG;
			}
			else
			{
				lblInstallCompleteMsg.Text = SSRSeqRes.string_DLG_FINISH_SUCCESS_MSG;
			}
			base.NextButtonText = SSRSeqRes.string_BUTTON_FINISH;
			bool uninstallSwitch = m_sharedData.stringDictionary.ContainsKey("/UNINSTALL:");
			// The installer return value is copied to SHARED_INT_RETURNCODE, which
			// CheckTelemetryOption reads later in this method.
			int returnCode = m_sharedData.GetInt("BE_INT_INSTALL_RETVAL");
			m_sharedData.SetInt("SHARED_INT_RETURNCODE", returnCode);
			// Failure branch. The uninstall text wins over both interrupted messages because it is
			// assigned last. The readme is never offered, but a reboot is still offered when
			// BOOL_BER_INSTALL_REBOOT is set.
			if (!m_sharedData.GetBool("BOOL_SSR_INSTALL_SUCCESSFUL"))
			{
				if (m_sharedData.stringDictionary.ContainsKey("/SSRMSSRDTOOL:"))
				{
					lblInstallCompleteMsg.Text = SSRSeqRes.string_INSTALLED_INTERRUPTED_SRD_MSG;
				}
				else
				{
					lblInstallCompleteMsg.Text = SSRSeqRes.string_INSTALLED_INTERRUPTED_MSG_BESR;
				}
				if (uninstallSwitch)
				{
					lblInstallCompleteMsg.Text = SSRSeqRes.string_NOT_COMPLETED_UNINSTALL;
				}
				lblInstallResultMsg.Text = "";
				lblInstallResultMsg.Visible = false;
				if (m_sharedData.GetBool("BOOL_BER_INSTALL_REBOOT"))
				{
					rebootCheckBox.TabStop = true;
					rebootCheckBox.Visible = true;
					rebootCheckBox.Checked = true;
				}
				pbInstallComplete.Image = SSRSeqRes.status_bad_48;
				readmeCheckBox.Visible = false;
				readmeCheckBox.TabStop = false;
				readmeCheckBox.Checked = false;
			}
			else
			{
				lblInstallResultMsg.Text = SSRSeqRes.string_INSTALL_COMPLETE;
				// With a reboot pending, the readme box stays checked but its visibility is not
				// changed here. RunReadMe will then register it for after the restart instead of
				// opening it.
				if (m_sharedData.GetBool("BOOL_BER_INSTALL_REBOOT"))
				{
					rebootCheckBox.TabStop = true;
					rebootCheckBox.Visible = true;
					rebootCheckBox.Checked = true;
					readmeCheckBox.Checked = true;
				}
				else
				{
					rebootCheckBox.Visible = false;
					rebootCheckBox.Checked = false;
					readmeCheckBox.Visible = true;
					readmeCheckBox.Checked = true;
				}
				// Windows Update is offered only on success and only when
				// IS_WINODWS_UPDATE_REQUIRED is set. The panel and both of its controls are
				// switched on together.
				if (m_sharedData.GetBool("IS_WINODWS_UPDATE_REQUIRED"))
				{
					pnlWindowsUpdate.Enabled = true;
					pnlWindowsUpdate.Visible = true;
					windowsUpdateCheckBox.Visible = true;
					windowsUpdateCheckBox.Checked = true;
					windowsUpdateLinkLabel.Visible = true;
					windowsUpdateLinkLabel.Enabled = true;
				}
				// On a successful uninstall, the folder from GetMaintenancePath is deleted. The
				// current directory is moved to its parent first, so the process is not sitting
				// inside the folder it deletes. Any failure is only logged, and the success
				// message still shows.
				if (uninstallSwitch)
				{
					readmeCheckBox.Checked = false;
					string text = "";
					try
					{
						text = SSRSeqDlgsSeq.GetMaintenancePath("{BAE0D6D3-3FBA-4CC2-B2D3-E16040495BCA}");
						Logger.Log_Write("Maint Path - " + text);
						Directory.SetCurrentDirectory(Directory.GetParent(text).ToString());
						Directory.Delete(text, recursive: true);
					}
					catch
					{
						Logger.Log_Write("Error while deleting cache folder - " + text);
					}
					lblInstallCompleteMsg.Text = SSRSeqRes.string_UNINSTALL_SUCCESS_MSG;
					readmeCheckBox.Visible = false;
				}
			}
			// With /SSRMSSRDTOOL: the readme is suppressed whatever the outcome, and
			// CreateRunOnceSRDRegistry is called.
			if (m_sharedData.stringDictionary.ContainsKey("/SSRMSSRDTOOL:"))
			{
				readmeCheckBox.Checked = false;
				readmeCheckBox.Visible = false;
				SSRSeqDlgsSeq.CreateRunOnceSRDRegistry(m_sharedData);
			}
			// Deletes the Logs subfolder and then the cache folder, each only when empty. The
			// second test runs after the first delete, so an empty Logs folder no longer counts
			// against its parent. Nothing happens when Logs is absent, and errors are logged, not
			// raised.
			string cacheDirectory = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Alvovio\\Backup Exec\\";
			try
			{
				if (Directory.Exists(cacheDirectory + "Logs\\"))
				{
					if (Directory.GetDirectories(cacheDirectory + "Logs\\").Length == 0 && Directory.GetFiles(cacheDirectory + "Logs\\").Length == 0)
					{
						Directory.Delete(cacheDirectory + "Logs\\", recursive: true);
					}
					if (Directory.GetDirectories(cacheDirectory).Length == 0 && Directory.GetFiles(cacheDirectory).Length == 0)
					{
						Directory.Delete(cacheDirectory, recursive: true);
					}
				}
			}
			catch
			{
				Logger.Log_Write("Error while deleting folder - " + cacheDirectory);
			}
			// The survey depends on the telemetry result, so it is decided afterwards. It needs
			// the telemetry box checked, no maintenance mode and no uninstall switch.
			CheckTelemetryOption();
			surveyCheckBox.Visible = false;
			surveyCheckBox.Checked = false;
			bool isResilientInstallUpgradeInstall = m_sharedData.GetInt("SSR_INSTALL_MODE") == SSRInstallDefines.INT_INSTALL_MAINTENANCE_MODE;
			if (telemetryCheckBox.Checked && !isResilientInstallUpgradeInstall && !uninstallSwitch)
			{
				surveyCheckBox.Visible = true;
				surveyCheckBox.Checked = true;
			}
			else
			{
				surveyCheckBox.Visible = false;
				surveyCheckBox.Checked = false;
			}
			// Keeps the button text and the SURVEYFINISH_CHECKED key in step with the survey box,
			// as surveyCheckBox_CheckedChanged does. Only the key's presence marks the survey as
			// chosen.
			if (surveyCheckBox.Checked)
			{
				base.NextButtonText = SSRSeqRes.string_BUTTON_NEXT;
				m_sharedData.SetString("SURVEYFINISH_CHECKED", "");
			}
			else
			{
				base.NextButtonText = SSRSeqRes.string_BUTTON_FINISH;
				if (m_sharedData.stringDictionary.ContainsKey("SURVEYFINISH_CHECKED"))
				{
					m_sharedData.stringDictionary.Remove("SURVEYFINISH_CHECKED");
				}
			}
			return base.OnShow();
		}

		/// <summary>
		/// Sets telemetryCheckBox in priority order. A true /TELEMETRY_SELECTED: flag checks it and
		/// keeps it hidden. Otherwise, a return code that is neither 0, 3010 nor 1602 shows it
		/// unchecked. Codes 0, 3010 and 1602 leave it as OnShow set it, hidden and unchecked. A
		/// checked box is then cleared by /DISABLETELEMETRY:, and the uninstall switch always
		/// clears it. Example: code 1603 without the flag shows the box unchecked; code 3010 keeps
		/// it hidden.
		/// </summary>
		private void CheckTelemetryOption()
		{
			bool uninstallSwitch = m_sharedData.stringDictionary.ContainsKey("/UNINSTALL:");
			int returnCode = m_sharedData.GetInt("SHARED_INT_RETURNCODE");
			bool installSuccessful = false;
			if (returnCode == 0 || returnCode == 3010)
			{
				installSuccessful = true;
			}
			if (m_sharedData.GetBool("/TELEMETRY_SELECTED:"))
			{
				telemetryCheckBox.Visible = false;
				telemetryCheckBox.Checked = true;
				telemetryLinkLabelWelcome.Visible = false;
			}
			else if (!installSuccessful && returnCode != 1602)
			{
				telemetryCheckBox.Visible = true;
				telemetryCheckBox.Checked = false;
				telemetryLinkLabelWelcome.Visible = true;
			}
			if (telemetryCheckBox.Checked)
			{
				telemetryCheckBox.Checked = !m_sharedData.stringDictionary.ContainsKey("/DISABLETELEMETRY:");
			}
			if (uninstallSwitch)
			{
				Logger.Log_Write("skip telemetry on Uninstall");
				telemetryCheckBox.Checked = false;
			}
		}

		/// <summary>
		/// Acts only when the box is checked, no survey follows, the run is not silent and not an
		/// uninstall. With a reboot checked it calls CreateRunOnceWindowsUpdateRegistry instead of
		/// starting wuapp.exe now. The box state goes to SSR_RUN_WINDOWS_UPDATE in every case.
		/// </summary>
		private void RunWindowsUpdate()
		{
			bool uninstallSwitch = m_sharedData.stringDictionary.ContainsKey("/UNINSTALL:");
			if (!bSurveyExecute && windowsUpdateCheckBox.Checked && !base.Silent && !uninstallSwitch)
			{
				Logger.Log_Write("Executing inside RunWindowsUpdate");
				if (rebootCheckBox.Checked)
				{
					SSRSeqDlgsSeq.CreateRunOnceWindowsUpdateRegistry();
				}
				else
				{
					Process.Start("wuapp.exe");
				}
			}
			m_sharedData.SetBool("SSR_RUN_WINDOWS_UPDATE", windowsUpdateCheckBox.Checked);
		}

		/// <summary>
		/// Uses the same gating as RunWindowsUpdate. The file name comes from GetReadmeFileName for
		/// the /SSRLANG: value.
		/// </summary>
		private void RunReadMe()
		{
			bool uninstallSwitch = m_sharedData.stringDictionary.ContainsKey("/UNINSTALL:");
			if (!bSurveyExecute && readmeCheckBox.Checked && !base.Silent && !uninstallSwitch)
			{
				Logger.Log_Write("Executing inside RunReadMe");
				string result = SSRSeqDlgsSeq.GetReadmeFileName(m_sharedData.GetString("/SSRLANG:"));
				Logger.Log_Write("RunReadMe file name -" + result);
				// The readme path is the /DEST: folder, "Shared" and the file name.
				string runReadmePath = Path.Combine(m_sharedData.GetString("/DEST:"), "Shared", result);
				// The quoted path is written as the BEViewReadme value under the current user's
				// RunOnce key, so it opens at the next logon. Without a reboot, the file is opened
				// now through its file association.
				if (rebootCheckBox.Checked)
				{
					CRegOps regOps = new CRegOps();
					Logger.Log_Write("RunOnce Key created - " + runReadmePath);
					regOps.WriteRegValue("\"" + runReadmePath + "\"", "BEViewReadme", "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\RunOnce", RegistryHive.CurrentUser, "");
				}
				else
				{
					Process.Start(runReadmePath);
				}
			}
			// Both choices are recorded even when nothing was launched.
			m_sharedData.SetBool("SSR_SHOW_README", readmeCheckBox.Checked);
			m_sharedData.SetBool("SSR_REBOOT_CHECKED", rebootCheckBox.Checked);
		}

		/// <summary>
		/// Writes a current-user RunOnce entry that runs regsvr32 silently on SpnRegister.dll in
		/// the Agent folder under /DEST:. RebootSystem calls it on every OnNext, whatever the check
		/// boxes say. The path is built by plain concatenation, so /DEST: must end with a
		/// separator. Errors are only logged.
		/// </summary>
		private void RegisterSpnDll()
		{
			try
			{
				CRegOps regOps = new CRegOps();
				string spndllpath = m_sharedData.GetString("/DEST:") + string.Format("Agent\\", new object[0]) + "SpnRegister.dll";
				Logger.Log_Write("RunOnce Key created SpnRegister.dll registration - " + spndllpath);
				regOps.WriteRegValue("regsvr32 /s \"" + spndllpath + "\"", "SpnRegistration", "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\RunOnce", RegistryHive.CurrentUser, "");
			}
			catch (Exception ex)
			{
				Logger.Log_Write(ex.Message);
			}
		}

		/// <summary>
		/// Interactive with no survey: logs, calls Log_ShutDownAndWait(10000) and reboots. Any
		/// other case first stores true in SSR_REBOOT_CHECKED.
		/// </summary>
		private void RebootSystem()
		{
			RegisterSpnDll();
			if (rebootCheckBox.Checked)
			{
				if (!bSurveyExecute && !base.Silent)
				{
					Logger.Log_Write("The installation process detected a reboot is required.");
					Logger.Log_Write("The REBOOT switch was detected. A system restart has been initiated.");
					Logger.Log_ShutDownAndWait(10000);
					CMiscOps.MISC_RebootSystem();
				}
				else
				{
					m_sharedData.SetBool("SSR_REBOOT_CHECKED", rebootCheckBox.Checked);
				}
				// A silent run reboots only with /BOOT:, and does so at once unless a survey
				// follows outside minor-upgrade mode, which stores true instead. Without /BOOT: it
				// stores false and warns. An unchecked box only logs a warning.
				if (base.Silent)
				{
					if (m_sharedData.stringDictionary.ContainsKey("/BOOT:"))
					{
						Logger.Log_Write("The installation process detected a reboot is required.");
						Logger.Log_Write("The REBOOT switch was detected. A system restart has been initiated.");
						if (!bSurveyExecute || m_sharedData.GetInt("SSR_INSTALL_MODE") == SSRInstallDefines.INT_INSTALL_MINOR_UPGRADE_MODE)
						{
							Logger.Log_ShutDownAndWait(10000);
							CMiscOps.MISC_RebootSystem();
						}
						else
						{
							Logger.Log_Write("REBOOT after survey dialog");
							m_sharedData.SetBool("SSR_REBOOT_CHECKED", true);
						}
					}
					else
					{
						Logger.Log_Warning("The installation process detected a reboot is required to complete the operation.");
						m_sharedData.SetBool("SSR_REBOOT_CHECKED", false);
					}
				}
			}
			else
			{
				Logger.Log_Warning("The installation process detected a reboot is required to complete the operation.");
			}
		}

		/// <summary>
		/// bSurveyExecute must be set before the four steps read it. The readme and Windows Update
		/// steps must finish before RebootSystem may restart the machine. Always returns 0.
		/// </summary>
		public override int OnNext()
		{
			bool isResilientInstallUpgradeInstall = false;
			if (m_sharedData.GetInt("SSR_INSTALL_MODE") == SSRInstallDefines.INT_INSTALL_MAINTENANCE_MODE)
			{
				isResilientInstallUpgradeInstall = true;
			}
			bSurveyExecute = (!isResilientInstallUpgradeInstall && telemetryCheckBox.Checked && surveyCheckBox.Checked);
			RunFinalTelemetry();
			RunReadMe();
			RunWindowsUpdate();
			RebootSystem();
			return 0;
		}

		public override bool Pass()
		{
			return false;
		}

		private string GetLogPath()
		{
			string str = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
			if (!str.EndsWith("\\"))
			{
				str += "\\";
			}
			return str + "Gardetec\\Gardetec System Recovery\\Logs\\";
		}

		private void lnkReadme_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			string str = m_sharedData.GetString("INST_BER_INSTALL_PATH");
			str = Path.Combine(str, "Shared", "Readme.htm");
			Process.Start(str);
		}

		/// <summary>
		/// On a minor upgrade, TelemetryStatus is only read, and data is sent if it already reads
		/// TRUE. Any other mode writes TRUE or FALSE from the check box.
		/// </summary>
		private void RunFinalTelemetry()
		{
			CRegOps registryOp = new CRegOps();
			bool uninstallSwitch = m_sharedData.stringDictionary.ContainsKey("/UNINSTALL:");
			if (!uninstallSwitch)
			{
				if (m_sharedData.GetInt("SSR_INSTALL_MODE") == SSRInstallDefines.INT_INSTALL_MINOR_UPGRADE_MODE)
				{
					Logger.Log_Write("Minor Upgrade/Build to build upgrade, so not touching the registry");
					try
					{
						string status = "";
						registryOp.ReadRegValue(ref status, "TelemetryStatus", "SOFTWARE\\Gardetec\\Gardetec System Recovery", RegistryHive.LocalMachine, "");
						if (status == "TRUE")
						{
							Logger.Log_Write("Minor Upgrade - User Opt-in for Telemetry..");
							new SSRTelemetry(m_sharedData).TransmitTelemetry();
						}
					}
					catch (Exception ex)
					{
						Logger.Log_Write(ex.Message);
					}
				}
				else
				{
					string status2 = "FALSE";
					if (telemetryCheckBox.Checked)
					{
						status2 = "TRUE";
						Logger.Log_Write("Telemetry registry key setting.");
					}
					registryOp.WriteRegValue(status2, "TelemetryStatus", "SOFTWARE\\Gardetec\\Gardetec System Recovery", RegistryHive.LocalMachine, "");
				}
			}
			// Sends telemetry when the box is checked, no survey follows and this is not an
			// uninstall.
			if (!bSurveyExecute && telemetryCheckBox.Checked && !uninstallSwitch)
			{
				Logger.Log_Write("User Opt-in for Telemetry..");
				new SSRTelemetry(m_sharedData).TransmitTelemetry();
			}
			// On uninstall, both telemetry values are removed, and deleting a value that is
			// missing raises no error. If the key itself is missing, OpenSubKey returns null, and
			// the resulting exception is caught and logged.
			if (uninstallSwitch)
			{
				try
				{
					RegistryKey subKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Gardetec\\Gardetec System Recovery", true);
					subKey.DeleteValue("TelemetryID", false);
					subKey.DeleteValue("TelemetryStatus", false);
				}
				catch (Exception ex2)
				{
					Logger.Log_Write("Exception while deleting telemetry values. " + ex2.Message);
				}
			}
		}

		/// <summary>
		/// Shows the telemetry explanation in an information box. The handler is attached in
		/// InitializeComponent.
		/// </summary>
		private void telemetryLinkLabelWelcome_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			MessageBox.Show(SSRSeqRes.string_TELEMETRY_INFO, SSRSeqRes.string_PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		/// <summary>
		/// Also fires when OnShow changes Checked, so code and user changes update the button text
		/// and SURVEYFINISH_CHECKED alike.
		/// </summary>
		private void surveyCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			if (surveyCheckBox.Checked)
			{
				base.NextButtonText = SSRSeqRes.string_BUTTON_NEXT;
				m_sharedData.SetString("SURVEYFINISH_CHECKED", "");
				return;
			}
			base.NextButtonText = SSRSeqRes.string_BUTTON_FINISH;
			if (m_sharedData.stringDictionary.ContainsKey("SURVEYFINISH_CHECKED"))
			{
				m_sharedData.stringDictionary.Remove("SURVEYFINISH_CHECKED");
			}
		}

		/// <summary>
		/// Shows the Windows Update text in an information box.
		/// </summary>
		private void windowsUpdateLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			MessageBox.Show(SSRSeqRes.string_MICROSOFT_WINDOWS_UPDATE, SSRSeqRes.string_PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		/// <summary>
		/// Designer components are disposed only on explicit disposal, then the base class releases
		/// the rest.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. Texts and positions come from the form's resources. The icon starts as
		/// Success_48_v1, and OnShow swaps it on failure. The Windows Update box and link sit
		/// inside pnlWindowsUpdate, and only the two links and the survey box get event handlers.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BackupExec.SSRSeqDlgs.DlgInstallComplete));
			this.lblInstallResultMsg = new System.Windows.Forms.Label();
			this.rebootCheckBox = new System.Windows.Forms.CheckBox();
			this.lblInstallCompleteMsg = new System.Windows.Forms.Label();
			this.pbInstallComplete = new System.Windows.Forms.PictureBox();
			this.readmeCheckBox = new System.Windows.Forms.CheckBox();
			this.telemetryCheckBox = new System.Windows.Forms.CheckBox();
			this.telemetryLinkLabelWelcome = new System.Windows.Forms.LinkLabel();
			this.surveyCheckBox = new System.Windows.Forms.CheckBox();
			this.windowsUpdateCheckBox = new System.Windows.Forms.CheckBox();
			this.windowsUpdateLinkLabel = new System.Windows.Forms.LinkLabel();
			this.pnlWindowsUpdate = new System.Windows.Forms.FlowLayoutPanel();
			((System.ComponentModel.ISupportInitialize)(this.pbInstallComplete)).BeginInit();
			this.pnlWindowsUpdate.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblInstallResultMsg
			// 
			resources.ApplyResources(this.lblInstallResultMsg, "lblInstallResultMsg");
			this.lblInstallResultMsg.Name = "lblInstallResultMsg";
			// 
			// rebootCheckBox
			// 
			resources.ApplyResources(this.rebootCheckBox, "rebootCheckBox");
			this.rebootCheckBox.Name = "rebootCheckBox";
			this.rebootCheckBox.UseVisualStyleBackColor = true;
			// 
			// lblInstallCompleteMsg
			// 
			resources.ApplyResources(this.lblInstallCompleteMsg, "lblInstallCompleteMsg");
			this.lblInstallCompleteMsg.Name = "lblInstallCompleteMsg";
			// 
			// pbInstallComplete
			// 
			this.pbInstallComplete.Image = global::BackupExec.SSRSeqDlgs.SSRSeqRes.Success_48_v1;
			resources.ApplyResources(this.pbInstallComplete, "pbInstallComplete");
			this.pbInstallComplete.Name = "pbInstallComplete";
			this.pbInstallComplete.TabStop = false;
			// 
			// readmeCheckBox
			// 
			resources.ApplyResources(this.readmeCheckBox, "readmeCheckBox");
			this.readmeCheckBox.Name = "readmeCheckBox";
			this.readmeCheckBox.UseCompatibleTextRendering = true;
			this.readmeCheckBox.UseVisualStyleBackColor = true;
			// 
			// telemetryCheckBox
			// 
			resources.ApplyResources(this.telemetryCheckBox, "telemetryCheckBox");
			this.telemetryCheckBox.Name = "telemetryCheckBox";
			this.telemetryCheckBox.UseVisualStyleBackColor = true;
			// 
			// telemetryLinkLabelWelcome
			// 
			resources.ApplyResources(this.telemetryLinkLabelWelcome, "telemetryLinkLabelWelcome");
			this.telemetryLinkLabelWelcome.Name = "telemetryLinkLabelWelcome";
			this.telemetryLinkLabelWelcome.TabStop = true;
			this.telemetryLinkLabelWelcome.UseCompatibleTextRendering = true;
			this.telemetryLinkLabelWelcome.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.telemetryLinkLabelWelcome_LinkClicked);
			// 
			// surveyCheckBox
			// 
			resources.ApplyResources(this.surveyCheckBox, "surveyCheckBox");
			this.surveyCheckBox.Name = "surveyCheckBox";
			this.surveyCheckBox.UseCompatibleTextRendering = true;
			this.surveyCheckBox.UseVisualStyleBackColor = true;
			this.surveyCheckBox.CheckedChanged += new System.EventHandler(this.surveyCheckBox_CheckedChanged);
			// 
			// windowsUpdateCheckBox
			// 
			resources.ApplyResources(this.windowsUpdateCheckBox, "windowsUpdateCheckBox");
			this.windowsUpdateCheckBox.BackColor = System.Drawing.SystemColors.Window;
			this.windowsUpdateCheckBox.Name = "windowsUpdateCheckBox";
			this.windowsUpdateCheckBox.UseVisualStyleBackColor = false;
			// 
			// windowsUpdateLinkLabel
			// 
			resources.ApplyResources(this.windowsUpdateLinkLabel, "windowsUpdateLinkLabel");
			this.windowsUpdateLinkLabel.BackColor = System.Drawing.SystemColors.Window;
			this.windowsUpdateLinkLabel.Name = "windowsUpdateLinkLabel";
			this.windowsUpdateLinkLabel.TabStop = true;
			this.windowsUpdateLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.windowsUpdateLinkLabel_LinkClicked);
			// 
			// pnlWindowsUpdate
			// 
			this.pnlWindowsUpdate.BackColor = System.Drawing.Color.Transparent;
			this.pnlWindowsUpdate.Controls.Add(this.windowsUpdateCheckBox);
			this.pnlWindowsUpdate.Controls.Add(this.windowsUpdateLinkLabel);
			resources.ApplyResources(this.pnlWindowsUpdate, "pnlWindowsUpdate");
			this.pnlWindowsUpdate.Name = "pnlWindowsUpdate";
			// 
			// DlgInstallComplete
			// 
			this.AlreadyShown = true;
			this.Controls.Add(this.pnlWindowsUpdate);
			this.Controls.Add(this.surveyCheckBox);
			this.Controls.Add(this.telemetryLinkLabelWelcome);
			this.Controls.Add(this.telemetryCheckBox);
			this.Controls.Add(this.readmeCheckBox);
			this.Controls.Add(this.lblInstallResultMsg);
			this.Controls.Add(this.rebootCheckBox);
			this.Controls.Add(this.lblInstallCompleteMsg);
			this.Controls.Add(this.pbInstallComplete);
			this.Name = "DlgInstallComplete";
			resources.ApplyResources(this, "$this");
			((System.ComponentModel.ISupportInitialize)(this.pbInstallComplete)).EndInit();
			this.pnlWindowsUpdate.ResumeLayout(false);
			this.pnlWindowsUpdate.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
