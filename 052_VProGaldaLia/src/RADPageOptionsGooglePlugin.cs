/*
 * Lets the user view and change one on/off option of the protector on a dialog page, next to an
 * install link and a logo. The constructor stores the connection and its protector, loads the logo
 * and localizes the text. Load then reads the option into the checkbox and sets the initialized
 * flag. After that, checkbox changes notify the parent dialog, and Activate disables the controls
 * when the connection is not to the local computer. Apply writes the checkbox back to the
 * protector only when the page is dirty and the checkbox is enabled.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using VPro.GaldaLia.Resources;
using Push;
using UI.Controls;
using UI.Forms;
using VPro.GaldaLia.Properties;


namespace VPro.GaldaLia
{
    public class RADPageOptionsGooglePlugin : RandomAccessDialogPage
    {
        private VProConnection          vproConn;
        private VProAuto.IProtectorAuto m_Protector;
        /// <summary>
        /// Stays false until Load has set the checkbox, so the CheckedChanged event raised by that
        /// assignment does not report the page as changed.
        /// </summary>
        private bool                    initialized = false;
        private const string            GoogleInstallFolder = "Google Desktop";
        //
        // Constructors
        //
        public RADPageOptionsGooglePlugin(VProConnection conn)
        {
            // Call Windows.Forms Designer required method
            InitializeComponent();
            vproConn = conn;
            // conn must not be null here; a null connection throws before the logo is loaded or
            // the text is localized.
            m_Protector = conn.Protector;

            LoadGraphics();
            //
            //  Localize controls.
            //
            this.LocalizeText();
        }

        //
        // Methods
        //
        public override void LocalizeText()
        {
            this.Text                 = StringTable.GetString("TITLE_GOOGLEDESKTOP");
            this.PageTitle            = StringTable.GetString("TITLE_GOOGLEDESKTOP");
            this.PageGroup            = StringTable.GetString("TAB_AGENTPP_DEFAULTS");
            this.HeaderTitle          = StringTable.GetString("TITLE_GOOGLEDESKTOP");
            this.HeaderDescription    = StringTable.GetString("TITLE_GOOGLEDESKTOP_DESC");


            m_lblGoogleInstallInfo.Text = StringTable.GetString("UIM_GOOGLE_DESKTOP_INSTALL_DESC");
            m_cbxGDFileFolderRecovery.Text = StringTable.GetString("LABEL_ENABLE_GOOGLE_FILE_INDEXING");
            m_llbInstallGoogleDesktop.Text = StringTable.GetString("UIM_GOOGLE_DESKTOP_INSTALL_URL");

        }

        private void LoadGraphics()
        {
            img_GoogleDesktopLogo.Image = (Bitmap)Properties.Resources.GoogleDesktop;
        }

        private void RADPageOptionsGooglePlugin_Load(object sender, EventArgs e)
        {
            // need to synchronize some behavior after control initialization
            VProAuto.IProtectorAuto4 protector;
            // check to see if this is v6.5. If not, keep the option checked
            try
            {
                // The cast throws when the protector lacks IProtectorAuto4, and a null protector
                // makes the property read throw; both cases land in the catch below.
                protector = (VProAuto.IProtectorAuto4)m_Protector;
                m_cbxGDFileFolderRecovery.Checked = protector.EnableGoogleDesktop;

            }
            catch
            {
                // On any failure the box is left checked, the same as its designer default.
                m_cbxGDFileFolderRecovery.Checked = true;
            }

            initialized = true;
        }

        private void OnChanged(object sender, EventArgs e)
        {
            if(initialized)
                DlgParent.NotifyDataChanged(this);   
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand)]
        public override bool ValidatePage()
        {
            // A page with no edits passes; an edited page passes only if Apply succeeds.
            return !isDirty || Apply();
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand)]
        public override bool Apply()
        {
            // Before Load, or when nothing changed, there is nothing to write, and this counts as
            // success.
            if (!initialized || !isDirty)
                return true;
            if (!UIMainUtils.CheckControlAccess(vproConn, null))
                return false;
            // ValidateGDInstall disables the checkbox for remote connections, so the setting is
            // only written when the connection is to the local computer.
            if (m_cbxGDFileFolderRecovery.Enabled)
            {
                //
                //  See if they changed the Google desktop plugin 
                //  setting
                //
                try
                {
                    VProAuto.IProtectorAuto4 protector = 
                        (VProAuto.IProtectorAuto4)m_Protector;
                    protector.EnableGoogleDesktop = m_cbxGDFileFolderRecovery.Checked;
                }
                catch (UnauthorizedAccessException exc)
                {
                    // Permission failures get their own message and title; returning false leaves
                    // isDirty set, so the page stays marked as changed.
                    Result result = new Result("ERR_MSG_NO_PERMISSIONS");

                    VProUtils.ShowErrorMessage(Handle, StringTable.GetString("TITLE_ERROR"), result, 
                        exc.Message, VProUtils.MessageFlags.Error);
                    return false;
                }
                catch (Exception exc)
                {
                    Result result = new Result("ERR_GENERIC");

                    VProUtils.ShowErrorMessage(Handle, Text, result, 
                        exc.Message, VProUtils.MessageFlags.Error);
                    return false;
                }
            }
           
            // Cleared only after a successful write, so a failed Apply can be tried again.
            isDirty = false;
            return true;
        }

        public override void Activate()
        {
            // Runs each time the page is shown, before the base activation.
            ValidateGDInstall();
            base.Activate();
        }

        public void ValidateGDInstall()
        {
            // A new connection is built from the stored protector only to ask whether it points at
            // the local computer.
            VProConnection newConnection = new VProConnection(m_Protector, null);

            if (newConnection != null)
            {
                if (!newConnection.IsLocalComputer)
                {
                    // These controls are only ever disabled here; nothing on this page enables
                    // them again.
                    m_llbInstallGoogleDesktop.Enabled = false;
                    m_cbxGDFileFolderRecovery.Enabled = false;
                    m_lblGoogleInstallInfo.Enabled = false;
                }
            }
        }

        private string GetInstallSourceLocation()
        {
            string value = null;

                       
            // Opens the subkey read-only; when the key is absent the result stays null, and when
            // SourceDir is absent the empty-string default is returned.
            using (Microsoft.Win32.RegistryKey cfsbKey = 
                       Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Gardetec\Backup Exec System Recovery\7.0"))
            {
                if (cfsbKey != null)
                {
                    value = (string)cfsbKey.GetValue("SourceDir", string.Empty);
                }
            }

            return value;
        }

        private void m_llbInstallGoogleDesktop_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string msiLocation = StringTable.GetString("GOOGLE_DESKTOP_LINK_DOWNLOAD");
            try
            {
                // Starts the localized link target and blocks the UI thread until that process
                // exits, then repeats the local-computer check; any exception raised along the way
                // is caught and ignored.
                System.Diagnostics.Process.Start(msiLocation).WaitForExit();

                ValidateGDInstall();
            }
            catch (System.Exception)
            {
            }
        }

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_lblGoogleInstallInfo = new System.Windows.Forms.Label();
            this.m_llbInstallGoogleDesktop = new System.Windows.Forms.LinkLabel();
            this.m_cbxGDFileFolderRecovery = new System.Windows.Forms.CheckBox();
            this.img_GoogleDesktopLogo = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.img_GoogleDesktopLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // m_lblGoogleInstallInfo
            // 
            this.m_lblGoogleInstallInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblGoogleInstallInfo.BackColor = System.Drawing.SystemColors.Window;
            this.m_lblGoogleInstallInfo.Location = new System.Drawing.Point(10, 38);
            this.m_lblGoogleInstallInfo.Name = "m_lblGoogleInstallInfo";
            this.m_lblGoogleInstallInfo.Size = new System.Drawing.Size(373, 68);
            this.m_lblGoogleInstallInfo.TabIndex = 0;
            this.m_lblGoogleInstallInfo.Text = "*Google Desktop is not Installed in your system. Install Google Desktop to enable" +
                " file indexing and restore based on google search results.";
            // 
            // m_llbInstallGoogleDesktop
            // 
            this.m_llbInstallGoogleDesktop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_llbInstallGoogleDesktop.AutoSize = true;
            this.m_llbInstallGoogleDesktop.Location = new System.Drawing.Point(7, 131);
            this.m_llbInstallGoogleDesktop.Name = "m_llbInstallGoogleDesktop";
            this.m_llbInstallGoogleDesktop.Size = new System.Drawing.Size(235, 14);
            this.m_llbInstallGoogleDesktop.TabIndex = 1;
            this.m_llbInstallGoogleDesktop.TabStop = true;
            this.m_llbInstallGoogleDesktop.Text = "*Install Google Desktop and Enable File Indexing";
            this.m_llbInstallGoogleDesktop.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_llbInstallGoogleDesktop.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_llbInstallGoogleDesktop_LinkClicked);
            // 
            // m_cbxGDFileFolderRecovery
            // 
            this.m_cbxGDFileFolderRecovery.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cbxGDFileFolderRecovery.Checked = true;
            this.m_cbxGDFileFolderRecovery.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_cbxGDFileFolderRecovery.Location = new System.Drawing.Point(10, 129);
            this.m_cbxGDFileFolderRecovery.Name = "m_cbxGDFileFolderRecovery";
            this.m_cbxGDFileFolderRecovery.Size = new System.Drawing.Size(264, 32);
            this.m_cbxGDFileFolderRecovery.TabIndex = 2;
            this.m_cbxGDFileFolderRecovery.Text = "*Enable Google Desktop File and Folder Recovery";
            this.m_cbxGDFileFolderRecovery.UseVisualStyleBackColor = true;
            this.m_cbxGDFileFolderRecovery.Visible = false;
            this.m_cbxGDFileFolderRecovery.CheckedChanged += new System.EventHandler(this.OnChanged);
            // 
            // img_GoogleDesktopLogo
            // 
            this.img_GoogleDesktopLogo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.img_GoogleDesktopLogo.Location = new System.Drawing.Point(283, 128);
            this.img_GoogleDesktopLogo.Name = "img_GoogleDesktopLogo";
            this.img_GoogleDesktopLogo.Size = new System.Drawing.Size(100, 37);
            this.img_GoogleDesktopLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.img_GoogleDesktopLogo.TabIndex = 3;
            this.img_GoogleDesktopLogo.TabStop = false;
            // 
            // RADPageOptionsGooglePlugin
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.img_GoogleDesktopLogo);
            this.Controls.Add(this.m_cbxGDFileFolderRecovery);
            this.Controls.Add(this.m_llbInstallGoogleDesktop);
            this.Controls.Add(this.m_lblGoogleInstallInfo);
            this.Name = "RADPageOptionsGooglePlugin";
            this.Size = new System.Drawing.Size(393, 271);
            this.Load += new System.EventHandler(this.RADPageOptionsGooglePlugin_Load);
            ((System.ComponentModel.ISupportInitialize)(this.img_GoogleDesktopLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label m_lblGoogleInstallInfo;
        private System.Windows.Forms.LinkLabel m_llbInstallGoogleDesktop;
        private System.Windows.Forms.CheckBox m_cbxGDFileFolderRecovery;
        private System.Windows.Forms.PictureBox img_GoogleDesktopLogo;
    }
}
