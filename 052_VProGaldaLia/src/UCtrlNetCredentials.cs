using System;
using System.Windows.Forms;
using VPro.GaldaLia.Properties;
using Security;
using System.Security;

namespace VPro.GaldaLia
{
    /// <summary>
    /// A reusable Network Credentials control.  This is a simple Visual
    /// User Control with User name and Password labels and edit boxes
    /// and a help button.
    /// </summary>
    public partial class UCtrlNetCredentials : UserControl
    {
        private VProAuto.IProtectorAuto m_Protector;
        protected bool passwordEncrypted;

        public UCtrlNetCredentials()
        {
            InitializeComponent();

            grpBoxNetCredentials.Text = Resources.StringTable.GetString("GBX_NETWORK_CREDENTIALS");
            lblUserName.Text = Resources.StringTable.GetString("LABEL_USER_NAME");
            lblPassword.Text = Resources.StringTable.GetString("LABEL_PASSWORD");

            // F1 in the user name box opens the same topic as the help button.
            this.tbUserName.HelpRequested += new HelpEventHandler(TextUser_HelpRequested);
            this.Resize += new EventHandler(NetworkCredentialsUserControl_Resize);

            // This runs after the localized label texts are set, so the column layout uses the
            // final texts.
            UI.Controls.ControlAligner c = new UI.Controls.ControlAligner();
            c.AddControls(lblUserName, tbUserName);
            c.AddControls(lblPassword, pwdTextBox);
            c.LayoutColumn2();
        }

        /// <summary>
        /// Username textbox value
        /// </summary>
        public string UserName
        {
            get { return tbUserName.Text; }
            set { tbUserName.Text = value; }
        }

        /// <summary>
        /// The label of the Username
        /// </summary>
        public string UserNameLabel
        {
            set
            {
                lblUserName.Text = value;
            }
        }

        /// <summary>
        /// Indicates whether the input password is encrypted.
        /// </summary>
        public bool IsPasswordEncrypted { get { return passwordEncrypted; } }

        /// <summary>
        /// Determines whether the password is null or empty.
        /// </summary>
        public bool IsPasswordNullOrEmpty {
            get {
                // This checks the form the flag says is current. EncryptedPwd throws when the flag
                // is false, so the flag must be tested first.
                if (this.IsPasswordEncrypted) {
                    return  string.IsNullOrEmpty(this.EncryptedPwd);
                }
                return Security.StringOperations.IsNullOrEmpty(this.SecurePwd);
            }
        }

        /// <summary>
        /// Throws an exception if the passsword is not encrypted.
        /// </summary>
        public string EncryptedPwd  {
            get {
                // Only valid after SetPassword with a non-empty value and before any edit. Callers
                // should check IsPasswordEncrypted first.
                if (this.passwordEncrypted) {
                    return pwdTextBox.Text;
                }
                throw new InvalidOperationException("Cannot access decrypted passwod.");
            }
        }

        /// <summary>
        /// The password in secure string format
        /// </summary>
        public SecureString SecurePwd {
            get { return pwdTextBox.SecureText; }
            set { pwdTextBox.SecureText = value; }
        }

        /// <summary>
        /// The label of the Password
        /// </summary>
        public string PasswordLabel
        {
            set
            {
                lblPassword.Text = value;
            }
        }

        /// <summary>
        /// Set the input password.
        /// </summary>
        /// <param name="encryptedPwd"></param>
        public void SetPassword(string encryptedPwd) {
            // Text goes in before the flag is set, because tbPassword_TextChanged clears the flag
            // whenever the box raises TextChanged. A null or empty value leaves the flag false.
            this.pwdTextBox.Text = encryptedPwd;
            this.passwordEncrypted = !string.IsNullOrEmpty(encryptedPwd);
            this.SecurePwd.Clear();
        }
        
         public bool IsUserNameOK(string title)
        {
            // The dialog only appears when the name is blank. Yes returns false and focuses the
            // box. No accepts the blank name and returns true.
            if (tbUserName.Text.Length == 0 && DialogResult.Yes == UI.Forms.AlertDialog.Show(Resources.StringTable.GetString("ERR_CREDENTIALS_BLANK"),
                title,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Exclamation))
            {
                tbUserName.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Selects the User
        /// </summary>
        public void SetFocusOnUser()
        {
            tbUserName.Focus();
        }

        public event System.EventHandler OnPasswordChanged;
        public event System.EventHandler OnUsernameChanged;

        /// <summary>
        /// Fires when the user name box loses focus
        /// </summary>
        public event System.EventHandler OnUsernameLeave;

        /// <summary>
        /// Fires when the password box loses focus
        /// </summary>
        public event System.EventHandler OnPasswordLeave;

        public string GroupBoxText
        {
            set
            {
                grpBoxNetCredentials.Text = value;
            }
        }

        private void tbPassword_Enter(object sender, EventArgs e)
        {
            // Entering the box selects its text, so typing replaces the whole password.
            TextBox t = sender as TextBox;
            if(t!=null)
            {
                t.SelectAll();
            }

        }

        private void tbPassword_TextChanged(object sender, EventArgs e)
        {
            // Any edit means the box no longer holds the stored encrypted value, so the password
            // is treated as plain secure text from then on.
            this.passwordEncrypted = false;
            if (this.OnPasswordChanged != null)
            {
                this.OnPasswordChanged(sender, e);
            }
        }

        private void tbUserName_TextChanged(object sender, EventArgs e)
        {
            if (this.OnUsernameChanged != null)
            {
                this.OnUsernameChanged(sender, e);
            }
        }

        private void NetworkCredentialsUserControl_Resize(object sender, EventArgs e)
        {
        }

        private void TextUser_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            this.btnHelp_Click(this,new EventArgs());

        }
        /// <summary>
        /// Protector
        /// </summary>
        public VProAuto.IProtectorAuto Protector
        {
            set { m_Protector = value; }
        }

        private void tbUserName_Leave(object sender, EventArgs e)
        {
            if (this.OnUsernameLeave != null)
            {
                this.OnUsernameLeave(sender,e);
            }
        }

        private void tbPassword_Leave(object sender, EventArgs e)
        {
            if (this.OnPasswordLeave != null)
            {
                this.OnPasswordLeave(sender, e);
            }
        }
        
        private void btnHelp_Click(object sender, EventArgs e)
        {
            HelpProvider.DisplayHelp("NetworkCredentials.htm");
        }
        /// <summary>
        /// Get the help ID which is to be registered with the help provider
        /// </summary>
        public string ContextHelpTopicID
        {
            // This must stay equal to the topic that btnHelp_Click displays.
            get { return "NetworkCredentials.htm"; }
        }
    }
}
