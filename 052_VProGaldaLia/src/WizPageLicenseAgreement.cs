/*
 * Shows the license agreement. It loads the first file matching EULA*.rtf from a Shared folder
 * next to the executable's folder, and the user must choose Accept to go on. The page starts with
 * Decline selected and Next disabled. Accept_CheckedChanged then ties the Next button to the
 * Accept choice. If no agreement text loads, Accept is disabled, so the wizard cannot move past
 * this page.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace VPro.GaldaLia
{
    public class WizPageLicenseAgreement : UI.Forms.RandomAccessOrWizardBasePage
    {
        private IContainer components = null;
        private RichTextBox m_rtfAgreement;
        private RadioButton m_rbAccept;
        private RadioButton m_rbDecline;

        #region IVL Iconfig Wizard Page Members

        public WizPageLicenseAgreement()
        {
            InitializeComponent();
        }

        public override void LocalizeText()
        {
            try
            {
                HeaderTitle = Resources.StringTable.GetString( "LICENSE_AGREEMENT_HEADER" );
                HeaderDescription = Resources.StringTable.GetString( "LICENSE_AGREEMENT_DESC" );


                m_rbAccept.Text = Resources.StringTable.GetString( "LICENSE_AGREEMENT_RADIO_ACCEPT" );
                m_rbDecline.Text = Resources.StringTable.GetString( "LICENSE_AGREEMENT_RADIO_DECLINE" );

                // Example: an executable in X\Bin gives X\Shared as the folder searched for
                // EULA*.rtf.
                FileInfo FI = new FileInfo( Application.ExecutablePath );
                DirectoryInfo DI = new DirectoryInfo( Path.Combine( FI.Directory.Parent.FullName, "Shared" ) );
                FileInfo[] TemplateList = DI.GetFiles( "EULA" + "*"+ ".rtf" );
                string eulaFile = "";
                // Only the first match is used. The order GetFiles returns is not guaranteed, so
                // with several matches which one loads is undetermined.
                foreach( FileInfo file in TemplateList )
                {
                    eulaFile = file.FullName;
                    break;
                }

                if( eulaFile.Length > 0 && File.Exists( eulaFile ) )
                {
                    m_rtfAgreement.LoadFile( eulaFile );                    
                }
            }
            catch
            {
            }
            // This runs after any swallowed error. With empty text, Accept cannot be chosen, and
            // Next stays disabled.
            if( m_rtfAgreement.Text.Length == 0 )
            {
                m_rbAccept.Enabled = false;
            }
        }
        #endregion

        #region Functions

        public override void Activate()
        {
        }
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool Next()
        {
            // No check is needed here, because Next can only be clicked while Accept is selected.
            return true;
        }

        public override bool Cancel()
        {
            bool exit = false;

            ConfigWizard cw = WizParent as ConfigWizard;
            if( cw != null )
                exit = cw.ConfirmExit();

            return exit;
        }

        #endregion
        #region Event Handlers

        // Toggle wizard page buttons based on radio button
        private void Accept_CheckedChanged( object sender, EventArgs e )
        {
            // Fires when Accept is checked and when it is unchecked by selecting Decline, so Next
            // follows the selection both ways.
            EnableButtonNext = m_rbAccept.Checked;
            WizParent.UpdatePageButtons();
        }
        #endregion

        private void m_rtfAgreement_LinkClicked( object sender, LinkClickedEventArgs e )
        {
            // DetectUrls turns web links in the agreement into clickable links. The link text is
            // handed to the shell to open.
            Process.Start( e.LinkText );
        }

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
            this.m_rtfAgreement = new RichTextBox();
            this.m_rbAccept = new RadioButton();
            this.m_rbDecline = new RadioButton();
            this.SuspendLayout();
            // 
            // m_rtfAgreement
            // 
            this.m_rtfAgreement.Anchor = ( (AnchorStyles)( ( ( ( AnchorStyles.Top | AnchorStyles.Bottom ) | AnchorStyles.Left ) | AnchorStyles.Right ) ) );
            this.m_rtfAgreement.Location = new Point( 3, 3 );
            this.m_rtfAgreement.Name = "m_rtfAgreement";
            this.m_rtfAgreement.ReadOnly = true;
            this.m_rtfAgreement.Size = new Size( 418, 246 );
            this.m_rtfAgreement.TabIndex = 0;
            this.m_rtfAgreement.Text = "";
            this.m_rtfAgreement.DetectUrls = true;
            this.m_rtfAgreement.LinkClicked += new LinkClickedEventHandler( this.m_rtfAgreement_LinkClicked );
            // 
            // m_rbAccept
            // 
            this.m_rbAccept.Anchor = ( (AnchorStyles)( ( AnchorStyles.Bottom | AnchorStyles.Left ) ) );
            this.m_rbAccept.AutoSize = true;
            this.m_rbAccept.Location = new Point( 3, 255 );
            this.m_rbAccept.Name = "m_rbAccept";
            this.m_rbAccept.Size = new Size( 182, 18 );
            this.m_rbAccept.TabIndex = 1;
            this.m_rbAccept.Text = "*I &accept the License Agreement";
            this.m_rbAccept.UseVisualStyleBackColor = true;
            this.m_rbAccept.CheckedChanged += new EventHandler( this.Accept_CheckedChanged );
            // 
            // m_rbDecline
            // 
            this.m_rbDecline.Anchor = ( (AnchorStyles)( ( AnchorStyles.Bottom | AnchorStyles.Left ) ) );
            this.m_rbDecline.AutoSize = true;
            this.m_rbDecline.Checked = true;
            this.m_rbDecline.Location = new Point( 3, 279 );
            this.m_rbDecline.Name = "m_rbDecline";
            this.m_rbDecline.Size = new Size( 215, 18 );
            this.m_rbDecline.TabIndex = 2;
            this.m_rbDecline.TabStop = true;
            this.m_rbDecline.Text = "*I &do not accept the License Agreement";
            this.m_rbDecline.UseVisualStyleBackColor = true;
            // 
            // WizPageLicenseAgreement
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add( this.m_rbDecline );
            this.Controls.Add( this.m_rbAccept );
            this.Controls.Add( this.m_rtfAgreement );
            this.EnableButtonNext = false;
            this.Name = "WizPageLicenseAgreement";
            this.Size = new Size( 424, 300 );
            this.ResumeLayout( false );
            this.PerformLayout();
        }
        #endregion
    }
}
