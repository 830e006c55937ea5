/*
 * Shows the wizard's last page. It displays a thank-you or license message and offers LiveUpdate
 * and Easy Setup checkboxes. Activate decides what to show from app-data settings, the parent
 * ConfigWizard's flags, the connection's existing jobs and OS type, and whether LiveUpdate is
 * available. Finish hides the wizard, starts LiveUpdate if checked, records the Easy Setup choice
 * and turns on service auto-start. It then writes app-data values and launches the tray program.
 * Back and Finish copy checkbox states into the ConfigWizard so they survive navigation.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;

namespace VPro.GaldaLia
{
    public class WizPageAcceptFinish : UI.Forms.RandomAccessOrWizardBasePage
    {

        #region Members

        private IContainer components = null;
        private Label m_lblPara1;
        private Label m_lblHeader;
        private Label m_lblClickFinish;
        private CheckBox m_chkLiveUpdate;
        private Label m_lblLiveUpdate;
        private CheckBox m_chkEasySetup;
        private Label m_lblEasySetup;

        #endregion

        #region IVL Config Wizard Page Members
        /// <summary>
        /// The header font and strings are set once here, because LocalizeText is overridden to do
        /// nothing.
        /// </summary>
        public WizPageAcceptFinish()
        {
            InitializeComponent();
            m_lblHeader.Font = UI.Themes.Enterprise.GetEnterpriseFont( VProConsts.FONT_SIZE_WIZARD_HEADER, FontStyle.Bold );
            LoadStrings();
        }

        public override void LocalizeText()
        {
        }

        private void LoadStrings()
        {
            try
            {
                m_lblHeader.Text = Resources.StringTable.GetString( "CW_ACCEPT_THANK_YOU" );

                // Both labels start empty. Activate fills them each time the page is shown.
                m_lblPara1.Text = "";

                m_chkLiveUpdate.Text = Resources.StringTable.GetString( "CHECK_RUN_LIVE_UPDATE" );
                m_lblLiveUpdate.Text = Resources.StringTable.GetString( "LABEL_RUN_LIVE_UPDATE" ); // Automatically search for product updates.

                m_chkEasySetup.Text = Resources.StringTable.GetString( "CHECK_LAUNCH_EASY_SETUP" );
                m_lblEasySetup.Text = Resources.StringTable.GetString( "LABEL_LAUNCH_EASY_SETUP" ); // Define and run your first backup.

                m_lblClickFinish.Text = "";

            }
            catch
            {
            }
        }

        /// <summary>
        /// Reading Connection starts the lazy connection if it is not yet open. The checkbox states
        /// are saved so Activate can restore them when the user returns.
        /// </summary>
        public override bool Back()
        {

            try
            {

                ConfigWizard cw = WizParent as ConfigWizard;
                if( cw != null )
                {
                    VProConnection connection = cw.Connection;
                }
                cw.RunEasySetup = m_chkEasySetup.Checked;
                cw.RunLiveUpdate = m_chkLiveUpdate.Checked;
            }
            catch
            {
            }

            return base.Back();
        }


        public override void Activate()
        {
            try
            {
                VProConnection connection = null;
                ConfigWizard cw = WizParent as ConfigWizard;
                if( cw != null )
                {
                    connection = cw.Connection;
                }

                // Starts from the generic product name and replaces it with the connection's name
                // when a connection exists.
                string sProductName = UIMainUtils.GetProductName();
                if( connection != null )
                {
                    sProductName = VProUtils.GetProductNameEx( connection );
                }

                bool bShowEasySetup;
                bool bShowLiveUpdate;

                // Example: if SETTING_RUN_EASY_SETUP is missing, the box starts unchecked whatever
                // RunEasySetup holds. If it is "1", the box takes the saved RunEasySetup value.
                bShowEasySetup = ( VProUtils.ReadAppData( VProConsts.SETTING_RUN_EASY_SETUP ) == "1" );
                bShowLiveUpdate = ( VProUtils.ReadAppData( VProConsts.SETTING_RUN_LIVE_UPDATE) == "1" );

                if( bShowEasySetup )
                {
                    m_chkEasySetup.Checked = cw.RunEasySetup;
                }
                else
                {
                    m_chkEasySetup.Checked = bShowEasySetup;
                }

                if( bShowLiveUpdate )
                {
                    m_chkLiveUpdate.Checked = cw.RunLiveUpdate;
                }
                else
                {
                    m_chkLiveUpdate.Checked = bShowLiveUpdate;
                }

                // Easy Setup shows only when the connection has no jobs and reports the Windows OS
                // type. Without a connection it stays visible. If the protector lacks
                // IProtectorAuto4, the OS check is skipped.
                bool bShowEasySetupNow = true;
                if( connection != null )
                {
                    // we don't show Easy Setup if there is already backup jobs on this product.
                    object[] jobsArray = connection.Jobs;
                    if( jobsArray != null && jobsArray.Length > 0 )
                    {
                        bShowEasySetupNow = false;
                    }
                    // and it is only shown for the plain Windows OS type.
                    if( bShowEasySetupNow )
                    {
                        VProAuto.IProtectorAuto4 protsec4 = connection.Protector as VProAuto.IProtectorAuto4;
                        if( protsec4 != null )
                        {
                            bShowEasySetupNow = ( protsec4.OSType == VProAuto.ePPI_OSTYPE.BS_OSTYPE_WINDOWS );
                        }
                    }
                }
                if( bShowEasySetupNow )
                {
                    m_chkEasySetup.Visible = true;
                    m_lblEasySetup.Visible = true;
                }
                else
                {
                    // A hidden box is also unchecked, because Finish copies its checked state into
                    // RunEasySetup.
                    m_chkEasySetup.Visible = false;
                    m_chkEasySetup.Checked = false;
                    m_lblEasySetup.Visible = false;
                }

                if( VProUtils.IsLiveUpdateAvailable() )
                {
                    m_chkLiveUpdate.Visible = true;
                    m_lblLiveUpdate.Visible = true;
                }
                else
                {
                    m_chkLiveUpdate.Visible = false;
                    m_chkLiveUpdate.Checked = false; // cannot check what is not visible!
                    m_lblLiveUpdate.Visible = false;
                }

                StringBuilder sbFinishMsg = new StringBuilder();
                bool bFinishNormalMessages = true;

                // Example: with LicenseLater set, the reminder replaces the normal paragraph. With
                // LicenseSuccess and the consumer model, the thanks is followed by a blank line
                // and then the normal paragraph.
                if( cw != null && cw.LicensingModel != null )
                {

                    // If licensing was deferred ( went directly to Accept/Finish from the license page )
                    if( cw.LicenseLater )
                    {
                        // Make the back button available
                        EnableButtonBack = true;

                        // Expired products get an expiry reminder. Otherwise an activation
                        // reminder shows the remaining days.
                        if( VProUtils.IsProductExpired( connection ) )
                        {
                            sbFinishMsg.Append( Resources.StringTable.Format( "LIC_PRODUCT_EXPIRED_REMINDER", sProductName ) );
                        }
                        else
                        {
                            sbFinishMsg.Append( Resources.StringTable.Format( "LIC_PRODUCT_ACTIVATION_REMINDER",
                                                sProductName, VProUtils.GetExpirationDays( connection ) ) );
                        }
                        bFinishNormalMessages = false;
                    }
                    else if( cw.LicenseSuccess )
                    {
                        EnableButtonBack = false;

                        // A model that is neither consumer nor enterprise adds no thanks, so only
                        // the normal paragraph appears.
                        if( cw.LicensingModel == VProConsts.LICENSING_MODEL_CONSUMER )
                        {
                            sbFinishMsg.Append( Resources.StringTable.Format( "LIC_PRODUCT_ACTIVATION_THANK_YOU", sProductName ) );
                        }
                        else if( cw.LicensingModel == VProConsts.LICENSING_MODEL_ENTERPRISE )
                        {
                            sbFinishMsg.Append( Resources.StringTable.Format( "LIC_PRODUCT_LICENSED_THANK_YOU", sProductName ) );
                        }
                    }
                    if( sbFinishMsg.Length > 0 )
                    {
                        sbFinishMsg.Append( "\n\n" );
                    }

                    // Applies the EnableButtonBack change made above.
                    WizParent.UpdatePageButtons();
                }

                if( bFinishNormalMessages )
                {
                    sbFinishMsg.Append( Resources.StringTable.Format( "CW_ACCEPT_PARAGRAPH", sProductName ) );
                }
                m_lblPara1.Text = sbFinishMsg.ToString();

                m_lblClickFinish.Text = Resources.StringTable.Format( "CW_CLICK_FINISH_TO_START", sProductName );
            }
            catch
            {
            }

        }

        /// <summary>
        /// Steps run in order inside a single try. If one throws, the rest are skipped. The method
        /// still returns true, so the wizard can close.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        [SecurityPermissionAttribute( SecurityAction.LinkDemand )]
        public override bool Finish()
        {
            try
            {

                VProConnection connection = null;
                ConfigWizard cw = WizParent as ConfigWizard;
                if( cw != null )
                {
                    connection = cw.Connection;
                }

                WizParent.Visible = false;

                if( m_chkLiveUpdate.Checked )
                {
                    VProUtils.RunLiveUpdate( true ); // kick it off.
                }

                if( cw != null )
                {
                    cw.RunEasySetup = m_chkEasySetup.Checked;
                }

                VProAuto.IProtectorAuto4 protsec4 = ( connection != null ) ? connection.Protector as VProAuto.IProtectorAuto4 : null;
                if( protsec4 != null )
                {
                    // Turns on service auto-start whenever the protector supports IProtectorAuto4.
                    protsec4.ServiceAutoStart = true;
                }

                VProUtils.WriteAppData( VProConsts.SETTING_TRAY_RUN_CONSOLE, "0" );
                // Writing "2" rather than "1" makes the ConfigWizard constructor leave out the
                // welcome page on later runs.
                VProUtils.WriteAppData( VProConsts.SETTING_SHOW_WELCOME, "2" );

                // Launch the Sys Tray applet
                System.Diagnostics.Process.Start( System.IO.Path.Combine( VProUtils.GetInstallPath(), "Agent\\VProTray.exe" ) );
            }
            catch
            {
            }
            return true;
        }

        /// <summary>
        /// Returns true only when the parent wizard's ConfirmExit returns true.
        /// </summary>
        public override bool Cancel()
        {
            bool exit = false;
            ConfigWizard cw = WizParent as ConfigWizard;
            if( cw != null )
                exit = cw.ConfirmExit();

            return exit;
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_lblPara1 = new Label();
            this.m_lblHeader = new Label();
            this.m_lblClickFinish = new Label();
            this.m_chkLiveUpdate = new CheckBox();
            this.m_lblLiveUpdate = new Label();
            this.m_chkEasySetup = new CheckBox();
            this.m_lblEasySetup = new Label();
            this.SuspendLayout();
            // 
            // m_lblPara1
            // 
            this.m_lblPara1.Anchor = ( (AnchorStyles)( ( ( AnchorStyles.Top | AnchorStyles.Left ) | AnchorStyles.Right ) ) );
            this.m_lblPara1.Location = new Point( 7, 35 );
            this.m_lblPara1.Name = "m_lblPara1";
            this.m_lblPara1.Size = new Size( 418, 91 );
            this.m_lblPara1.TabIndex = 1;
            this.m_lblPara1.Text = "*Your setup of Jalnelor System Recovery is complete.\r\n\r\nThree\r\n\r\nFive  qjqjq";
            this.m_lblPara1.TextAlign = ContentAlignment.MiddleLeft;
            this.m_lblPara1.UseMnemonic = false;
            // 
            // m_lblHeader
            // 
            this.m_lblHeader.Anchor = ( (AnchorStyles)( ( ( AnchorStyles.Top | AnchorStyles.Left ) | AnchorStyles.Right ) ) );
            this.m_lblHeader.AutoSize = true;
            this.m_lblHeader.ImageAlign = ContentAlignment.TopLeft;
            this.m_lblHeader.Location = new Point( 7, 7 );
            this.m_lblHeader.Name = "m_lblHeader";
            this.m_lblHeader.Size = new Size( 64, 13 );
            this.m_lblHeader.TabIndex = 31;
            this.m_lblHeader.Text = "*Thank You";
            // 
            // m_lblClickFinish
            // 
            this.m_lblClickFinish.Anchor = ( (AnchorStyles)( ( ( AnchorStyles.Bottom | AnchorStyles.Left ) | AnchorStyles.Right ) ) );
            this.m_lblClickFinish.Location = new Point( 7, 287 );
            this.m_lblClickFinish.Name = "m_lblClickFinish";
            this.m_lblClickFinish.Size = new Size( 427, 29 );
            this.m_lblClickFinish.TabIndex = 32;
            this.m_lblClickFinish.Text = "*Click Finish to start Jalnelor System Recovery.";
            this.m_lblClickFinish.TextAlign = ContentAlignment.BottomLeft;
            this.m_lblClickFinish.UseMnemonic = false;
            // 
            // m_chkLiveUpdate
            // 
            this.m_chkLiveUpdate.AutoSize = true;
            this.m_chkLiveUpdate.Checked = true;
            this.m_chkLiveUpdate.CheckState = CheckState.Checked;
            this.m_chkLiveUpdate.Location = new Point( 14, 129 );
            this.m_chkLiveUpdate.Name = "m_chkLiveUpdate";
            this.m_chkLiveUpdate.Size = new Size( 108, 17 );
            this.m_chkLiveUpdate.TabIndex = 33;
            this.m_chkLiveUpdate.Text = "*Run Jalnelor Update";
            this.m_chkLiveUpdate.UseVisualStyleBackColor = true;
            this.m_chkLiveUpdate.Visible = false;
            // 
            // m_lblLiveUpdate
            // 
            this.m_lblLiveUpdate.Anchor = ( (AnchorStyles)( ( ( AnchorStyles.Top | AnchorStyles.Left ) | AnchorStyles.Right ) ) );
            this.m_lblLiveUpdate.Location = new Point( 31, 150 );
            this.m_lblLiveUpdate.Name = "m_lblLiveUpdate";
            this.m_lblLiveUpdate.Size = new Size( 396, 28 );
            this.m_lblLiveUpdate.TabIndex = 34;
            this.m_lblLiveUpdate.Text = "*Automatically search for product updates.";
            this.m_lblLiveUpdate.Visible = false;
            // 
            // m_chkEasySetup
            // 
            this.m_chkEasySetup.AutoSize = true;
            this.m_chkEasySetup.Checked = true;
            this.m_chkEasySetup.CheckState = CheckState.Checked;
            this.m_chkEasySetup.Location = new Point( 14, 178 );
            this.m_chkEasySetup.Name = "m_chkEasySetup";
            this.m_chkEasySetup.Size = new Size( 123, 17 );
            this.m_chkEasySetup.TabIndex = 35;
            this.m_chkEasySetup.Text = "*Launch Easy Setup";
            this.m_chkEasySetup.UseVisualStyleBackColor = true;
            this.m_chkEasySetup.Visible = false;
            // 
            // m_lblEasySetup
            // 
            this.m_lblEasySetup.Anchor = ( (AnchorStyles)( ( ( AnchorStyles.Top | AnchorStyles.Left ) | AnchorStyles.Right ) ) );
            this.m_lblEasySetup.Location = new Point( 31, 199 );
            this.m_lblEasySetup.Name = "m_lblEasySetup";
            this.m_lblEasySetup.Size = new Size( 396, 28 );
            this.m_lblEasySetup.TabIndex = 36;
            this.m_lblEasySetup.Text = "*Define and run your first backup.";
            this.m_lblEasySetup.Visible = false;
            // 
            // WizPageAcceptFinish
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add( this.m_lblEasySetup );
            this.Controls.Add( this.m_chkEasySetup );
            this.Controls.Add( this.m_lblLiveUpdate );
            this.Controls.Add( this.m_chkLiveUpdate );
            this.Controls.Add( this.m_lblClickFinish );
            this.Controls.Add( this.m_lblHeader );
            this.Controls.Add( this.m_lblPara1 );
            this.EnableButtonNext = false;
            this.HeaderTitle = "*Thank You";
            this.Name = "WizPageAcceptFinish";
            this.ShowButtonFinish = true;
            this.ShowButtonNext = false;
            this.ShowHeader = false;
            this.Size = new Size( 435, 320 );
            this.ResumeLayout( false );
            this.PerformLayout();
        }
        #endregion
    }
}
