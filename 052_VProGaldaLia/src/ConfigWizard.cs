/*
 * Runs the configuration wizard. The constructor builds its page list from app-data settings and
 * the current license state, and pages then share state with it through WizParent: license outcome
 * flags, the Easy Setup and LiveUpdate choices, and WizardResult. The connection to the protector
 * service is opened lazily: the Protector and Connection getters call StartConnection on first
 * use. That can happen during construction, when the license check reads Protector.
 * StartConnection reuses the initially selected managed computer's connection when it is local,
 * otherwise it creates a local one, then waits up to 20 seconds for it to connect.
 * CheckUserPriviledges probes the access level and, if access is denied on the local computer, can
 * run a helper tool that grants the current user rights, then checks again.
 */
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Text;
using System.Windows.Forms;
using System.Security.Principal;
using UI.Forms;

namespace VPro.GaldaLia
{
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling"),
    SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity"),
        SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance")]
    public class ConfigWizard :
        UI.Wizards.ClassicWizard

    {
        #region Members

        /// <summary>
        /// Read by the finish page's Activate. LicenseLater makes that page enable Back and show an
        /// expiry or activation reminder. LicenseSuccess, when LicenseLater is false, makes it show
        /// a thank-you message.
        /// </summary>
        private bool m_bLicenseLater = false;
        private bool m_bLicenseSuccess = false;

        /// <summary>
        /// Copied once in the constructor from VProSvcRTC. When the option model is set to anything
        /// other than the none constant, it overrides the plain model in LicensingModel and
        /// switches the window title.
        /// </summary>
        private string m_sLicensingModel = null;
        private string m_sOptionLicensingModel = null;

        /// <summary>
        /// Handed to the select page when that page is added.
        /// </summary>
        private string m_sLicenseDays = null;

        /// <summary>
        /// Both default to true. The finish page uses them to seed its checkboxes only when the
        /// matching app-data setting is "1". Its Back and Finish write the checkbox states back
        /// here.
        /// </summary>
        private bool m_bRunEasySetup = true;
        private bool m_bRunLiveUpdate = true;

        /// <summary>
        /// Backing store for WizardResult. The constructor sets it to OK, and ConfirmExit sets it
        /// to Cancel when the user confirms leaving.
        /// </summary>
        DialogResult m_drWizardResult;

        /// <summary>
        /// Both stay null until StartConnection fills them. Each getter retries StartConnection
        /// while its field is still null.
        /// </summary>
        private VProAuto.IProtectorAuto m_Protector = null;
        private VProConnection m_Connection = null;
        #endregion

        #region IVLConfigWizard Members

        /// <summary>
        /// Pages are appended in this order: welcome, select and uninstall, EULA, license, finish.
        /// The list order becomes the order of WizardPages.
        /// </summary>
        public ConfigWizard()
        {
            InitializeComponent();

            //
            // Set sidebar icon for Wizard
            VProUtils.SetWizardSidebarIcon(this);

            // Set product image
            ProductUrl = VProUtils.GetProductLogoUrl();

            VProUtils.FixupWizardAttributes(this);

            // License Model setting
            VProSvcRTC rtc = new VProSvcRTC();
            // Each VProSvcRTC getter calls LoadRTC, which loads only once per instance, so these
            // three reads load the config file a single time.
            m_sLicensingModel = rtc.LicensingModel;
            m_sOptionLicensingModel = rtc.OptionLicensingModel;
            m_sLicenseDays = rtc.LicenseDays;

            // Load wizard pages ...
            StartPosition = FormStartPosition.CenterParent;

            ArrayList aWizardPageObjects = new ArrayList();
            // App-data flags count only when they equal "1" exactly. A missing or any other value
            // leaves the page out.
            if( VProUtils.ReadAppData( VProConsts.SETTING_SHOW_WELCOME ) == "1" )
            {
                aWizardPageObjects.Add( new WizPageWelcome() );
            }

            bool bSelectPageAdded = false;
            // ShowOptin "1" adds the select and uninstall pages. Through bSelectPageAdded it also
            // forces the license page further down.
            string sShowOptin = VProUtils.ReadAppData( "ShowOptin" );
            if( sShowOptin == "1" )
            {
                bSelectPageAdded = true;
                aWizardPageObjects.Add( new WizPageSelect( m_sLicenseDays ) );
                aWizardPageObjects.Add( new WizPageUninstall() );
            }

            if( VProUtils.ReadAppData( "ShowEULA" ) == "1" )
            {
                aWizardPageObjects.Add( new WizPageLicenseAgreement() );
            }

            // LICENSE SETTINGS
            if( VProUtils.ReadAppData( VProConsts.SETTING_HIDE_LICENSE_PAGE ) != "1" )
            {
                // Example: with ShowOptin "1", the license page is added even if the installed
                // license is valid. It is left out only when SETTING_HIDE_LICENSE_PAGE is "1".
                if( bSelectPageAdded )
                {
                    // The select page was shown, so always add the license page
                    aWizardPageObjects.Add( new WizPageEnterpriseLicense() );
                }
                else
                {
                    // Otherwise only ask for a license when the current one needs attention
                    VProObj.AgentLicense License = null;
                    // Reading Protector here may open the connection. The newer get_LicenseEx is
                    // tried first. If the cast or the call throws, the older License property is
                    // used. If both fail, License stays null.
                    try
                    {
                        License = (VProObj.AgentLicense)( (VProAuto.IProtectorAuto2)Protector ).get_LicenseEx( null, null );
                    }
                    catch
                    {
                        try
                        {
                            License = (VProObj.AgentLicense)Protector.License;
                        }
                        catch
                        {
                        }
                    }

                    // Example: a null license, any warning, grace or expired state, or a trial
                    // without an installed license adds the page. An installed license with none
                    // of those flags set adds nothing.
                    if( License == null
                        || License.WarningPeriod || License.GracePeriod || License.Expired
                        || ( !License.LicenseInstalled && License.TrialVersion ) )
                    {
                        aWizardPageObjects.Add( new WizPageEnterpriseLicense() );
                    }
                }
            }

            // COMPLETION SCREEN - ALWAYS ADD THIS
            aWizardPageObjects.Add( new WizPageAcceptFinish() );

            // ToArray(Type) returns Array, so the cast is needed. Every entry must derive from
            // RandomAccessOrWizardBasePage, or ToArray throws InvalidCastException.
            WizardPages = (UI.Forms.RandomAccessOrWizardBasePage[])
                          aWizardPageObjects.ToArray( typeof( UI.Forms.RandomAccessOrWizardBasePage ) );

            // A run that ends without a confirmed exit reports OK.
            WizardResult = DialogResult.OK;
        }
        #endregion

        #region Disposal
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private IContainer components; // Required designer variable.

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( ConfigWizard ) );
            this.SuspendLayout();
            // 
            // btnFinish
            // 
            resources.ApplyResources( this.btnFinish, "btnFinish" );
            // 
            // btnNext
            // 
            resources.ApplyResources( this.btnNext, "btnNext" );
            // 
            // btnBack
            // 
            resources.ApplyResources( this.btnBack, "btnBack" );
            // 
            // btnCancel
            // 
            resources.ApplyResources( this.btnCancel, "btnCancel" );
            // 
            // ConfigWizard
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb( ( (int)( ( (byte)( 255 ) ) ) ), ( (int)( ( (byte)( 255 ) ) ) ), ( (int)( ( (byte)( 255 ) ) ) ) );
            resources.ApplyResources( this, "$this" );
            this.Name = "ConfigWizard";
            this.ShowInTaskbar = true;
            this.ShowProgress = false;
            this.ResumeLayout( false );
        }
        #endregion

        #region Properties

        public bool LicenseLater
        {
            get
            {
                return m_bLicenseLater;
            }
            set
            {
                m_bLicenseLater = value;
            }
        }

        public bool LicenseSuccess
        {
            get
            {
                return m_bLicenseSuccess;
            }
            set
            {
                m_bLicenseSuccess = value;
            }
        }

        /// <summary>
        /// The window title is the normal product name unless an option licensing model is active.
        /// In that case the SSRB_TITLE string is used.
        /// </summary>
        public string GetProductNameEx()
        {
            if( !IsOptionLicensingModel )
                return UIMainUtils.GetProductName();
            return Resources.StringTable.GetString( "SSRB_TITLE" );
        }

        public bool IsOptionLicensingModel
        {
            get
            {
                // Example: null, "" or the none constant in any letter case gives false. Any other
                // value gives true.
                if( ( m_sOptionLicensingModel != null ) &&
                      ( m_sOptionLicensingModel.Length > 0 ) &&
                      ( String.Compare( m_sOptionLicensingModel, VProConsts.LICENSING_MODEL_NONE, true ) != 0 ) )
                    return true;
                return false;
            }
        }

        public string LicensingModel
        {
            get
            {
                // The option model takes priority whenever IsOptionLicensingModel is true.
                if( IsOptionLicensingModel )
                    return m_sOptionLicensingModel;
                return m_sLicensingModel;
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Design", "CA1021:AvoidOutParameters" )]
        public DialogResult WizardResult
        {
            get
            {
                return m_drWizardResult;
            }
            set
            {
                m_drWizardResult = value;
            }
        }

        public bool RunEasySetup
        {
            get
            {
                return m_bRunEasySetup;
            }
            set
            {
                m_bRunEasySetup = value;
            }
        }

        public bool RunLiveUpdate
        {
            get
            {
                return m_bRunLiveUpdate;
            }
            set
            {
                m_bRunLiveUpdate = value;
            }
        }

        #endregion

        #region Functions

        /// <summary>
        /// If building the title throws, the text set by base.LocalizeText stays in place.
        /// </summary>
        public override void LocalizeText()
        {
            base.LocalizeText();

            try
            {
                Text =  GetProductNameEx();
            }
            catch
            {
            }
        }

        /// <summary>
        /// The dialog's default button is No (Button2), so pressing Enter keeps the wizard open.
        /// Only Yes returns true and sets WizardResult to Cancel. The pages' Cancel overrides
        /// return this value.
        /// </summary>
        public bool ConfirmExit()
        {
            bool exit = false;

            if( AlertDialog.Show( Resources.StringTable.GetString( "CONFIRM_EXIT_PROMPT" ),
                Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2 ) == DialogResult.Yes )
            {
                exit = true;
                WizardResult = DialogResult.Cancel;
            }

            return exit;
        }

        /// <summary>
        /// Connect to the protector interface of the target computer.
        /// </summary>
        /// <returns></returns>
        public VProAuto.IProtectorAuto Protector
        {
            // If StartConnection fails before the protector is assigned, this returns null. The
            // next access tries to connect again.
            get
            {
                if( m_Protector == null )
                {
                    StartConnection();
                }
                return m_Protector;
            }
        }

        public VProConnection Connection
        {
            get
            {
                // When a connection object exists but the protector does not, a Protector access
                // reuses that connection and calls ConnectComputer on it again.
                if( m_Connection == null )
                {
                    StartConnection();
                }
                return m_Connection;
            }
        }

        /// <summary>
        /// Start the local connection manager.
        /// </summary>
        /// <returns></returns>
        private bool StartConnection()
        {
            // Returns false only when an exception is caught. The wait loop ends after 200 tries
            // without error, whether or not IsConnected became true.
            try
            {
                // Initialize connection object.
                if( m_Connection == null )
                {
                    // A non-local computer's connection is replaced by a new local connection.
                    ManagedComputers cm = ManagedComputers.GetManagedComputers();

                    if( cm != null )
                    {
                        if( cm.InitialSelectedComputer != null )
                        {
                            Computer c = cm.InitialSelectedComputer;
                            m_Connection = c.Connection;
                        }
                    }
                    // Must be this computer.
                    if( m_Connection == null || !m_Connection.IsLocalComputer )
                    {
                        // The constructor will look in the registry for an existing
                        // connection object for use.

                        // In this case we pass null for the credentials, 
                        // which results in the default "local NT service" credentials.
                        m_Connection = new VProConnection( null, null );
                    }
                }
                // ConnectComputer runs on every call, including when an existing connection is
                // reused.
                m_Connection.ConnectComputer();
                m_Protector = m_Connection.Protector;

                // Wait until the protector is connected, up to 20 seconds.
                for( int i = 0; i < 200; i++ )
                {
                    // Example: 200 tries × 100 ms gives the 20-second limit. DoEvents lets queued
                    // UI events, including clicks, run inside this loop.
                    if( m_Connection.IsConnected )
                    {
                        break;
                    }
                    // Give the dialog a chance to update.
                    Application.DoEvents();
                    Thread.Sleep( 100 );
                }
            }
            catch( UnauthorizedAccessException exc )
            {
                // Access denied shows a permissions error and returns false. The fields keep
                // whatever was assigned before the exception.
                Result lr = new Result( "ERR_MSG_NO_PERMISSIONS" );
                VProUtils.ShowErrorMessage( Handle,
                    Resources.StringTable.GetString( "TITLE_ERROR" ),
                    lr, exc.Message, VProUtils.MessageFlags.Error );

                return false;
            }
            catch( Exception )
            {
                Resources.StringTable.Format( Resources.StringTable.GetString( "ERR_CONNECTING" ), SystemInformation.ComputerName );
                // Any other failure also returns false, and no message box is shown.
                return false;
            }

            return true;

        }
        [System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Reliability", "CA2000" )]
        public bool CheckUserPriviledges()
        {
            // The result is true when CheckAccessLevel does not throw. It is also true when the
            // protector does not implement IProtectorAuto2, because the check is then skipped.
            bool bOperationIsPossible = false;
            try
            {
                VProAuto.IProtectorAuto2 protsec = Connection.Protector as VProAuto.IProtectorAuto2;
                if( protsec != null )
                {
                    protsec.CheckAccessLevel( false );
                }
                bOperationIsPossible = true;
            }
            catch( UnauthorizedAccessException )
            {
                // Setting the WindowsPrincipal policy makes Thread.CurrentPrincipal a
                // WindowsPrincipal, which the cast on the next line relies on.
                System.AppDomain.CurrentDomain.SetPrincipalPolicy( System.Security.Principal.PrincipalPolicy.WindowsPrincipal );
                bool bIsAdministrator = ( (WindowsPrincipal)Thread.CurrentPrincipal ).IsInRole( WindowsBuiltInRole.Administrator );

                WindowsIdentity WI = WindowsIdentity.GetCurrent();
                String s = WindowsIdentity.GetCurrent().Name.ToString();
                // The helper sits in an Agent folder beside the startup folder. The user name is
                // passed quoted after /addrw.
                String exe = Application.StartupPath + "\\..\\Agent\\SecurityConfig.exe";
                String param = "/addrw \"" + WI.Name.ToString() + "\"";
                System.Diagnostics.Process RunComm = null;

                String msg2;
                msg2 = Resources.StringTable.Format( "CW_MSG_CURRENT_USER_READ_ONLY", s );
                msg2 += "\n\n";

                // For a remote computer, no prompt is shown and the result is false.
                if( Connection.IsLocalComputer )
                {
                    OperatingSystem os = System.Environment.OSVersion;

                    // Example: on an NT platform with major version 6 or higher, or for an
                    // administrator, the user is offered the fix. On major version 5 without
                    // administrator rights, only an informational message appears.
                    if( ((( os.Platform == PlatformID.Win32NT ) && ( os.Version.Major >= 6 ))|| bIsAdministrator))
                    {
                        msg2 += Resources.StringTable.GetString( "CW_QUESTION_ADD_PRIVILEGES" );
                        if( AlertDialog.Show( msg2, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning ) == DialogResult.Yes )
                        {
                            try
                            {
                                // WaitForExit blocks the UI thread until the tool ends. Only a
                                // second CheckAccessLevel that does not throw sets the result to
                                // true.
                                RunComm = System.Diagnostics.Process.Start( exe, param );
                                RunComm.WaitForExit();

                                VProAuto.IProtectorAuto2 protsec = Connection.Protector as VProAuto.IProtectorAuto2;
                                if( protsec != null )
                                {
                                    protsec.CheckAccessLevel( false );
                                    bOperationIsPossible = true;
                                }
                            }
                            catch( UnauthorizedAccessException )
                            {
                                bOperationIsPossible = false;
                            }
                            catch( Exception ex )
                            {
                                // If the tool cannot be launched, an error appears and the result
                                // stays false.
                                AlertDialog.Show( Resources.StringTable.Format( "CW_ERR_CANNOT_LAUNCH_PROGRAM", exe ) + "\n\n" + ex.Message,
                                        Resources.StringTable.GetString( "TITLE_ERROR" ), MessageBoxButtons.OK, MessageBoxIcon.Error );
                            }
                        }
                    }
                    else
                    {
                        msg2 += Resources.StringTable.GetString( "CW_MSG_TO_ALLOW_FULL_CONTROL" );
                        AlertDialog.Show( msg2, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning );
                    }
                }
                else
                {
                    bOperationIsPossible = false;
                }
            }
            catch
            { }

            // Any other exception, such as one from reaching Connection, is swallowed and leaves
            // the result false.
            return bOperationIsPossible;
        }

        #endregion
    }
}
