/*
 * Lets the user edit an OpenStorage destination: choose a plugin, a server, network credentials
 * and a logical storage unit (LSU), then write them back into the location passed in. On load, the
 * fields are filled from that location when it is an IOstLocation. Picking a plugin lists the
 * servers known for it from the destination list, and picking a server can supply stored
 * credentials. The LSU list is fetched from the connection only when plugin, server, user and
 * password differ from those of the last fetch. OK is enabled only while an LSU is chosen.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using VProObj;
using VPro.Resources;
using UI.Forms;
using Security;

namespace VPro.GaldaLia
{
	public partial class DlgOpenStorageDestination : BaseDialog
	{
		#region Variables

		/// <summary>
		/// The location being edited; it is changed in place, and only from OKButton_Click.
		/// </summary>
		private IImageLocation m_loc;
		private VProConnection m_Connection;
		/// <summary>
		/// Key built from plugin, server, user and password at the last LSU fetch;
		/// ReadLsuListAsNeeded fetches again only when a freshly built key does not SecureEquals
		/// this one.
		/// </summary>
		private System.Security.SecureString m_sAuthKey = new System.Security.SecureString();
		/// <summary>
		/// Known destinations; they supply the server names for a plugin and default credentials
		/// for a chosen server.
		/// </summary>
		private List<IImageLocation> m_lDest;

		#endregion

		#region Constructor

		public DlgOpenStorageDestination(VProConnection conn, IImageLocation loc, List<IImageLocation> lDest)
		{
            m_Connection = conn;
            m_loc = loc;
            m_lDest = lDest;
            // The controls exist only after InitializeComponent, so every property set below must
            // come after it; both Require flags start false, so OK skips its empty-field checks
            // unless a caller sets them.
            InitializeComponent();
            RequireUsername = false;
            RequirePassword = false;
			m_networkCredentialsUserControl.Protector = m_Connection.Protector;
            m_networkCredentialsUserControl.GroupBoxText = StringTable.GetString("GBX_LOGON_CREDENTIALS");
            LoadStrings();
		}

		#endregion

		#region Overrides

		/// <summary>
		/// Left empty; the texts are loaded once by LoadStrings from the constructor.
		/// </summary>
		public override void LocalizeText()
		{

		}

		#endregion

		#region Methods

		/// <summary>
		/// Replaces the designer's starred placeholder texts with string-table entries.
		/// </summary>
		private void LoadStrings()
		{
			Text = StringTable.GetString("TITLE_OPEN_STORAGE_DESTINATION");
			m_lCredentialsDescription.Text = StringTable.GetString("LABEL_OPEN_STORAGE_CREDENTIALS_DESC");
			m_lblPlugin.Text = StringTable.GetString("LABEL_OPEN_STORAGE_PLUGIN");
			m_lblServer.Text = StringTable.GetString("LABEL_SERVERNAME");
			m_lblLsu.Text = StringTable.GetString("LABEL_LOGICAL_STORAGE_UNIT");

		    m_lblLSUInfo.Text = StringTable.GetString("LABEL_OPEN_STORAGE_LSU_INFO");

			m_btnOK.Text = StringTable.GetString("BUTTON_OK");
			m_btnCancel.Text = StringTable.GetString("BUTTON_CANCEL");
		}

        #endregion

        #region Properties

        public bool RequireUsername { get; set; }

        public bool RequirePassword { get; set; }

        /// <summary>
        /// Setting this after construction replaces the title that LoadStrings set.
        /// </summary>
        public string Title
        {
            set
            {
                Text = value;
            }
        }

        public string Description
        {
            set
            {
                m_lCredentialsDescription.Text = value;
            }
        }

        private string Plugin
        {
            get
            {
                return m_cbxPlugin.Text;
            }
        }

        private string Server
        {
            get
            {
                return m_cbxServer.Text;
            }
        }

        private string Username
        {
            get
            {
                return m_networkCredentialsUserControl.UserName;
            }
            set
            {
                m_networkCredentialsUserControl.UserName = value;
            }
        }

        /// <summary>
        /// The setter selects only a value already among the items; a saved LSU the last query did
        /// not return stays unselected, so OK stays disabled.
        /// </summary>
        private string Lsu
        {
            get
            {
                return m_cbxLsu.Text;
            }
            set
            {
                int index = m_cbxLsu.Items.IndexOf(value);
                if (index != -1)
                {
                    m_cbxLsu.SelectedIndex = index;
                }
            }
        }

        #endregion

        #region Overrides

        public override string ContextHelpTopicID
		{
			get
			{
				return "openstorage_options.htm";
			}
		}

		#endregion

		#region Events

		/// <summary>
		/// Order matters: the plugin combo is filled first so servers can be listed, and
		/// credentials are set before the server text so the LSU query uses them. The LSU list is
		/// read before the saved LSU is selected, because the Lsu setter matches only existing
		/// items. Errors are shown and the dialog stays open.
		/// </summary>
		private void DlgOpenStorageDestination_Load(object sender, EventArgs e)
		{
			try
			{
				IOstLocation loc = m_loc as IOstLocation;
                if (loc != null)
                {
                    VProUtils.PopulatePluginCombobox(m_cbxPlugin, m_Connection, loc.OstPluginName);
                    Username = loc.NetworkUser;
                    m_networkCredentialsUserControl.SetPassword(loc.EncryptedPassword);
                    m_cbxServer.Text = loc.ServerName;

                    // Guarded because ReadLsuListAsNeeded alerts the user when the server is
                    // empty.
                    if (!string.IsNullOrEmpty(Server))
                    {
                        //Auto populate LSU list based on authentication information.
                        ReadLsuListAsNeeded();
                    }
                    if (!string.IsNullOrEmpty(loc.LSU))
                        Lsu = loc.LSU;
                }

                UpdateOKButton();
			}
			catch (Exception ex)
			{
				ProtectorUtils.OutputDebugInfo(ex, "DlgOpenStorageDestination.DlgOpenStorageDestination_Load");
				AlertDialog.ShowError(Text, StringTable.GetString("TITLE_ERROR"), ex, this);
			}
		}

		/// <summary>
		/// When m_loc is not an IOstLocation, this closes with OK and writes nothing back.
		/// </summary>
		private void OKButton_Click(object sender, EventArgs e)
		{
            if (RequireUsername && ((Username == null) || (Username.Length == 0)))
            {
                AlertDialog.Show(this, StringTable.GetString("UIM_ERR_MUST_ENTER_USERNAME"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (RequirePassword && m_networkCredentialsUserControl.IsPasswordNullOrEmpty)
            {
                AlertDialog.Show(this, StringTable.GetString("UIM_ERR_MUST_ENTER_PASSWORD"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            IOstLocation loc = m_loc as IOstLocation;
            if (loc != null)
            {
                loc.OstPluginName = m_cbxPlugin.Text;
                loc.ServerName = m_cbxServer.Text;
                loc.LSU = m_cbxLsu.Text;

                loc.NetworkUser = Username;
                // The password is saved in the form the credential control holds: its encrypted
                // value, or otherwise the plain text of the secure password.
                if (m_networkCredentialsUserControl.IsPasswordEncrypted)
                {
                    loc.EncryptedPassword = m_networkCredentialsUserControl.EncryptedPwd;
                }
                else
                {
                    loc.NetworkPassword = m_networkCredentialsUserControl.SecurePwd.ToPlainString();
                }
            }

			DialogResult = DialogResult.OK;
            Close();
		}

		private void CancelButton_Click(object sender, EventArgs e)
		{
            DialogResult = DialogResult.Cancel;
            Close();
		}

		/// <summary>
		/// Refreshes the list just before it opens so it matches the current inputs; no query is
		/// made if they are unchanged.
		/// </summary>
		private void Lsu_DropDown(object sender, EventArgs e)
		{
		    ReadLsuListAsNeeded();
		    UpdateOKButton();
		}

        private void Lsu_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReadLsuListAsNeeded();
            UpdateOKButton();
        }

		/// <summary>
		/// Returns false after clearing the LSUs, alerting and focusing the server box when no
		/// server is given, and true otherwise, even if the fetch failed. The cached key is
		/// replaced before fetching, so a failed fetch is not retried until plugin, server, user or
		/// password changes.
		/// </summary>
		private bool ReadLsuListAsNeeded()
		{
            if (string.IsNullOrEmpty(Server))
            {
                m_cbxLsu.Items.Clear();
                AlertDialog.ShowError(Text, StringTable.GetString("ERR_MUST_ENTER_SERVER"), this);
                m_cbxServer.Focus();
                return false;
            }

            var sAuthKey = UIMainUtils.BuildSecureAuthenticationKey(Plugin, Server, Username, m_networkCredentialsUserControl.SecurePwd);
            if (!sAuthKey.SecureEquals(m_sAuthKey))
			{
				Cursor = Cursors.WaitCursor;

				// Each key is owned by exactly one place: the old cached key is disposed here, and
				// a new key that is not kept is disposed in the else branch.
				m_sAuthKey.Dispose();
				m_sAuthKey = null;
				m_sAuthKey = sAuthKey;

				// clear the list
				m_cbxLsu.Items.Clear();

				try
				{
                    // The encrypted password is passed when the control holds one, and an empty
                    // string otherwise; the secure password is passed in both cases.
                    List<IOstLsuInfo> lResults = m_Connection.GetOstLsus(Plugin, Server, Username,
                        m_networkCredentialsUserControl.IsPasswordEncrypted ? m_networkCredentialsUserControl.EncryptedPwd : string.Empty, m_networkCredentialsUserControl.SecurePwd);
					if (lResults != null)
					{
                        //populate the logical storage units combo box
						foreach (IOstLsuInfo lsu in lResults)
							m_cbxLsu.Items.Add(lsu.Name);
					}
				}
				catch (Exception ex)
				{
					ProtectorUtils.OutputDebugInfo(ex, "DlgOpenStorageDestination.ReadLsuListAsNeeded");
					AlertDialog.ShowError(Text, StringTable.GetString("ESX_VERIFY_CREDENTIALS"), ex, this);
				}

				// Reached after the catch as well, so the wait cursor is cleared even when the
				// fetch fails.
				Cursor = Cursors.Default;
			}
			else
            {
                sAuthKey.Dispose();
                sAuthKey = null;
            }
			return true;
		}

        /// <summary>
        /// Rebuilds the server list with each distinct server name among the destinations for the
        /// chosen plugin; duplicates are skipped by exact Items.Contains matching. The server text
        /// itself is not cleared.
        /// </summary>
        private void Plugin_SelectedIndexChanged(object sender, EventArgs e)
        {
            string pluginName = m_cbxPlugin.SelectedItem as string;
            if (pluginName != null)
            {
                m_cbxServer.Items.Clear();

                foreach (IImageLocation loc in m_lDest)
                {
                    if (loc is IOstLocation)
                    {
                        IOstLocation ostLoc = loc as IOstLocation;
                        if (ostLoc.OstPluginName == pluginName &&
                            !m_cbxServer.Items.Contains(ostLoc.ServerName))
                        {
                            m_cbxServer.Items.Add(ostLoc.ServerName);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The plugin must match exactly, while the server name is compared ignoring case. Only the
        /// first match is used, and its credentials are copied only when no username has been
        /// entered yet.
        /// </summary>
        private void Server_SelectedIndexChanged(object sender, EventArgs e)
        {
            string pluginName = m_cbxPlugin.SelectedItem as string;
            string serverName = m_cbxServer.SelectedItem as string;
            if (pluginName != null && serverName != null)
            {
                foreach (IImageLocation loc in m_lDest)
                {
                    if (loc is IOstLocation)
                    {
                        IOstLocation ostLoc = loc as IOstLocation;
                        if (ostLoc.OstPluginName == pluginName &&
                            ostLoc.ServerName.Equals(serverName, StringComparison.CurrentCultureIgnoreCase))
                        {
                            if (string.IsNullOrEmpty(Username))
                            {
                                Username = ostLoc.NetworkUser;
                                m_networkCredentialsUserControl.SetPassword(ostLoc.EncryptedPassword);
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A change of credentials invalidates the list: the LSUs are cleared, the cached key is
        /// replaced by a new SecureString so the next read cannot match the old key, and clearing
        /// the LSU text disables OK.
        /// </summary>
        private void m_networkCredentialsUserControl_OnUsernameChanged(object sender, EventArgs e)
        {
            m_cbxLsu.Items.Clear();
            m_sAuthKey.Dispose();
            m_sAuthKey = new System.Security.SecureString();
            m_cbxLsu.Text = "";
            UpdateOKButton();
        }

        /// <summary>
        /// Same reset as for a username change, since the password is also part of the key.
        /// </summary>
        private void m_networkCredentialsUserControl_OnPasswordChanged(object sender, EventArgs e)
        {
            m_cbxLsu.Items.Clear();
            m_sAuthKey.Dispose();
            m_sAuthKey = new System.Security.SecureString();
            m_cbxLsu.Text = "";
            UpdateOKButton();
        }

        /// <summary>
        /// Runs on every text change, so each keystroke can start a query; deleting the last
        /// character of the server name shows the must-enter-server alert. The cached key is not
        /// reset here, but a new server name gives a different key anyway.
        /// </summary>
        private void Server_OnTextChanged(object sender, EventArgs e)
        {
            m_cbxLsu.Items.Clear();
            m_cbxLsu.Text = "";
            ReadLsuListAsNeeded();
            UpdateOKButton();
        }

        /// <summary>
        /// Enable OK button when logical storage unit is selected.
        /// </summary>
        private void UpdateOKButton()
        {
            // Because the LSU combo is a DropDownList, its Text is non-empty only while an item is
            // selected.
            bool enable = false;
            if (m_cbxLsu.Text.Length > 0)
                enable = true;

            m_btnOK.Enabled = enable;
        }

		#endregion

	}
}
