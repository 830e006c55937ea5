/*
 * Drives the product-activation wizard page, which either installs a license file the user picks
 * or, when the user defers, installs a trial license found on disk. The two radio buttons hold the
 * page state. InstallNow_CheckedChanged enables or disables the path controls, then re-runs
 * Location_TextChanged to decide whether Next is enabled. When the user moves on, OnNext does the
 * work: a chosen file goes through Next_Click and InstallLicense, which pass the path and the
 * GetOSPlatformType result to the native license library, while the deferred path calls the trial
 * installer. m_sErrorMessage is built up across these calls before it is shown.
 */
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System;
using IFrameSDK.CommonOps;
using IFrameSDK.Iframe2;

namespace BackupExec.SSRSeqDlgs
{
    /// <summary>
    /// Summary description for DlgProductActivation.
    /// </summary>
    public class DlgProductActivation : BaseDialog
    {
        /// <summary>
        /// These match the wProductType values that GetOSPlatformType tests to map the OS to
        /// workstation (0) or server (1).
        /// </summary>
        private const int VER_NT_WORKSTATION = 1;
        private const int VER_NT_DOMAIN_CONTROLLER = 2;
        private const int VER_NT_SERVER = 3;
        /// <summary>
        /// Field order and sizes must match the native structure, because Marshal.SizeOf of this
        /// layout is the size GetVersionEx is told to expect. With the default ANSI character set,
        /// szCSDVersion marshals as a 128-byte inline buffer.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct OSVERSIONINFOEX
        {
            public int dwOSVersionInfoSize;
            public int dwMajorVersion;
            public int dwMinorVersion;
            public int dwBuildNumber;
            public int dwPlatformId;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string szCSDVersion;
            public short wServicePackMajor;
            public short wServicePackMinor;
            public short wSuiteMask;
            public byte wProductType;
            public byte wReserved;
        };

        /// <summary>
        /// Returns false on failure. GetOSPlatformType then reports -1.
        /// </summary>
        [DllImportAttribute("kernel32.dll", EntryPoint = "GetVersionEx")]
        private static extern bool GetVersionEx(ref OSVERSIONINFOEX osVersionInfo);

        /// <summary>
        /// Both native entry points signal success with 0. OnNext and InstallLicense treat any
        /// nonzero result as failure.
        /// </summary>
        [DllImport("SubLicSLIC.dll", EntryPoint = "ValidateAndInstallTrialSLICbyFile")]
        public static extern int ValidateAndInstallTrialSLICbyFile(string licFile);
         [DllImport("SubLicSLIC.dll", EntryPoint = "ValidateAndInstallLicense")]
        public static extern int ValidateAndInstallLicense(string licfile, int platform_type);

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.LinkLabel m_llGetLicense;
        private System.Windows.Forms.TextBox m_tbLocation;
        private System.Windows.Forms.Label m_lblLocation;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
 
        /// <summary>
        /// Shared message buffer. Next_Click resets it to the base install error, InstallLicense
        /// appends file or exception detail to it, and OnNext overwrites it again before showing
        /// its own box.
        /// </summary>
        private string m_sErrorMessage = "";      
        

        private System.Windows.Forms.RadioButton m_rbInstallNow;
        private System.Windows.Forms.RadioButton m_rbInstallLater;
        private System.Windows.Forms.Button BrowseButton;

        /// <summary>
        /// Constructor that associates null as the parent of this form
        /// </summary>
        public DlgProductActivation()
        {
            /// This call is required by the Windows Form Designer.
            InitializeComponent();
            // The designer leaves m_rbInstallNow checked, so checking this button unchecks it. Its
            // CheckedChanged handler then runs, disabling the path controls and re-evaluating
            // Next.
            m_rbInstallLater.Checked = true;
        } //DlgProductActivation

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgProductActivation));
            this.BrowseButton = new System.Windows.Forms.Button();
            this.m_llGetLicense = new System.Windows.Forms.LinkLabel();
            this.m_tbLocation = new System.Windows.Forms.TextBox();
            this.m_lblLocation = new System.Windows.Forms.Label();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.m_rbInstallNow = new System.Windows.Forms.RadioButton();
            this.m_rbInstallLater = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // BrowseButton
            // 
            resources.ApplyResources(this.BrowseButton, "BrowseButton");
            this.BrowseButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.BrowseButton.Location = new System.Drawing.Point(450, 168);
            this.BrowseButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.BrowseButton.Name = "BrowseButton";
            this.BrowseButton.Size = new System.Drawing.Size(96, 23);
            this.BrowseButton.TabIndex = 38;
            this.BrowseButton.UseVisualStyleBackColor = false;
            this.BrowseButton.Click += new System.EventHandler(this.Browse_Click);
            // 
            // m_llGetLicense
            // 
            this.m_llGetLicense.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.m_llGetLicense.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_llGetLicense.LinkArea = new System.Windows.Forms.LinkArea(68, 46);
            this.m_llGetLicense.Location = new System.Drawing.Point(14, 21);
            this.m_llGetLicense.Name = "m_llGetLicense";
            this.m_llGetLicense.Size = new System.Drawing.Size(574, 38);
            this.m_llGetLicense.TabIndex = 36;
            this.m_llGetLicense.TabStop = true;
            this.m_llGetLicense.UseCompatibleTextRendering = true;
            this.m_llGetLicense.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.GetLicense_LinkClicked);
            // 
            // m_tbLocation
            // 
            this.m_tbLocation.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.m_tbLocation.Location = new System.Drawing.Point(26, 168);
            this.m_tbLocation.MaxLength = 512;
            this.m_tbLocation.Name = "m_tbLocation";
            this.m_tbLocation.Size = new System.Drawing.Size(400, 26);
            this.m_tbLocation.TabIndex = 33;
            this.m_tbLocation.TextChanged += new System.EventHandler(this.Location_TextChanged);
            // 
            // m_lblLocation
            // 
            resources.ApplyResources(this.m_lblLocation, "m_lblLocation");
            this.m_lblLocation.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.m_lblLocation.AutoSize = true;
            this.m_lblLocation.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_lblLocation.Location = new System.Drawing.Point(26, 147);
            this.m_lblLocation.Name = "m_lblLocation";
            this.m_lblLocation.Size = new System.Drawing.Size(307, 20);
            this.m_lblLocation.TabIndex = 32;
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "Jalnelor License File (*.slf) | *.slf";
            // 
            // m_rbInstallNow
            // 
            resources.ApplyResources(this.m_rbInstallNow, "m_rbInstallNow");
            this.m_rbInstallNow.AutoSize = true;
            this.m_rbInstallNow.Checked = true;
            this.m_rbInstallNow.Location = new System.Drawing.Point(7, 126);
            this.m_rbInstallNow.Name = "m_rbInstallNow";
            this.m_rbInstallNow.Size = new System.Drawing.Size(130, 24);
            this.m_rbInstallNow.TabIndex = 41;
            this.m_rbInstallNow.TabStop = true;
            this.m_rbInstallNow.UseVisualStyleBackColor = true;
            this.m_rbInstallNow.CheckedChanged += new System.EventHandler(this.InstallNow_CheckedChanged);
            // 
            // m_rbInstallLater
            // 
            resources.ApplyResources(this.m_rbInstallLater, "m_rbInstallLater");
            this.m_rbInstallLater.AutoSize = true;
            this.m_rbInstallLater.Location = new System.Drawing.Point(7, 56);
            this.m_rbInstallLater.Name = "m_rbInstallLater";
            this.m_rbInstallLater.Size = new System.Drawing.Size(173, 24);
            this.m_rbInstallLater.TabIndex = 40;
            this.m_rbInstallLater.UseVisualStyleBackColor = true;
            // 
            // DlgProductActivation
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_rbInstallLater);
            this.Controls.Add(this.m_rbInstallNow);
            this.Controls.Add(this.BrowseButton);
            this.Controls.Add(this.m_tbLocation);
            this.Controls.Add(this.m_lblLocation);
            this.Name = "DlgProductActivation";
            resources.ApplyResources(this, "$this");
            this.Size = new System.Drawing.Size(608, 336);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Get a license file from the file dialog.  Display an error message
        /// if there are any problems.
        /// </summary>
        private void Browse_Click(object sender, System.EventArgs e)
        {
            // The box is cleared first, so cancelling the file dialog leaves an empty path and
            // Location_TextChanged disables Next.
            m_tbLocation.Text = "";
            try
            {
                if (System.Windows.Forms.DialogResult.OK == openFileDialog.ShowDialog())
                {
                    m_tbLocation.Text = openFileDialog.FileName;
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, SSRSeqRes.string_TITLE_ERROR,
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            } //catch
        } //Browse_Click

        /// <summary>
        /// Open the address the get-license link points to.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetLicense_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            if (null != e)
            {
                // The URL comes from the clicked link's LinkData. An empty value does nothing.
                string strUrl = e.Link.LinkData.ToString();
                if (strUrl != "")
                {
                    try
                    {
                        // Opens the URL through the shell. Any exception is swallowed, so a failed
                        // launch is silent.
                        System.Diagnostics.Process.Start(strUrl);
                    } //try
                    catch
                    {
                    } //catch
                } //if( link exists )
            } //if( e )
        } //GetLicense_LinkClicked

        /// <summary>
        /// Event for when the checked property of the Install Now radio button changes.
        /// </summary>
        /// <param name="sender">object that sent this event</param>
        /// <param name="e">Event informatoin for this event</param>
        private void InstallNow_CheckedChanged(object sender, System.EventArgs e)
        {
            //the text box should be enabled if we are installing our license now.
            //disabled if we are installing it later.
            m_lblLocation.Enabled = m_tbLocation.Enabled = this.BrowseButton.Enabled = m_rbInstallNow.Checked;

            //update the next button.
            Location_TextChanged(null, null);

        } //InstallNow_CheckedChanged

        /// <summary>
        /// OnShow Event for this dialog.
        /// </summary>
        /// <returns>error condition from parent implementation of OnShow</returns>
        public override int OnShow()
        {
            // Next is shown, Back is hidden, and Cancel is visible but disabled.
            ShowNext = true;
            ShowBack = false;
            ShowCancel = true;
            EnableCancel = false;

            return base.OnShow();
        } //OnShow

        /// <summary>
        /// The Location Text box text has changed.
        /// </summary>
        /// <param name="sender">Object that sent this event</param>
        /// <param name="e">Event information</param>
        private void Location_TextChanged(object sender, System.EventArgs e)
        {
            //disable or enable the next depending on weather the 
            //user is installing the license or not.
            if ( m_rbInstallNow.Checked)
            {
                // With Install Now checked, Next needs a non-empty path. Whitespace alone counts
                // here, and Next_Click catches it later. Focus moves back to the path box on every
                // change, including calls from InstallNow_CheckedChanged.
                EnableNext = (m_tbLocation.Text.Length > 0) ? true : false;
                m_tbLocation.Focus();
            }
            else if ( m_rbInstallLater.Checked)
            {
                // Deferring needs no path, so Next is always enabled.
                EnableNext = true;
            }
        } //Location_TextChanged

        /// <summary>
        /// User is trying to move to the next dialog.  Install the specified license.
        /// </summary>
        public override int OnNext()
        {
            if (m_rbInstallNow.Checked)
            {
                // Next_Click has already shown its own message when it fails. This second box adds
                // the general install error, and the page returns -1.
                if (!this.Next_Click())
                {
                    //error installing the product key
                    m_sErrorMessage = SSRSeqRes.string_ERROR_INSTALL_LICENSE + "\n\n";
                    System.Windows.Forms.MessageBox.Show(this, m_sErrorMessage, SSRSeqRes.string_PRODUCT_NAME,
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    return (-1);
                }
            } //if( install now )
            else if (m_rbInstallLater.Checked)
            {
                string FileName = "";

                string trialFolder = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Gardetec", "GARDETEC SYSTEM RECOVERY", "Trial");
                // A missing Trial folder under the common application data folder gives an empty
                // list rather than an exception.
                string[] Licfiles = System.IO.Directory.Exists(trialFolder) ? System.IO.Directory.GetFiles(trialFolder, "*.slf") : new string[0];
                if (Licfiles.Length != 0)
                {
                    // Only the first entry that GetFiles returns is used. If there is none,
                    // FileName stays empty and is still passed to the trial installer.
                    foreach (string file in Licfiles)
                    {
                        FileName = file;
                        break;
                    }
                }
                // Any nonzero result shows the install error and returns -1.
                if (ValidateAndInstallTrialSLICbyFile(FileName) != 0)
                {
                    m_sErrorMessage = SSRSeqRes.string_ERROR_INSTALL_LICENSE + "\n\n";
                    System.Windows.Forms.MessageBox.Show(this, m_sErrorMessage, SSRSeqRes.string_PRODUCT_NAME,
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    return (-1);
                }
            }
            return 0;
        } //OnNext

        /// <summary>
        /// The next button was clicked.  Validate the file and install it to SLIC.
        /// </summary>
        private bool Next_Click()
        {
            bool bRet = false;

            // Resetting here keeps text appended by earlier attempts from piling up.
            m_sErrorMessage = SSRSeqRes.string_ERROR_INSTALL_LICENSE + "\n\n";

            try
            {
                //make sure the user has entered a file path
                if (m_tbLocation.Text.Trim() == "")
                {
                    System.Windows.Forms.MessageBox.Show(this, SSRSeqRes.string_ERR_NO_PATH, SSRSeqRes.string_TITLE_ERROR,
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    m_tbLocation.Focus();
                    return false;
                } //if no Product entered
                /// Install the module
                bool bInstalled = false;
                // InstallLicense returns true on failure, so bInstalled here means the install
                // failed.
                if (InstallLicense(m_tbLocation.Text))
                {
                    bInstalled = true;
                }
                if (bInstalled)
                {
                    // On failure the invalid-license message, formatted with the path, is shown
                    // and the result stays false. Success is the only case that returns true.
                    Iframe.ShowErrorMessageBox(String.Format(SSRSeqRes.string_ERROR_INVALID_VIP_SUBSCRIPTION_LICENSE, m_tbLocation.Text));                 
                    bRet = false;
                }
                else
                {
                    bRet = true;
                }
            }
            catch
            {
                // An exception shows the reset base message, and bRet is still false.
                System.Windows.Forms.MessageBox.Show(this, m_sErrorMessage, SSRSeqRes.string_TITLE_ERROR,
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            } // catch
            return bRet;
        } //Next_Click

        /// <summary>
        /// Determine the OS
        /// PlatformType is WORKSTATION(0) or SERVER(1) , -1 means unknown
        /// </summary>
        public static int GetOSPlatformType()
        {
            ///0 is workstation  -- supports trial
            ///1 is server       -- doesn not support trial
            int platform = -1;

            // osInfo is read from the framework, but the result is decided only by the native call
            // below.
            OSVERSIONINFOEX osVersionInfo = new OSVERSIONINFOEX();

            OperatingSystem osInfo = System.Environment.OSVersion;

            // Get Operating system version   
            osVersionInfo.dwOSVersionInfoSize = Marshal.SizeOf(typeof(OSVERSIONINFOEX));
            // GetVersionEx requires dwOSVersionInfoSize to be set before the call. Failure returns
            // -1.
            if (GetVersionEx(ref osVersionInfo) == false)
            {
                return platform;
            }

            // wProductType 1 maps to 0, and 2 or 3 maps to 1. Any other value falls through to -1.
            if (osVersionInfo.wProductType == VER_NT_WORKSTATION)
            {
                platform = 0;
            }
            else if (osVersionInfo.wProductType == VER_NT_SERVER ||
                    osVersionInfo.wProductType == VER_NT_DOMAIN_CONTROLLER)
            {
                platform = 1;
            }
            else
            {
                platform = -1;
            }

            return platform;
        }


        /// <summary>
        /// Verify whether the license file exists and install it.
        ///</summary>
        ///<param name="licenseFile">The full path to the license file.</param>
        ///<returns>true if the license could not be installed, false otherwise.</returns>
        private bool InstallLicense(string licenseFile)
        {
            bool bError = false;
            // FO_DoesFileExist is checked before the native call. A missing file appends
            // "path:not-found text" to m_sErrorMessage without a box, and Next_Click reports the
            // failure.
            CFileOps fileObj = new CFileOps();
            try
            {

                if (fileObj.FO_DoesFileExist(licenseFile))
                {
                    // The platform type is passed as is, including -1 when it cannot be
                    // determined.
                    int platformtype = GetOSPlatformType();
                    // Nonzero from the library means the file was rejected. The return value is
                    // inverted (true means error), and Next_Click relies on that.
                    if (ValidateAndInstallLicense(licenseFile,platformtype) != 0)
                    {
                        bError = true;
                    }
                    else
                    {
                        bError = false;
                    }
                }
                else
                {
                    bError = true;
                    m_sErrorMessage += licenseFile + ":" +SSRSeqRes.string_ERR_FILE_DOESNOT_EXIST + "\n";
                }
            }
            catch
            {
                bError = true;
                // An exception appends the invalid-license text and the path, then shows the whole
                // accumulated message at once.
                m_sErrorMessage += SSRSeqRes.string_ERROR_INVALID_VIP_SUBSCRIPTION_LICENSE + ":" + m_tbLocation.Text + "\n";
                System.Windows.Forms.MessageBox.Show(this, m_sErrorMessage, SSRSeqRes.string_TITLE_ERROR,
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            } // catch
            return bError;
        } //InstallLicense
    }
}
