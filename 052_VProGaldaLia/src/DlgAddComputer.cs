/*
 * Collects one or more computer names in a text box, either typed or filled in by Browse. When
 * directory services are enabled, Browse opens DlgComputerBrowser and writes its chosen names back
 * joined by ';'; otherwise an object picker returns a single name. OK is enabled only while the
 * box holds text. Clicking OK rejects forbidden host name characters unless the text parses as an
 * IP address, and rewrites ipv6-literal.net names to colon form. Callers then read MachineList and
 * ConnectToComputer.
 */
using System;
using System.Collections;
using System.Net;
using System.Windows.Forms;
using UI.Forms;
using PqActiveDirectory;
using VPro.Resources;
using ObjectPicker;

namespace VPro.GaldaLia
{
	/// <summary>
	/// A dialog box for adding a single computer.
	/// </summary>
	public partial class DlgAddComputer : BaseDialog
	{
		bool m_bAllowMultiSelect = false;

		/// <summary>
		/// Default constructor
		/// </summary>
		public DlgAddComputer()
		{
			InitializeComponent();
			LoadStrings();
		}

		/// <summary>
		/// Nothing to do.
		/// </summary>
		public override void LocalizeText()
		{
		}

		private void LoadStrings()
		{
			this.Text = StringTable.GetString("TITLE_ADDCOMPUTERSFORM");
			this.m_lblPrompt.Text = StringTable.GetString("LABEL_SELECT_COMPUTER");
			this.btnBrowse.Text = StringTable.GetString("BUTTON_BROWSE");
			this.m_ckbxConnect.Text = StringTable.GetString("CKBX_REMOTE_CONNECT_TO_COMPUTER");
			this.btnOk.Text = StringTable.GetString("BUTTON_OK");
			this.btnCancel.Text = StringTable.GetString("BUTTON_CANCEL");
		}

		private void DlgAddComputer_Activated(object sender, EventArgs e)
		{
			tbComputers.Focus();
		}

		private void DlgAddComputer_Load(object sender, System.EventArgs e)
		{
			// Null arguments are fine because the handler ignores them; this sets OK's initial
			// state from the starting text.
			txbxComputers_TextChanged(null, null);
		}

		private void rbtnLocalComputer_Click(object sender, EventArgs e)
		{
			tbComputers.Enabled = false;
			btnBrowse.Enabled = false;
			btnOk.Enabled = true;
		}

		private void rbtnAnotherComputer_Click(object sender, EventArgs e)
		{
			tbComputers.Enabled = true;
			btnBrowse.Enabled = true;

			btnOk.Enabled = (tbComputers.Text.Length > 0);
		}

		private void txbxComputers_TextChanged(object sender, System.EventArgs e)
		{
			btnOk.Enabled = (tbComputers.Text.Length > 0);
		}

		private void btnBrowse_Click(object sender, EventArgs e)
		{
			if (ActiveDirectoryConfig.IsDsEnabled())
			{
				DlgComputerBrowser dlg = new DlgComputerBrowser();
				dlg.AllowMultiSelect = this.AllowMultiSelect;
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					// Only a non-empty selection replaces the text box contents.
					if (dlg.SelectedMachines.Count > 0)
					{
						this.MachineList = dlg.SelectedMachines;
					}
				}
			}
			else
			{
				// A picker failure is shown as an alert and leaves the existing text untouched.
				try
				{
					IObjectPick clsPicker = new ObjectPickClass();
					string strComputerSelected = clsPicker.Select((uint)(int)this.Handle, (uint)ObjectType.Computers);
					tbComputers.Text = strComputerSelected;
				}
				catch (Exception ex)
				{
					AlertDialog.Show(ex.Message);
				}
			}
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			// Invalid host name characters
			string sHostNameInvalidChars = "` ~!@#$^&*()=+[]{}\\|:\'\",<>/?";

			// ':' is in the invalid set, so IPv6 addresses land here and pass via TryParse. ';',
			// '.' and '-' are absent, so a semicolon-separated list of names also passes.
			if (tbComputers.Text.IndexOfAny(sHostNameInvalidChars.ToCharArray()) != -1)
			{
				// check if this could be a valid IP address.
				IPAddress ipOut;
				if (IPAddress.TryParse(tbComputers.Text, out ipOut))
				{
					DialogResult = DialogResult.OK;
				}
				else
				{
					// this is an invalid string not an IP address.
					AlertDialog.Show(
						(StringTable.Format("COMPUTERBROWSER_ERR_INVALIDNAME", 
													sHostNameInvalidChars.Substring(0, sHostNameInvalidChars.Length - 1),
													sHostNameInvalidChars.Substring(sHostNameInvalidChars.Length - 1))),
													this.Text,
													MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
			else if (tbComputers.Text.Length == 0)
			{
				AlertDialog.Show(StringTable.GetString("ERR_NAME_REQUIRED"),
												this.Text,
												MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}

			else
			{
				if (tbComputers.Text.Contains("ipv6-literal.net"))
				{
					// For example, "fe80--1.ipv6-literal.net" keeps "fe80--1", which becomes
					// "fe80::1".
					String[] sStrArr = tbComputers.Text.Split('.');
					tbComputers.Text = (sStrArr[0].Replace('-', ':'));
				}
				DialogResult = DialogResult.OK;
				this.Close();
			}
		}

		/// <summary>
		/// Gets or sets the list of machines selected in the dialog or entered by the user
		/// </summary>
		public ArrayList MachineList
		{
			get
			{
				ArrayList arr = new ArrayList();
				// "pc1;pc2" yields two entries, while an empty box yields one empty string.
				arr.AddRange(tbComputers.Text.Split(';'));
				return arr;
			}
			set
			{
				string strMachs = "";
			
				// ["pc1","pc2"] builds "pc1;pc2;", then the trailing ';' is cut; an empty list
				// leaves the text as it was.
				foreach (string mach in value)
				{
					strMachs += (mach + ";");
				}

				if (strMachs.Length > 0)
				{
					tbComputers.Text = strMachs.Remove(strMachs.Length - 1, 1); // remove the extra ';'
				}
			}
		}

		public bool ConnectToComputer
		{
			get
			{
				// The box is checked by default in the designer.
				return m_ckbxConnect.Checked;
			}
		}

		[System.ComponentModel.Description("Whether to allow multi-select when the Browse button is clicked.")]
		public bool AllowMultiSelect
		{
			get
			{
				return m_bAllowMultiSelect;
			}
			set
			{
				// Only read when Browse passes it on to the browser dialog.
				m_bAllowMultiSelect = value;
			}
		}
	}
}
