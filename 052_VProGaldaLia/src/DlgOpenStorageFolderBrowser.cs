/*
 * A dialog for choosing or entering an OpenStorage destination: a plugin, a server, network
 * credentials and a logical storage unit. When it loads, it lists every OpenStorage location from
 * the supplied or fetched destinations and fills the fields from the location it was given. The
 * LSU list is fetched from the connection on demand. ReadLsuListAsNeeded builds a secure key from
 * plugin, server, username and password, and queries only when that key differs from the cached
 * one. OK checks the optional username and password requirements, writes the fields back into the
 * given location and closes with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VPro.Resources;
using VProObj;
using Security;
using UI;
using UI.Controls;
using UI.Forms;
using VPro.GaldaLia;

namespace VPro.GaldaLia
{
    public class DlgOpenStorageFolderBrowser : UI.Forms.BaseDialog
    {
        /// <summary>
        /// lDest may be null, in which case the load handler fetches the destinations from the
        /// connection. Both require flags start false, so OK accepts empty credentials unless a
        /// caller sets them.
        /// </summary>
        public DlgOpenStorageFolderBrowser(VProConnection conn, IOstLocation loc, List<IImageLocation> lDest)
        {
            m_Connection = conn;
            m_loc = loc;
            m_lDest = lDest;

            InitializeComponent();

            this.RequireUsername = false;
            this.RequirePassword = false;

            // Uses m_Connection, so the assignment above must stay before this line.
            m_networkCredentialsUserControl.Protector = m_Connection.Protector;

            LoadStrings();
        }

        /// <summary>
        /// Left empty because the texts are set once by LoadStrings, called from the constructor.
        /// </summary>
        public override void LocalizeText()
        {
        }

        private void LoadStrings()
        {
            this.Text = StringTable.GetString("TITLE_BROWSE_OPEN_STORAGE_DESTINATION");
            m_lblDescription.Text = StringTable.GetString("LABEL_OPEN_STORAGE_CREDENTIALS_DESC");
            m_lblDestinations.Text = StringTable.GetString("LABEL_OPEN_STORAGE_DESTINATIONS");
            m_lblPlugin.Text = StringTable.GetString("LABEL_OPEN_STORAGE_PLUGIN");
            m_lblServer.Text = StringTable.GetString("LABEL_SERVERNAME");
            m_lblLsu.Text = StringTable.GetString("LABEL_LOGICAL_STORAGE_UNIT");
            m_OKButton.Text = StringTable.GetString("BUTTON_OK");
            m_MyCancelButton.Text = StringTable.GetString("BUTTON_CANCEL");
        }

        public bool RequireUsername { get; set; }
        public bool RequirePassword { get; set; }
        /// <summary>
        /// Write-only; setting it after construction replaces the title LoadStrings assigned.
        /// </summary>
        public string Title { set { this.Text = value; } }
        public string Description { set { m_lblDescription.Text = value; } }

        /// <summary>
        /// The setter only selects a value already in the list; an unknown name leaves the current
        /// selection as it is.
        /// </summary>
        private string Plugin
        {
            get { return m_cbxPlugin.Text; }
            set
            {
                int nIndex = m_cbxPlugin.Items.IndexOf(value);
                if (nIndex != -1)
                    m_cbxPlugin.SelectedIndex = nIndex;
            }
        }

        private string Server { get { return m_tbServer.Text; } set { m_tbServer.Text = value; } }
        private string Username { get { return m_networkCredentialsUserControl.UserName; } set { m_networkCredentialsUserControl.UserName = value; } }
        /// <summary>
        /// Like Plugin, the setter does nothing when the name is not among the items, for example
        /// when the LSU list has not been read or the read failed.
        /// </summary>
        private string Lsu
        {
            get { return m_cbxLsu.Text; }
            set
            {
                int nIndex = m_cbxLsu.Items.IndexOf(value);
                if (nIndex != -1)
                    m_cbxLsu.SelectedIndex = nIndex;
            }
        }

        private void DlgOpenStorageBrowser_Load(object sender, EventArgs e)
        {
            try
            {
                // Index 0 is a plain string placeholder, so the selection change this raises finds
                // no BackupDestinationItem and changes no fields.
                m_cbxDestinations.Items.Clear();
                m_cbxDestinations.Items.Add(StringTable.GetString("MSG_NONE_SELECTED"));
                m_cbxDestinations.SelectedIndex = 0;

                if (m_lDest == null)
                {
                    // The fetched list is cached in the field, so later code sees the same list.
                    m_lDest = m_Connection.GetBackupDestinations();
                }

                foreach (IImageLocation loc in m_lDest)
                {
                    // Locations that are not OpenStorage are left out of the combo box.
                    if (loc is IOstLocation)
                    {
                        m_cbxDestinations.Items.Add(new BackupDestinationItem(loc));
                    }
                }

                // When m_loc is null or not an OpenStorage location, the plugin list is not
                // populated and every field stays empty.
                IOstLocation imageLoc = m_loc as IOstLocation;
                if (imageLoc != null)
                {
                    // Set the plugin combobox.
                    VProUtils.PopulatePluginCombobox(m_cbxPlugin, m_Connection, imageLoc.OstPluginName);

                    // Set the rest of the fields.
                    m_tbServer.Text = imageLoc.ServerName;
                    Username = imageLoc.NetworkUser;
                    m_networkCredentialsUserControl.SetPassword(imageLoc.EncryptedPassword);

                    // Credentials are set first because the LSU query key is built from them. The
                    // Lsu assignment comes after the read so the stored name can be found among
                    // the new items.
                    if (!string.IsNullOrEmpty(Server))
                        ReadLsuListAsNeeded();      // Requires server, username, password.

                    if (!string.IsNullOrEmpty(imageLoc.LSU))
                        Lsu = imageLoc.LSU;
                }
            }
            catch (Exception ex)
            {
                // Any load failure is reported and the dialog stays open with whatever was filled
                // so far.
                ProtectorUtils.OutputDebugInfo(ex, "DlgOpenStorageBrowser.DlgOpenStorageBrowser_Load");
                UI.Forms.AlertDialog.ShowError(
                    Text,
                    StringTable.GetString("TITLE_ERROR"),
                    ex, this);
            }
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            if (this.RequireUsername)
            {
                if ((Username == null) || (Username.Length == 0) )
                {
                    AlertDialog.Show(this, StringTable.GetString("UIM_ERR_MUST_ENTER_USERNAME"), Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }

            if (this.RequirePassword)
            {
                if (m_networkCredentialsUserControl.IsPasswordNullOrEmpty)
                {
                    AlertDialog.Show(this, StringTable.GetString("UIM_ERR_MUST_ENTER_PASSWORD"), Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }

            // Set the OpenStorage properties.
            IOstLocation imageLoc = m_loc as IOstLocation;
            // When m_loc is not an OpenStorage location, nothing is written, yet the dialog still
            // closes with OK.
            if (imageLoc != null)
            {
                imageLoc.OstPluginName = m_cbxPlugin.Text;
                imageLoc.ServerName = m_tbServer.Text;
                imageLoc.LSU = m_cbxLsu.Text;
                imageLoc.NetworkUser = Username;
                // An encrypted password is stored as is; otherwise the secure password is
                // converted to plain text into NetworkPassword.
                if (m_networkCredentialsUserControl.IsPasswordEncrypted)
                {
                    imageLoc.EncryptedPassword = m_networkCredentialsUserControl.EncryptedPwd;
                }
                else
                {
                    imageLoc.NetworkPassword = StringOperations.ToPlainString(m_networkCredentialsUserControl.SecurePwd);
                }
            }

            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void MyCancelButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Both handlers call the same method; the key comparison inside keeps repeated calls from
        /// querying again when nothing changed.
        /// </summary>
        private void Lsu_DropDown(object sender, EventArgs e)
        {
            ReadLsuListAsNeeded();
        }

        private void Lsu_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReadLsuListAsNeeded();
        }

        /// <summary>
        /// Returns false only when the server is empty. It returns true even when the query failed.
        /// </summary>
        private bool ReadLsuListAsNeeded()
        {
            if (string.IsNullOrEmpty(Server))
            {
                // Clearing drops LSUs that belong to a previous server before the error is shown.
                m_cbxLsu.Items.Clear();
                AlertDialog.ShowError(Text,
                    StringTable.GetString("ERR_MUST_ENTER_SERVER"), this);
                if (string.IsNullOrEmpty(Server))
                    m_tbServer.Focus();
                return false;
            }

            // Example: changing only the password gives a different key and triggers a new query;
            // identical inputs give an equal key, which is then disposed in the else branch.
            System.Security.SecureString sAuthKey = UIMainUtils.BuildSecureAuthenticationKey(this.Plugin, this.Server, this.Username, m_networkCredentialsUserControl.SecurePwd);
            if (!StringOperations.SecureEquals(sAuthKey, m_sAuthKey))
            {
                // Authenticate and read the list of LSUs.
                this.Cursor = Cursors.WaitCursor;
                // The old key is disposed before it is replaced. The new key is stored before the
                // query, so a failing query is not repeated until one of the four inputs changes.
                if (m_sAuthKey != null)
                    m_sAuthKey.Dispose();
                m_sAuthKey = null;
                m_sAuthKey = sAuthKey;
                m_cbxLsu.Items.Clear();
                try
                {
                    // The encrypted password is passed when the control holds one, and an empty
                    // string otherwise, alongside the secure password.
                    List<IOstLsuInfo> lsuInfoList = m_Connection.GetOstLsus(
                        Plugin, Server, Username,
                        m_networkCredentialsUserControl.IsPasswordEncrypted ? m_networkCredentialsUserControl.EncryptedPwd : string.Empty,
                        m_networkCredentialsUserControl.SecurePwd);
                    if (lsuInfoList != null)
                    {
                        foreach (IOstLsuInfo lsuInfo in lsuInfoList)
                            m_cbxLsu.Items.Add(lsuInfo.Name);
                    }
                }
                catch (Exception ex)
                {
                    ProtectorUtils.OutputDebugInfo(ex, "DlgOpenStorageBrowser.ReadLsuListAsNeeded");
                    AlertDialog.ShowError(Text,
                        StringTable.GetString("ESX_VERIFY_CREDENTIALS"),
                        ex, this);
                }
                // Reached after both success and a caught failure, so the wait cursor is always
                // restored.
                this.Cursor = Cursors.Default;
            }
            else
            {
                sAuthKey.Dispose();
                sAuthKey = null;
            }

            return true;
        }

        /// <summary>
        /// Selecting the placeholder yields no BackupDestinationItem and leaves the fields
        /// untouched.
        /// </summary>
        private void Destinations_SelectedIndexChanged(object sender, EventArgs e)
        {
            BackupDestinationItem bdi = m_cbxDestinations.SelectedItem as BackupDestinationItem;
            if (bdi != null)
            {
                IOstLocation osLoc = bdi.Location as IOstLocation;
                if (osLoc != null)
                {
                    Plugin = osLoc.OstPluginName;
                    Server = osLoc.ServerName;
                    Username = osLoc.NetworkUser;
                    // Credentials and plugin are filled before the LSU read because the query and
                    // its cache key depend on them.
                    m_networkCredentialsUserControl.SetPassword(osLoc.EncryptedPassword);
                    ReadLsuListAsNeeded();
                    // Set after the read so the name can match an item. If the key was unchanged,
                    // the existing list is searched.
                    Lsu = osLoc.LSU;
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer-created components only on explicit disposal.
            if (disposing && (components != null))
            {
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
            this.m_lblDescription = new System.Windows.Forms.Label();
            this.m_OKButton = new UI.Controls.SymButton();
            this.m_MyCancelButton = new UI.Controls.SymButton();
            this.m_tbServer = new System.Windows.Forms.TextBox();
            this.m_lblServer = new System.Windows.Forms.Label();
            this.m_lblPlugin = new System.Windows.Forms.Label();
            this.m_cbxPlugin = new System.Windows.Forms.ComboBox();
            this.m_lblLsu = new System.Windows.Forms.Label();
            this.m_cbxLsu = new System.Windows.Forms.ComboBox();
            this.m_networkCredentialsUserControl = new UCtrlNetCredentials();
            this.m_cbxDestinations = new System.Windows.Forms.ComboBox();
            this.m_lblDestinations = new System.Windows.Forms.Label();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_OKButton);
            this.BaseButtonBar.Controls.Add(this.m_MyCancelButton);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 354);
            this.BaseButtonBar.Size = new System.Drawing.Size(386, 40);
            this.BaseButtonBar.TabIndex = 0;
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_cbxDestinations);
            this.ContentArea.Controls.Add(this.m_lblDestinations);
            this.ContentArea.Controls.Add(this.m_cbxLsu);
            this.ContentArea.Controls.Add(this.m_lblLsu);
            this.ContentArea.Controls.Add(this.m_cbxPlugin);
            this.ContentArea.Controls.Add(this.m_lblPlugin);
            this.ContentArea.Controls.Add(this.m_tbServer);
            this.ContentArea.Controls.Add(this.m_lblServer);
            this.ContentArea.Controls.Add(this.m_networkCredentialsUserControl);
            this.ContentArea.Controls.Add(this.m_lblDescription);
            this.ContentArea.Size = new System.Drawing.Size(386, 354);
            // 
            // m_lblDescription
            // 
            this.m_lblDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.m_lblDescription.BackColor = System.Drawing.Color.Transparent;
            this.m_lblDescription.Location = new System.Drawing.Point(12, 11);
            this.m_lblDescription.Name = "m_lblDescription";
            this.m_lblDescription.Size = new System.Drawing.Size(362, 33);
            this.m_lblDescription.TabIndex = 0;
            this.m_lblDescription.Text = "*Select an existing OpenStorage destination or enter the path.";
            // 
            // m_OKButton
            // 
            this.m_OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_OKButton, true);
            this.m_OKButton.Location = new System.Drawing.Point(225, 10);
            this.m_OKButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_OKButton.Name = "m_OKButton";
            this.m_OKButton.Size = new System.Drawing.Size(75, 23);
            this.m_OKButton.TabIndex = 0;
            this.m_OKButton.Text = "*OK";
            this.m_OKButton.UseVisualStyleBackColor = false;
            this.m_OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // m_MyCancelButton
            // 
            this.m_MyCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_MyCancelButton, true);
            this.m_MyCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_MyCancelButton.Location = new System.Drawing.Point(306, 10);
            this.m_MyCancelButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_MyCancelButton.Name = "m_MyCancelButton";
            this.m_MyCancelButton.Size = new System.Drawing.Size(75, 23);
            this.m_MyCancelButton.TabIndex = 1;
            this.m_MyCancelButton.Text = "*Cancel";
            this.m_MyCancelButton.UseVisualStyleBackColor = false;
            this.m_MyCancelButton.Click += new System.EventHandler(this.MyCancelButton_Click);
            // 
            // m_tbServer
            // 
            this.m_tbServer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbServer.Location = new System.Drawing.Point(15, 151);
            this.m_tbServer.Name = "m_tbServer";
            this.m_tbServer.Size = new System.Drawing.Size(359, 20);
            this.m_tbServer.TabIndex = 6;
            // 
            // m_lblServer
            // 
            this.m_lblServer.AutoSize = true;
            this.m_lblServer.Location = new System.Drawing.Point(13, 135);
            this.m_lblServer.Name = "m_lblServer";
            this.m_lblServer.Size = new System.Drawing.Size(45, 13);
            this.m_lblServer.TabIndex = 5;
            this.m_lblServer.Text = "*Server:";
            // 
            // m_lblPlugin
            // 
            this.m_lblPlugin.AutoSize = true;
            this.m_lblPlugin.Location = new System.Drawing.Point(12, 91);
            this.m_lblPlugin.Name = "m_lblPlugin";
            this.m_lblPlugin.Size = new System.Drawing.Size(68, 13);
            this.m_lblPlugin.TabIndex = 3;
            this.m_lblPlugin.Text = "*Server type:";
            // 
            // m_cbxPlugin
            // 
            this.m_cbxPlugin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cbxPlugin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbxPlugin.FormattingEnabled = true;
            this.m_cbxPlugin.Location = new System.Drawing.Point(15, 107);
            this.m_cbxPlugin.Name = "m_cbxPlugin";
            this.m_cbxPlugin.Size = new System.Drawing.Size(359, 21);
            this.m_cbxPlugin.TabIndex = 4;
            // 
            // m_lblLsu
            // 
            this.m_lblLsu.AutoSize = true;
            this.m_lblLsu.Location = new System.Drawing.Point(13, 303);
            this.m_lblLsu.Name = "m_lblLsu";
            this.m_lblLsu.Size = new System.Drawing.Size(106, 13);
            this.m_lblLsu.TabIndex = 8;
            this.m_lblLsu.Text = "*Logical storage unit:";
            // 
            // m_cbxLsu
            // 
            this.m_cbxLsu.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cbxLsu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbxLsu.FormattingEnabled = true;
            this.m_cbxLsu.Location = new System.Drawing.Point(15, 319);
            this.m_cbxLsu.Name = "m_cbxLsu";
            this.m_cbxLsu.Size = new System.Drawing.Size(359, 21);
            this.m_cbxLsu.TabIndex = 9;
            this.m_cbxLsu.SelectedIndexChanged += new System.EventHandler(this.Lsu_SelectedIndexChanged);
            this.m_cbxLsu.DropDown += new System.EventHandler(this.Lsu_DropDown);
            // 
            // m_networkCredentialsUserControl
            // 
            this.m_networkCredentialsUserControl.Location = new System.Drawing.Point(15, 190);
            this.m_networkCredentialsUserControl.Name = "m_networkCredentialsUserControl";
            this.m_networkCredentialsUserControl.Size = new System.Drawing.Size(359, 100);
            this.m_networkCredentialsUserControl.TabIndex = 7;
            this.m_networkCredentialsUserControl.UserName = "";
            // 
            // m_cbxDestinations
            // 
            this.m_cbxDestinations.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cbxDestinations.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbxDestinations.FormattingEnabled = true;
            this.m_cbxDestinations.Location = new System.Drawing.Point(15, 63);
            this.m_cbxDestinations.Name = "m_cbxDestinations";
            this.m_cbxDestinations.Size = new System.Drawing.Size(359, 21);
            this.m_cbxDestinations.TabIndex = 2;
            this.m_cbxDestinations.SelectedIndexChanged += new System.EventHandler(this.Destinations_SelectedIndexChanged);
            // 
            // m_lblDestinations
            // 
            this.m_lblDestinations.AutoSize = true;
            this.m_lblDestinations.Location = new System.Drawing.Point(12, 47);
            this.m_lblDestinations.Name = "m_lblDestinations";
            this.m_lblDestinations.Size = new System.Drawing.Size(136, 13);
            this.m_lblDestinations.TabIndex = 1;
            this.m_lblDestinations.Text = "*OpenStorage destinations:";
            // 
            // DlgOpenStorageFolderBrowser
            // 
            this.AcceptButton = this.m_OKButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_MyCancelButton;
            this.ClientSize = new System.Drawing.Size(386, 394);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgOpenStorageFolderBrowser";
            this.Text = "*Browse for OpenStorage Destination";
            this.Load += new System.EventHandler(this.DlgOpenStorageBrowser_Load);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// The location edited in place when OK is pressed.
        /// </summary>
        private IImageLocation m_loc = null;
        private VProConnection m_Connection = null;
        /// <summary>
        /// Key of the inputs used for the last LSU query; null until the first query, and disposed
        /// by this dialog when replaced.
        /// </summary>
        private System.Security.SecureString m_sAuthKey;
        /// <summary>
        /// Destinations shown in the combo box; null until the load handler fetches them.
        /// </summary>
        private List<IImageLocation> m_lDest;

        #region Windows Form Designer generated fields

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label m_lblDescription;
        private UI.Controls.SymButton m_OKButton;
        private UI.Controls.SymButton m_MyCancelButton;
        private UCtrlNetCredentials m_networkCredentialsUserControl;
        private System.Windows.Forms.ComboBox m_cbxLsu;
        private System.Windows.Forms.Label m_lblLsu;
        private System.Windows.Forms.ComboBox m_cbxPlugin;
        private System.Windows.Forms.Label m_lblPlugin;
        private System.Windows.Forms.TextBox m_tbServer;
        private System.Windows.Forms.Label m_lblServer;
        private System.Windows.Forms.ComboBox m_cbxDestinations;
        private System.Windows.Forms.Label m_lblDestinations;

        #endregion
    }
}
