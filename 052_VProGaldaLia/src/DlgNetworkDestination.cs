/*
 * Lets the user enter network credentials for an image location and, where allowed, mark it as a
 * dedupe location. The caller passes the location in, and the Load handler copies its path, user,
 * encrypted password and dedupe flag into the controls. The OK handler validates the input, writes
 * the values back into the same object and closes with DialogResult.OK. Credential fields apply
 * only when the location is an INetworkLocation, and the dedupe flag only when it is an
 * INetworkLocation3. The connection supplies the Protector for the credentials control and the
 * licensing check that decides whether dedupe is offered.
 */
using System;
using System.Windows.Forms;

namespace VPro.GaldaLia
{

    /// <summary>
    /// Summary description for DlgNetworkDestination.
    /// </summary>
    public class DlgNetworkDestination : UI.Forms.BaseDialog
    {
        #region dialog data members

        /// <summary>
        /// Edited in place: after OK, the caller sees the new user, password and dedupe values on
        /// this same object.
        /// </summary>
        private VProObj.IImageLocation m_loc;
        private VProConnection m_Connection;

        #endregion

        #region Design Controls

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label m_lCredentialsDescription;
        private UI.Controls.SymButton m_btnOK;
        private UI.Controls.SymButton m_btnCancel;
        private VPro.GaldaLia.UCtrlNetCredentials m_networkCredentialsUserControl;
        private System.Windows.Forms.CheckBox m_chkDedupe;
        private System.Windows.Forms.Label m_lblFolder;
        private System.Windows.Forms.Label m_tbFolder;
        #endregion

        /// <summary>
        /// Only affects which description text LoadStrings picks.
        /// </summary>
        private bool m_bEdit;
        /// <summary>
        /// Read in the Load handler, so AllowDedupe has to be set before the dialog is shown to
        /// take effect.
        /// </summary>
        private bool m_bAllowDedupe = true; //allowed by default 

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="loc">The location to save</param>
        /// <param name="bEdit">true if editing an existing location</param>
        public DlgNetworkDestination(VProConnection conn, VProObj.IImageLocation loc, bool bEdit)
        {
            m_Connection = conn;
            m_loc = loc;
            m_bEdit = bEdit;

            InitializeComponent();

            // Both properties are public, so a caller may turn either check off after construction
            // and before the user clicks OK.
            this.RequireUsername = true;
            this.RequirePassword = true;
            m_networkCredentialsUserControl.Protector = m_Connection.Protector;

            LoadStrings();
        }
        public override void LocalizeText()
        {
        }
        private void LoadStrings()
        {
            this.Text = Resources.StringTable.GetString("TITLE_NETWORK_DESTINATION");
            // A new destination gets the generic credentials description; an edit picks one of two
            // texts depending on whether the license enables data dedupe.
            if (m_bEdit)
            {
                LicensingAbilities licensing = new LicensingAbilities(m_Connection);
                if (licensing.IsDataDedupeEnabled)
                {
                    m_lCredentialsDescription.Text = Resources.StringTable.GetString("LABEL_EDIT_NETWORK_DESTINATION_DESC_DEDUP");
                }
                else
                {
                    m_lCredentialsDescription.Text = Resources.StringTable.GetString("LABEL_EDIT_NETWORK_DESTINATION_DESC");
                }
            }
            else
            {
                m_lCredentialsDescription.Text = Resources.StringTable.GetString("UIM_LABEL_CREDENTIALS_DESC");
            }
            m_lblFolder.Text = Resources.StringTable.GetString("LABEL_IMAGEJOBFOLDERSEDITOR_LOCATION");
            m_chkDedupe.Text = Resources.StringTable.GetString("CHECKBOX_DEDUPE");
            m_btnOK.Text = Resources.StringTable.GetString("BUTTON_OK");
            m_btnCancel.Text = Resources.StringTable.GetString("BUTTON_CANCEL");
        }

        public bool RequireUsername { get; set; }
        public bool RequirePassword { get; set; }

        #region Properties

        /// <summary>
        /// The username of the user's network credentials
        /// </summary>
        string Username
        {
            // Private wrapper over the credentials control; OKButton_Click treats a null name and
            // an empty name alike.
            get { return m_networkCredentialsUserControl.UserName; }
            set { m_networkCredentialsUserControl.UserName = value; }
        }

        public bool AllowDedupe
        {
            set { m_bAllowDedupe = value; }
        }
        #endregion

        #region Events

        private void DlgNetworkDestination_Load(object sender, System.EventArgs e)
        {
            this.m_tbFolder.Text = VProUtils.GetLocationDisplayPath(m_loc);

            //we only support creds for network locations
            VProObj.INetworkLocation networkLoc = m_loc as VProObj.INetworkLocation;
            if (networkLoc != null)
            {
                Username = networkLoc.NetworkUser;
                m_networkCredentialsUserControl.SetPassword(networkLoc.EncryptedPassword);
            }

            VProObj.INetworkLocation3 loc3 = m_loc as VProObj.INetworkLocation3;
            // The checkbox is shown only if the location supports the dedupe flag, the license
            // enables dedupe and the caller has not disallowed it. Otherwise it is cleared and
            // hidden, so OK later writes false to any INetworkLocation3.
            if (loc3 != null && new LicensingAbilities(m_Connection).IsDataDedupeEnabled && m_bAllowDedupe)
            {
                m_chkDedupe.Checked = loc3.IsDedupeLocation;
            }
            else
            {
                m_chkDedupe.Checked = false;
                m_chkDedupe.Visible = false;
            }

            Dedupe_CheckedChanged(null, null); //immitate check changed
        }

        private void OKButton_Click(object sender, System.EventArgs e)
        {
            if (RequireUsername)
            {
                // Each validation failure shows an alert and returns without closing, leaving the
                // location unchanged.
                if (Username == null || Username.Length == 0)
                {
                    UI.Forms.AlertDialog.Show(this, VPro.Resources.StringTable.GetString("UIM_ERR_MUST_ENTER_USERNAME"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }
            if (RequirePassword && m_networkCredentialsUserControl.IsPasswordNullOrEmpty)
            {
                UI.Forms.AlertDialog.Show(this, VPro.Resources.StringTable.GetString("UIM_ERR_MUST_ENTER_PASSWORD"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            try
            {
                //save the user info
                VProObj.INetworkLocation networkLoc = m_loc as VProObj.INetworkLocation;
                if (networkLoc != null)
                {
                    networkLoc.NetworkUser = Username;
                    // A password still in its loaded encrypted form is written back as is; a typed
                    // one is converted from the secure string to plain text and assigned to
                    // NetworkPassword.
                    if (m_networkCredentialsUserControl.IsPasswordEncrypted == true)
                    {
                        networkLoc.EncryptedPassword = m_networkCredentialsUserControl.EncryptedPwd;
                    }
                    else
                    {
                        networkLoc.NetworkPassword = Security.StringOperations.ToPlainString(m_networkCredentialsUserControl.SecurePwd);
                    }
                }

                VProObj.INetworkLocation3 loc3 = m_loc as VProObj.INetworkLocation3;
                if (loc3 != null)
                {
                    loc3.IsDedupeLocation = m_chkDedupe.Checked;
                }

                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception exception)
            {
                // If any assignment throws, the error is logged and shown and the dialog stays
                // open, though fields assigned before the throw stay changed on the location.
                ProtectorUtils.OutputDebugInfo(exception, "DlgNetworkDestination.OKButton_Click");
                UI.Forms.AlertDialog.ShowError(this.Text, VPro.Resources.StringTable.GetString("TITLE_ERROR"), exception, this);
            }

        }//end OKButton_Click

        private void CancelButton_Click(object sender, System.EventArgs e)
        {
            // Nothing is written to the location on cancel.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void Dedupe_CheckedChanged(object sender, System.EventArgs e)
        {
        }

        #endregion

        #region DesignerGenerated

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.m_lCredentialsDescription = new System.Windows.Forms.Label();
            this.m_btnOK = new UI.Controls.SymButton();
            this.m_btnCancel = new UI.Controls.SymButton();
            this.m_lblFolder = new System.Windows.Forms.Label();
            this.m_chkDedupe = new System.Windows.Forms.CheckBox();
            this.m_networkCredentialsUserControl = new VPro.GaldaLia.UCtrlNetCredentials();
            this.m_tbFolder = new System.Windows.Forms.Label();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_btnOK);
            this.BaseButtonBar.Controls.Add(this.m_btnCancel);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 213);
            this.BaseButtonBar.Size = new System.Drawing.Size(386, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_tbFolder);
            this.ContentArea.Controls.Add(this.m_chkDedupe);
            this.ContentArea.Controls.Add(this.m_lblFolder);
            this.ContentArea.Controls.Add(this.m_networkCredentialsUserControl);
            this.ContentArea.Controls.Add(this.m_lCredentialsDescription);
            this.ContentArea.Size = new System.Drawing.Size(386, 213);
            // 
            // m_lCredentialsDescription
            // 
            this.m_lCredentialsDescription.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.m_lCredentialsDescription.BackColor = System.Drawing.Color.Transparent;
            this.m_lCredentialsDescription.Location = new System.Drawing.Point(6, 11);
            this.m_lCredentialsDescription.Name = "m_lCredentialsDescription";
            this.m_lCredentialsDescription.Size = new System.Drawing.Size(375, 40);
            this.m_lCredentialsDescription.TabIndex = 0;
            this.m_lCredentialsDescription.Text = "*The destination you specified is over a network. Please enter credentials to conn" +
                "ect to this destination.";
            // 
            // m_btnOK
            // 
            this.m_btnOK.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnOK, true);
            this.m_btnOK.Location = new System.Drawing.Point(225, 10);
            this.m_btnOK.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 23);
            this.m_btnOK.TabIndex = 0;
            this.m_btnOK.Text = "*OK";
            this.m_btnOK.UseVisualStyleBackColor = false;
            this.m_btnOK.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnCancel, true);
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(306, 10);
            this.m_btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 1;
            this.m_btnCancel.Text = "*Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = false;
            this.m_btnCancel.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // m_lblFolder
            // 
            this.m_lblFolder.AutoSize = true;
            this.m_lblFolder.Location = new System.Drawing.Point(6, 51);
            this.m_lblFolder.Name = "m_lblFolder";
            this.m_lblFolder.Size = new System.Drawing.Size(43, 13);
            this.m_lblFolder.TabIndex = 1;
            this.m_lblFolder.Text = "*Folder:";
            // 
            // m_chkDedupe
            // 
            this.m_chkDedupe.AutoSize = true;
            this.m_chkDedupe.Location = new System.Drawing.Point(6, 187);
            this.m_chkDedupe.Name = "m_chkDedupe";
            this.m_chkDedupe.Size = new System.Drawing.Size(68, 17);
            this.m_chkDedupe.TabIndex = 4;
            this.m_chkDedupe.Text = "*Dedupe";
            this.m_chkDedupe.UseVisualStyleBackColor = true;
            this.m_chkDedupe.CheckedChanged += new System.EventHandler(this.Dedupe_CheckedChanged);
            // 
            // m_networkCredentialsUserControl
            // 
            this.m_networkCredentialsUserControl.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.m_networkCredentialsUserControl.Location = new System.Drawing.Point(6, 101);
            this.m_networkCredentialsUserControl.Name = "m_networkCredentialsUserControl";
            this.m_networkCredentialsUserControl.Size = new System.Drawing.Size(375, 80);
            this.m_networkCredentialsUserControl.TabIndex = 3;
            this.m_networkCredentialsUserControl.UserName = "";
            // 
            // m_tbFolder
            // 
            this.m_tbFolder.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.m_tbFolder.BackColor = System.Drawing.Color.Transparent;
            this.m_tbFolder.Location = new System.Drawing.Point(6, 64);
            this.m_tbFolder.Name = "m_tbFolder";
            this.m_tbFolder.Size = new System.Drawing.Size(375, 34);
            this.m_tbFolder.TabIndex = 2;
            this.m_tbFolder.Text = "*Folder Path";
            // 
            // DlgNetworkDestination
            // 
            this.AcceptButton = this.m_btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(386, 253);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgNetworkDestination";
            this.Text = "*Enter Network Credentials";
            this.Load += new System.EventHandler(this.DlgNetworkDestination_Load);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
