using System;
using VPro.GaldaLia.Resources;
using System.Drawing;
using System.Windows.Forms;

using UI.Forms;
using VProAuto;
using VProObj;

namespace VPro.GaldaLia
{
	/// <summary>
	/// Options dialog for one agent connection; pages are added in the order they appear in the
	/// page list, and optional pages are skipped by licence or capability.
	/// </summary>
	public class RADOptions : RandomAccessDialog
	{
		System.ComponentModel.IContainer components;
		string host;
		protected VProConnection m_Connection;
		IProtectorAuto protector;

		/// <summary>
		/// Constructor - initializes form
		/// </summary>
		public RADOptions(VProConnection vProConn, string host)
		{
			InitializeComponent();

			m_Connection = vProConn;
			if (vProConn != null)
				this.protector = vProConn.Protector;
			this.host = host;

			// UnauthorizedAccessException from any page constructor stops all later pages from
			// being added, so the dialog may open with only the first few pages.
			try
			{
				base.AddPage(new RADPageOptionsGeneral(this, m_Connection));
					
				//We need to create performance page visually no matter if client is licensed for this feature.
				//If we don't add this page to the wizard it will not be localized.
				RandomAccessDialogPage page2 = new RADPageOptionsPerf(m_Connection);
				base.AddPage(page2);

				try
				{
					// The read only probes for permission; the value is discarded and any other
					// failure, including an invalid cast when protector is null or lacks the
					// interface, is ignored.
					bool t = ((IProtectorAuto2)protector).TrayVisibility;
				}
				catch (System.UnauthorizedAccessException ex)
				{
					Result r = new Result("ERR_MSG_NO_PERMISSIONS");
					VProUtils.ShowErrorMessage(this.Handle, 
						StringTable.GetString("TITLE_ERROR"),r,
						ex.Message,VProUtils.MessageFlags.Error);
				}
				catch
				{
				}

				// Check the missed backup page is hidden or not from the VPAPI, Standard or User level
				try
				{
					// Same probe as above for the missed backup setting; the result is unused and
					// only the permission error is reported.
					bool isMissedBackupVisible = ((IProtectorAuto4)protector).MissedBackupVisibility;
				}
				catch (System.UnauthorizedAccessException ex)
				{
					Result r = new Result("ERR_MSG_NO_PERMISSIONS");
					VProUtils.ShowErrorMessage(this.Handle, 
						StringTable.GetString("TITLE_ERROR"),r,
						ex.Message,VProUtils.MessageFlags.Error);
				}
				catch
				{
				}

				base.AddPage(new RADPageOptionsTray(m_Connection));
				LicensingAbilities licensingAbilities = new LicensingAbilities(m_Connection);
				if (licensingAbilities.IsFileAndFolderBackupEnabled)
				{
					try
					{
						// Extension groups are only offered for the local computer; if reading
						// them throws, the page is silently left out.
						if (m_Connection!=null && m_Connection.IsLocalComputer)
						{
							ProtectorUtils.GetExtensionGroups(protector);
							base.AddPage(new RADPageOptionsExtGroups(m_Connection));
						}
					}
					catch{}
				}

				// External drives managment is available for both standalone and enterprise versions of vPro
				base.AddPage(new RADPageOptionsExternalDrives(m_Connection));

				if(new LicensingAbilities(m_Connection).IsOffsiteCopyEnabled)
				{
					RandomAccessDialogPage page = new RADPageOptionsFtp(this, m_Connection);
					base.AddPage(page);
				}

				base.AddPage(new RADPageOptionsNotLog(m_Connection));
				base.AddPage(new RADPageOptionsNotEvt(m_Connection));
				base.AddPage(new RADPageOptionsNotSMTP(m_Connection));
				try
				{
					// The SNMP page is added only when traps are enabled; an older protector
					// without the interface throws and the page is skipped.
					if(((IProtectorAuto2)protector).IsSNMPTrapEnabled())
						base.AddPage(new RADPageOptionsNotSNMP(m_Connection));
				}
				catch{}
			}
			catch(System.UnauthorizedAccessException ex)
			{
				Result r = new Result("ERR_MSG_NO_PERMISSIONS");
				VProUtils.ShowErrorMessage(this.Handle, 
					StringTable.GetString("TITLE_ERROR"),r,
					ex.Message,VProUtils.MessageFlags.Error);
			}
			catch(Exception ex)
			{
				VProUtils.ShowErrorMessage( Handle
					,this.Text
					,StringTable.GetString("ERR_AGENT_PROPERTIES")
					,ex.Message, VProUtils.MessageFlags.Error 
					);
			}
		}

		/// <summary>
		/// Localizes dialog
		/// </summary>
		public override void LocalizeText()
		{
			base.LocalizeText();

			// host is appended directly with no separator, so the caption relies on the resource
			// string ending suitably.
			Text = StringTable.GetString("TITLE_OPTIONS") + host;
			FinishButtonText = StringTable.GetString("BUTTON_OK");
		}

		public override string ContextHelpTopicID { get { return "tasks_options.htm"; } }

		/// <summary>
		/// Disposes controls
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose( disposing );
		}

		#region Designer code

		void InitializeComponent()
		{
			//
			// this
			//
			SuspendLayout();
			//
			// RADOptions
			//
			ClientSize = new System.Drawing.Size(657, 503);
			ContentPanelMinWidth = 300;
			MinimumSize = new System.Drawing.Size(640, 530); // min usable size for all pages
			Name = "RADOptions";
			ShowApplyButton = true;
			ShowCancelButton = true;
			ResumeLayout(false);
		}
		#endregion

	}
}
