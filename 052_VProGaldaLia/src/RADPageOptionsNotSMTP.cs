/*
 * Hosts a dialog page that edits e-mail notification settings on a notification handler object,
 * which it fetches from the protector by class ID and saves back the same way. The constructor
 * builds the controls and the localized list items. Load fills the combos and reads the handler's
 * type and priority bit filters. It then picks authentication or encryption mode from a local XML
 * file, the agent version or the handler itself, and fills the address, server, port and
 * credential boxes. Change handlers keep per-mode caches of user, password and port text, and
 * report edits to the parent dialog once the initialized flag is set. Apply validates the fields,
 * writes them to the handler, stores it through the protector and sends a test notification.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using NotifyHandler;

using VProAuto;

using VPro.Resources;

using UI.Forms;
using UI.Controls;
using System.IO;

using ePQ_NOTIFY_TYPE = NotifyHandler.ePQ_NOTIFY_TYPE;


namespace VPro.GaldaLia
{
    /// <summary>
    /// Relies on members of RandomAccessDialogPage such as DlgParent, isDirty, PageTitle and the
    /// Apply override, which the dialog calls when the user commits the page.
    /// </summary>
    public class RADPageOptionsNotSMTP : RandomAccessDialogPage
    {
        /// <summary>
        /// Class ID passed to both get_NotificationHandler in Load and set_NotificationHandler in
        /// Apply, so the page reads and writes the same handler.
        /// </summary>
        private const string CLSID_NOTIFY_HANDLER_EMAIL = "{69EB42D1-2701-437A-BFA4-EDA0042E2F0F}";
        private const int DISPID_NOTIFY_HANDLER_TYPE = 258;
        private const int DISPID_NOTIFY_PROPERTY_EMAIL_ADDRESS = 512;
        private const int DISPID_NOTIFY_PROPERTY_EMAIL_SERVER = 513;
        private const int DISPID_NOTIFY_PROPERTY_EMAIL_FROM = 515;
        /// <summary>
        /// Type and priority passed to protector.Notify for the test message sent at the end of
        /// Apply.
        /// </summary>
        private const VProAuto.ePQ_NOTIFY_TYPE NOTIFY_TEST_TYPE = (VProAuto.ePQ_NOTIFY_TYPE)8;
        private const VProAuto.ePQ_NOTIFY_PRIORITY NOTIFY_TEST_PRIORITY = (VProAuto.ePQ_NOTIFY_PRIORITY)8;
        /// <summary>
        /// HRESULT compared with COMException.ErrorCode after the test notification; unchecked is
        /// needed because the hex literal is above int.MaxValue and becomes a negative int.
        /// </summary>
        private const int EMAIL_CREDENTIALS_ARE_BLANK = unchecked((int)0x80040211);
        /// <summary>
        /// Stays false while Load sets controls programmatically, so those changes do not mark the
        /// page dirty; Apply also returns true at once while it is false.
        /// </summary>
        private bool initialized = false;
        protected IProtectorAuto protector;
        protected VProConnection vproConn;
        /// <summary>
        /// Handler fetched in Load and cast to INotifyEmail2, INotifyEmail3 and INotifyEmail4 as
        /// each property group needs; null means nothing was loaded and Apply skips saving.
        /// </summary>
        protected INotifyHandler m_Handler;
       
        /// <summary>
        /// Entries of the minimum-priority combo; Load adds them in the order Low, Medium, High,
        /// None, and code compares the selected item against these references.
        /// </summary>
        private NotificationPriorityItem m_npiHigh;
        private NotificationPriorityItem m_npiMedium;
        private NotificationPriorityItem m_npiLow;
        private NotificationPriorityItem m_npiNone;

        /// <summary>
        /// Check box states saved by OnPriorityChanged when None is picked, and restored when
        /// another priority is picked while the boxes are disabled.
        /// </summary>
        private bool m_bErrorCheck = true;
        private bool m_bWarningCheck = true;
        private bool m_bInfoCheck = true;
        /// <summary>
        /// Authentication combo entries; Disabled is added first, so index 0 and m_saiDisabled name
        /// the same item wherever the code resets the combo.
        /// </summary>
        private SMTPAuthenticationItem m_saiDisabled;
        private SMTPAuthenticationItem m_saiAnonymous;
        private SMTPAuthenticationItem m_saiBasic;
        private SMTPAuthenticationItem m_saiNTLM;

        /// <summary>
        /// True while the password box holds the value read from the handler's EncryptedPassword,
        /// so Apply writes it back through EncryptedPassword instead of Password; any text change
        /// clears it.
        /// </summary>
        private bool m_EncryptedPassword = false;
        /// <summary>
        /// Item that was selected before the current authentication change; it decides which cache
        /// receives the outgoing user, password and port text.
        /// </summary>
        private SMTPAuthenticationItem m_PreviousAuthentication = null;
        /// <summary>
        /// Encryption combo entries, with Disabled first at index 0, matching how
        /// OnRadioButton_click and Apply reset the combo.
        /// </summary>
        private SMTPEncryptionItem m_seiDisabled;
        private SMTPEncryptionItem m_seiNone;
        private SMTPEncryptionItem m_seiTLS;
        private SMTPEncryptionItem m_seiSSL;

        /// <summary>
        /// Item that was selected before the current encryption change; it decides which port cache
        /// receives the outgoing port text.
        /// </summary>
        private SMTPEncryptionItem m_PreviousEncryption = null;
        /// <summary>
        /// Mirror the two radio buttons; OnRadioButton_click and the end of Apply update them, and
        /// Apply uses them to choose which credential checks run.
        /// </summary>
        private bool m_CheckedEncryption = false;
        private bool m_CheckedAuthentication = false;

        /// <summary>
        /// Text saved per authentication type when the user leaves that type, and restored when
        /// they return to it.
        /// </summary>
        string m_ExistingUserNameBasic = "";
        string m_ExistingPasswordBasic = "";
        string m_ExistingUserNameNTLM = "";
        string m_ExistingPasswordNTLM = "";
        /// <summary>
        /// Port text saved per encryption type. The encryption handler keeps user and password in a
        /// single pair, m_ExistingUserName and m_ExistingPassword, for all encryption types.
        /// </summary>
        string m_ExistingSMTPPortNoEncryption = "";
        string m_ExistingSMTPPortTLS = "";
        string m_ExistingSMTPPortSSL = "";
        string tempEncryptionPort = "";
        string m_ExistingSMTPPortAnonymous = "";
        string m_ExistingSMTPPortBasic = "";
        string m_ExistingSMTPPortNTLM = "";
        /// <summary>
        /// Shared by both combo handlers for any selection that matches none of their named
        /// mechanisms, such as the Disabled entries.
        /// </summary>
        string m_ExistingDefaultPort = "";
        string m_ExistingUserName = "";
        string m_ExistingPassword = "";

        #region Controls
        private IContainer components;
        private Label m_labelToAddress;
        private TextBox m_tbEmailAddress;
        private TextBox m_tbFromAddress;
        private Label m_labelFromAddress;
        private TextBox m_tbEmailServer;
        private Label m_labelEmailServer;
        private Label m_labelAuthentication;
        private ComboBox m_cbAuthentication;
        private Label m_labelUser;
        private TextBox m_tbUser;
        private TextBox m_tbPassword;
        private Label m_labelPassword;
        protected ErrorProvider m_errorProvider;
        private GroupBox m_gbPriorityLevel;
        private CheckBox m_checkErrors;
        private CheckBox m_checkWarnings;
        private CheckBox m_checkInformation;
        private Label m_labelPriority;
        private ComboBox m_cbPriority;
        private ComboBox m_cbEncryption;
        private Label m_labelEncryption;
        private Label m_labelSMTPPort;
        private TextBox m_tbSMTPPort;
        private RadioButton m_rbAuth;
        private RadioButton m_rbEncrypt;
        private System.Windows.Forms.PictureBox pictureBox5;
        #endregion

        /// <summary>
        /// InitializeComponent must run before LoadStrings, because LoadStrings writes to the
        /// controls it creates.
        /// </summary>
        public RADPageOptionsNotSMTP(VProConnection conn )
        {
            InitializeComponent();
            vproConn = conn;
            // Kept separately from vproConn because Load, Apply and the test notification all call
            // through it.
            this.protector = conn.Protector;
            LoadStrings();
           
        }

        public override void LocalizeText()
        {
        }

        /// <summary>
        /// Sets localized titles and labels, creates the combo item objects that Load adds later,
        /// and lines up the label and control pairs.
        /// </summary>
        private void LoadStrings()
        {
            // TAG: FIND_TRANSLATIONS  RADPageAddEmailNotify
            this.PageTitle = StringTable.GetString("SHORT_NAME_SMTP_EMAIL_NOTIFICATION");
            this.PageGroup = StringTable.GetString("TAB_AGENTPP_NOTIFICATIONS");
            this.HeaderTitle = StringTable.GetString("SHORT_NAME_SMTP_EMAIL_NOTIFICATION");
            this.HeaderDescription = StringTable.GetString("LABEL_OPTIONS_NOTIFY_EMAIL_DESC");
            m_gbPriorityLevel.Text = StringTable.GetString("LABEL_NOTIFY_PRIORITY_LEVEL");
            m_labelPriority.Text = StringTable.GetString("LABEL_NOTIFY_MIN_PRIORITY_LEVEL");
            m_checkErrors.Text = StringTable.GetString("LABEL_NOTIFY_ERRORS");
            m_checkWarnings.Text = StringTable.GetString("LABEL_NOTIFY_WARNINGS");
            m_checkInformation.Text = StringTable.GetString("LABEL_NOTIFY_INFORMATION");
            m_rbAuth.Text = StringTable.GetString("LABEL_SMTP_MODE_TYPE_AUTH");
            m_rbEncrypt.Text = StringTable.GetString("LABEL_SMTP_MODE_TYPE_ENCRYPT");
          
            // Each item pairs a display string with a NotifyHandler enum value; Apply reads that
            // value back through the item's Priority or Mechanism property.
            m_npiNone = new NotificationPriorityItem(StringTable.GetString("LABEL_NO_MESSAGES"), NotifyHandler.ePQ_NOTIFY_PRIORITY.ePQ_NOTIFY_PRIORITY_NONE);
            m_npiHigh = new NotificationPriorityItem(StringTable.GetString("LABEL_HIGH"), NotifyHandler.ePQ_NOTIFY_PRIORITY.ePQ_NOTIFY_PRIORITY_HIGH);
            m_npiMedium = new NotificationPriorityItem(StringTable.GetString("LABEL_MEDIUM"), NotifyHandler.ePQ_NOTIFY_PRIORITY.ePQ_NOTIFY_PRIORITY_MEDIUM);
            m_npiLow = new NotificationPriorityItem(StringTable.GetString("LABEL_LOW"), NotifyHandler.ePQ_NOTIFY_PRIORITY.ePQ_NOTIFY_PRIORITY_LOW);


            // Email notification
            m_labelToAddress.Text = StringTable.GetString("LABEL_AGENTPP_TOADDRESS");
            m_labelFromAddress.Text = StringTable.GetString("LABEL_AGENTPP_FROMADDRESS");
            m_labelEmailServer.Text = StringTable.GetString("LABEL_AGENTPP_EMAILSERVER");
            m_labelAuthentication.Text = StringTable.GetString("LABEL_AGENTPP_AUTHENTICATION");
            m_labelUser.Text = StringTable.GetString("LABEL_USER_NAME");
          
            m_labelPassword.Text = StringTable.GetString("LABEL_PASSWORD");
            m_labelEncryption.Text = StringTable.GetString("LABEL_ENCRYPTION_TYPE");

            m_seiDisabled = new SMTPEncryptionItem(StringTable.GetString("LABEL__DISABLED_OPTION"),
                                NotifyHandler.ePQ_NOTIFY_ENCRYPTION_TYPE.ePQ_NOTIFY_ENCRYPTION_DISABLED);
            m_seiNone = new SMTPEncryptionItem(StringTable.GetString("LABEL_ENCRYPTION_TYPE_NONE"),
                                NotifyHandler.ePQ_NOTIFY_ENCRYPTION_TYPE.ePQ_NOTIFY_ENCRYPTION_NONE);
            m_seiTLS = new SMTPEncryptionItem(StringTable.GetString("LABEL_ENCRYPTION_TYPE_TLS"),
                                NotifyHandler.ePQ_NOTIFY_ENCRYPTION_TYPE.ePQ_NOTIFY_ENCRYPTION_TLS);
            m_seiSSL = new SMTPEncryptionItem(StringTable.GetString("LABEL_ENCRYPTION_TYPE_SSL"),
                                NotifyHandler.ePQ_NOTIFY_ENCRYPTION_TYPE.ePQ_NOTIFY_ENCRYPTION_SSL);
            

            m_saiDisabled = new SMTPAuthenticationItem(StringTable.GetString("LABEL__DISABLED_OPTION"),
                                ePQ_NOTIFY_SMTP_AUTHENTICATION.ePQ_NOTIFY_SMTP_AUTHENTICATION_DISABLED);
            m_saiAnonymous = new SMTPAuthenticationItem(StringTable.GetString("LABEL_ANONYMOUS"),
                                ePQ_NOTIFY_SMTP_AUTHENTICATION.ePQ_NOTIFY_SMTP_AUTHENTICATION_ANONYMOUS);
            m_saiBasic = new SMTPAuthenticationItem(StringTable.GetString("LABEL_BASIC"),
                                ePQ_NOTIFY_SMTP_AUTHENTICATION.ePQ_NOTIFY_SMTP_AUTHENTICATION_BASIC);
            m_saiNTLM = new SMTPAuthenticationItem(StringTable.GetString("LABEL_NTLM"),
                                ePQ_NOTIFY_SMTP_AUTHENTICATION.ePQ_NOTIFY_SMTP_AUTHENTICATION_NTLM);
            m_labelSMTPPort.Text = StringTable.GetString("LABEL_SMTP_PORT");

            // Each label/control pair is registered with the aligner, padding 7, before
            // LayoutColumn2 positions them together.
            ControlAligner aligner = new ControlAligner { Padding = 7 };
            
            aligner.AddControls(m_labelAuthentication, m_cbAuthentication);
            aligner.AddControls(m_labelEncryption, m_cbEncryption);
            aligner.AddControls(m_labelSMTPPort, m_tbSMTPPort);

            aligner.AddControls(m_labelUser, m_tbUser);
            aligner.AddControls(m_labelPassword, m_tbPassword);
            
            aligner.LayoutColumn2();
        }
        
        /// <summary>
        /// Every selection made here fires the combo and radio change handlers; because initialized
        /// is still false, those handlers do not report changes to the dialog.
        /// </summary>
        private void RADPageOptionsNotSMTP_Load(object sender, EventArgs e)
        {
            try
            {
                // Items are added in Load, not in LoadStrings, so the selections made below can
                // match them by reference.
                m_cbPriority.Items.AddRange(new NotificationPriorityItem[] { m_npiLow, m_npiMedium, m_npiHigh, m_npiNone });
                m_cbEncryption.Items.AddRange(new SMTPEncryptionItem[] { m_seiDisabled, m_seiNone, m_seiTLS, m_seiSSL });
                m_cbAuthentication.Items.AddRange(new SMTPAuthenticationItem[] { m_saiDisabled, m_saiAnonymous, m_saiBasic, m_saiNTLM });

                // A null result skips all handler-based setup. A handler that does not implement
                // INotifyEmail throws InvalidCastException, which the outer catch reports as an
                // agent-properties error.
                m_Handler = (INotifyEmail)protector.get_NotificationHandler(CLSID_NOTIFY_HANDLER_EMAIL);
                if (null != m_Handler)
                {
                    // TypeFilter is a bit mask: 0x1 errors, 0x2 warnings, 0x4 information. For
                    // example, 0x5 checks Errors and Information and leaves Warnings clear.
                    if (null != m_checkErrors)
                        m_checkErrors.Checked = (0x1 == ((Int32)m_Handler.TypeFilter & 0x1));
                    if (null != m_checkWarnings)
                        m_checkWarnings.Checked = (0x2 == ((Int32)m_Handler.TypeFilter & 0x2));
                    if (null != m_checkInformation)
                        m_checkInformation.Checked = (0x4 == ((Int32)m_Handler.TypeFilter & 0x4));

                    
                    // The lowest set priority bit wins because 0x4 is tested first. For example, a
                    // PriorityFilter of 0x6 selects Low, 0x3 selects Medium, and 0 selects None.
                    if (0x4 == ((Int32)m_Handler.PriorityFilter & 0x4))
                    {
                        m_cbPriority.SelectedItem = m_npiLow;
                    }
                    else if (0x2 == ((Int32)m_Handler.PriorityFilter & 0x2))
                    {
                        m_cbPriority.SelectedItem = m_npiMedium;
                    }
                    else if (0x1 == ((Int32)m_Handler.PriorityFilter & 0x1))
                    {
                        m_cbPriority.SelectedItem = m_npiHigh;
                    }
                    else
                    {
                        m_cbPriority.SelectedItem = m_npiNone;
                    }

                    // No type selected means nothing can be sent, so the priority is forced to
                    // None. That selection fires OnPriorityChanged, which disables the check
                    // boxes.
                    if (!m_checkErrors.Checked && !m_checkWarnings.Checked && !m_checkInformation.Checked &&
                            m_cbPriority.SelectedItem != m_npiNone)
                    {
                        m_cbPriority.SelectedItem = m_npiNone;
                    }

                    NotifyHandler.INotifyEmail4 HE = null;
                    if (null != m_Handler)
                    {
                        HE = (NotifyHandler.INotifyEmail4)m_Handler;
                    }

                    // Case-insensitive match of this machine's name with the connected computer.
                    // Only a local connection reads the notify XML file from the common
                    // application data folder.
                    if (0 == string.Compare(System.Environment.MachineName, vproConn.Protector.ConnectedComputer, true))
                    {
                        string sEmailXML = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\Gardetec\\GARDETEC SYSTEM RECOVERY\\Gardetec System Recovery.notify.xml";
                        if (System.IO.File.Exists(sEmailXML))
                        {
                            XmlDocument doc = new XmlDocument();
                            // With a null XmlResolver, the load resolves no external references
                            // while parsing the file.
                            doc.XmlResolver = null;
                            doc.Load(sEmailXML);

                            // Takes the fourth Handler element under NotifyPolicy/Handlers by
                            // position and reads its SMTPServer, EmailAddress and Encryption
                            // children.
                            XmlNode xNEmail = doc.DocumentElement.SelectNodes("/NotifyPolicy/Handlers/Handler").Item(3);
                            string sEncryptionType = "";
                            int iMissingParams = 0;
                            // Counts blank SMTPServer or EmailAddress values. For example, both
                            // blank gives 2, which forces encryption mode further down.
                            foreach (XmlNode cn in xNEmail.ChildNodes)
                            {
                                if (cn.LocalName == "SMTPServer" || cn.LocalName == "EmailAddress")
                                {
                                    if (cn.InnerText == "")
                                        iMissingParams += 1;
                                }
                                if (cn.LocalName == "Encryption")
                                {
                                    sEncryptionType = cn.InnerText;
                                }
                            }
                            // An empty or "9999" Encryption value selects authentication mode with
                            // NTLM preselected and sets the handler's encryption to Disabled. Any
                            // other value selects encryption mode with None.
                            if (sEncryptionType == "" || sEncryptionType=="9999")
                            {
                                // Checking the radio fires OnRadioButton_click, which sets the
                                // port to 25 and resets the other combo to Disabled; later lines
                                // in Load may overwrite that port.
                                m_rbAuth.Checked = true;
                                HE.Encryption = ePQ_NOTIFY_ENCRYPTION_TYPE.ePQ_NOTIFY_ENCRYPTION_DISABLED;
                                m_cbAuthentication.SelectedItem = m_saiNTLM;
                            }
                            else
                            {
                                m_rbEncrypt.Checked = true;
                                HE.Authentication = ePQ_NOTIFY_SMTP_AUTHENTICATION.ePQ_NOTIFY_SMTP_AUTHENTICATION_DISABLED;
                                m_cbEncryption.SelectedItem = m_seiNone;
                            }
                            // Runs after the encryption check, so missing parameters override an
                            // authentication choice made just above.
                            if (iMissingParams > 0)
                            {
                                m_rbEncrypt.Checked = true;
                                HE.Authentication = ePQ_NOTIFY_SMTP_AUTHENTICATION.ePQ_NOTIFY_SMTP_AUTHENTICATION_DISABLED;
                                m_cbEncryption.SelectedItem = m_seiNone;
                            }
                        }
                        else
                        {
                            // Without the XML file, the page starts in encryption mode with None
                            // and authentication Disabled on the handler.
                            m_rbEncrypt.Checked = true;
                            HE.Authentication = ePQ_NOTIFY_SMTP_AUTHENTICATION.ePQ_NOTIFY_SMTP_AUTHENTICATION_DISABLED;
                            m_cbEncryption.SelectedItem = m_seiNone;
                         }
                    }
                    else if (vproConn.AgentVersion.Contains("16.0.") || vproConn.AgentVersion.Contains("11.1.") )
                    {
                        m_rbEncrypt.Enabled = false;
                        m_rbAuth.Checked = true;
                        m_cbAuthentication.SelectedItem = HE.Authentication;
                        m_tbSMTPPort.Text = "25";
                    }
                    else if (vproConn.AgentVersion.Contains("18.0.0.") || vproConn.AgentVersion.Contains("18.0.1."))
                    {
                        m_rbAuth.Enabled = false;
                        m_rbEncrypt.Checked = true;
                        m_cbEncryption.SelectedItem = HE.Encryption;
                        
                    }
                    else
                    {
                        // For other versions the mode follows the handler. It is encryption unless
                        // authentication is active while encryption is Disabled. For example,
                        // Authentication Basic with Encryption Disabled selects authentication
                        // mode, and both Disabled selects encryption.
                        if (HE.Authentication != ePQ_NOTIFY_SMTP_AUTHENTICATION.ePQ_NOTIFY_SMTP_AUTHENTICATION_DISABLED && HE.Encryption != ePQ_NOTIFY_ENCRYPTION_TYPE.ePQ_NOTIFY_ENCRYPTION_DISABLED)
                        {
                            m_rbEncrypt.Checked = true;
                            m_cbEncryption.SelectedItem = HE.Encryption;

                        }
                        else if (HE.Authentication == ePQ_NOTIFY_SMTP_AUTHENTICATION.ePQ_NOTIFY_SMTP_AUTHENTICATION_DISABLED)
                        {
                            m_rbEncrypt.Checked = true;
                            m_cbEncryption.SelectedItem = HE.Encryption;
                        }
                        else if (HE.Encryption == ePQ_NOTIFY_ENCRYPTION_TYPE.ePQ_NOTIFY_ENCRYPTION_DISABLED)
                        {
                            m_rbAuth.Checked = true;
                            m_cbAuthentication.SelectedItem = HE.Authentication;

                        }
                        
                    }
                }
                // The address, from, server and port boxes are filled after the radio buttons are
                // set, so this port replaces the 25 written by OnRadioButton_click.
                INotifyEmail2 NE = null;
                if (null != m_Handler)
                {
                    NE = (NotifyHandler.INotifyEmail2)m_Handler;
                }
                if (null != NE)
                {
                    m_tbEmailAddress.Text = NE.Address;
                    m_tbFromAddress.Text = NE.AddressFrom;
                    m_tbEmailServer.Text = NE.SMTPServer;
                    m_tbSMTPPort.Text = NE.ServerPort.ToString();
                }

                // The mode-specific reads need INotifyEmail4. If the cast or a property read
                // throws, the encryption, port, user and password controls are hidden instead of
                // failing the whole load.
                if (m_rbEncrypt.Checked)
                {
                    try
                    {
                        NotifyHandler.INotifyEmail4 HE1 = (NotifyHandler.INotifyEmail4)m_Handler;
                        NotifyHandler.ePQ_NOTIFY_ENCRYPTION_TYPE Encrypt = HE1.Encryption;

                        // Each case selects the matching item by reference; any other value keeps
                        // the current selection and still reloads the port.
                        if (Encrypt == NotifyHandler.ePQ_NOTIFY_ENCRYPTION_TYPE.ePQ_NOTIFY_ENCRYPTION_NONE)
                        {
                            m_cbEncryption.SelectedItem = m_seiNone;
                            m_tbSMTPPort.Text = HE1.ServerPort.ToString();
                        }
                        else if (Encrypt == NotifyHandler.ePQ_NOTIFY_ENCRYPTION_TYPE.ePQ_NOTIFY_ENCRYPTION_TLS)
                        {
                            m_cbEncryption.SelectedItem = m_seiTLS;
                            m_tbSMTPPort.Text = HE1.ServerPort.ToString();
                        }
                        else if (Encrypt == NotifyHandler.ePQ_NOTIFY_ENCRYPTION_TYPE.ePQ_NOTIFY_ENCRYPTION_SSL)
                        {
                            m_cbEncryption.SelectedItem = m_seiSSL;
                            m_tbSMTPPort.Text = HE1.ServerPort.ToString();
                        }
                        else
                        {
                            m_tbSMTPPort.Text = HE1.ServerPort.ToString();
                        }
                        m_tbUser.Text = HE1.User;
                        if (null != HE1.EncryptedPassword)
                        {
                            // The flag is set after the text, because assigning Text fires
                            // m_tbPassword_TextChanged, which clears the flag.
                            m_tbPassword.Text = HE1.EncryptedPassword;
                            m_EncryptedPassword = true;
                        }
                    }
                    catch (Exception)
                    {
                        m_cbEncryption.Visible = m_labelEncryption.Visible = false;
                        m_tbSMTPPort.Visible = m_labelSMTPPort.Visible = false;
                        m_tbUser.Visible = m_labelUser.Visible = false;
                        m_tbPassword.Visible = m_labelPassword.Visible = false;
                    }
                }
                // Authentication mode reads through INotifyEmail3. If that throws, the
                // authentication combo and credential controls are hidden.
                if (m_rbAuth.Checked)
                {
                    try
                    {
                        NotifyHandler.INotifyEmail3 HE2 = (NotifyHandler.INotifyEmail3)m_Handler;

                        NotifyHandler.ePQ_NOTIFY_SMTP_AUTHENTICATION Auth = HE2.Authentication;

                        // Anonymous needs no credentials, so the user and password controls are
                        // disabled for it.
                        m_labelUser.Enabled = m_tbUser.Enabled = Auth != ePQ_NOTIFY_SMTP_AUTHENTICATION.ePQ_NOTIFY_SMTP_AUTHENTICATION_ANONYMOUS;
                        m_labelPassword.Enabled = m_tbPassword.Enabled = Auth != ePQ_NOTIFY_SMTP_AUTHENTICATION.ePQ_NOTIFY_SMTP_AUTHENTICATION_ANONYMOUS;

                        if (Auth == NotifyHandler.ePQ_NOTIFY_SMTP_AUTHENTICATION.ePQ_NOTIFY_SMTP_AUTHENTICATION_ANONYMOUS)
                        {
                            m_cbAuthentication.SelectedItem = m_saiAnonymous;
                        }
                        else
                        {
                            // Any mechanism other than Anonymous and NTLM selects Basic, and the
                            // stored user and password are loaded only for these two cases.
                            if (Auth == NotifyHandler.ePQ_NOTIFY_SMTP_AUTHENTICATION.ePQ_NOTIFY_SMTP_AUTHENTICATION_NTLM)
                                m_cbAuthentication.SelectedItem = m_saiNTLM;
                            else
                                m_cbAuthentication.SelectedItem = m_saiBasic;
                            m_tbUser.Text = HE2.User;
                            if (null != HE2.EncryptedPassword)
                            {
                                m_tbPassword.Text = HE2.EncryptedPassword;
                                m_EncryptedPassword = true;
                            }
                        }

                        m_tbSMTPPort.Text = HE2.ServerPort.ToString();
                    }
                   
                    catch (Exception)
                    {
                        m_labelAuthentication.Visible = false;
                        m_cbAuthentication.Visible = false;

                        m_labelUser.Visible = false;
                        m_tbUser.Visible = false;
                        m_labelPassword.Visible = false;
                        m_tbPassword.Visible = false;
                    }
                }
            }
            catch (Exception exc)
            {
                // The result key and exception text are shown to the user; the page stays open
                // with whatever the load set before the failure.
                Result rv = new Result("ERR_AGENT_PROPERTIES", new object[0]);
                VPro.GaldaLia.VProUtils.ShowErrorMessage(this.Handle, this.Text, rv, exc.Message, VProUtils.MessageFlags.Error);
            }

            // This is set even after a load error, so later edits still mark the page dirty.
            initialized = true;
        }

        /// <summary>
        /// Shared TextChanged and CheckedChanged handler. It marks the page dirty only after Load
        /// has finished.
        /// </summary>
        private void OnChanged(object sender, EventArgs e)
        {
            if (initialized)
            {
                DlgParent.NotifyDataChanged(this);
            }
        }

        /// <summary>
        /// Check box Enabled doubles as the marker for a pending saved state. For example, Errors
        /// and Warnings checked, then None picked: states true, true, false are saved, all three
        /// boxes are cleared and disabled, and picking High afterwards restores them.
        /// </summary>
        private void OnPriorityChanged(object sender, EventArgs e)
        {
            bool show = false;
            if ((m_cbPriority.SelectedItem as NotificationPriorityItem) == m_npiNone)
            {
                show = false;

                // If the boxes are already disabled, a repeated None selection does not overwrite
                // the saved states with the cleared values.
                if (m_checkErrors.Enabled)
                {
                    //turn off all check boxes
                    m_bErrorCheck = m_checkErrors.Checked;
                    m_bWarningCheck = m_checkWarnings.Checked;
                    m_bInfoCheck = m_checkInformation.Checked;

                    m_checkErrors.Checked = false;
                    m_checkWarnings.Checked = false;
                    m_checkInformation.Checked = false;
                }
            }
            else
            {
                show = true;
                if (!m_checkErrors.Enabled)
                {
                    m_checkErrors.Checked = m_bErrorCheck;
                    m_checkWarnings.Checked = m_bWarningCheck;
                    m_checkInformation.Checked = m_bInfoCheck;
                }
            }

            m_checkErrors.Enabled = show;
            m_checkWarnings.Enabled = show;
            m_checkInformation.Enabled = show;

            if (initialized)
            {
                DlgParent.NotifyDataChanged(this);
            }
        }

        /// <summary>
        /// Saves the outgoing port into the previous encryption type's cache and shows the new
        /// type's cached port. For example, TLS with 587, switch to SSL: 587 goes into the TLS
        /// cache and the SSL cache, empty the first time, is shown; switching back to TLS shows
        /// 587.
        /// </summary>
        private void m_cbEncryption_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnChanged(null, null);
            SMTPEncryptionItem mi = m_cbEncryption.SelectedItem as SMTPEncryptionItem;

          
            // Error marks from an earlier failed Apply are cleared because the fields they point
            // at are about to be refilled.
            m_errorProvider.SetError(m_tbUser, null);
            m_errorProvider.SetError(m_tbPassword, null);
            m_errorProvider.SetError(m_tbSMTPPort, null);
           
            // m_PreviousEncryption is null on the first selection, so nothing is saved then. The text loaded
            // from the handler stays as it is until the next switch.
            if (m_PreviousEncryption != null)
            {
                m_ExistingUserName = m_tbUser.Text;
                m_ExistingPassword = m_tbPassword.Text;
                if (m_PreviousEncryption.Mechanism == ePQ_NOTIFY_ENCRYPTION_TYPE.ePQ_NOTIFY_ENCRYPTION_NONE)
                {
                    m_ExistingSMTPPortNoEncryption = m_tbSMTPPort.Text;
                }
                else if (m_PreviousEncryption.Mechanism == ePQ_NOTIFY_ENCRYPTION_TYPE.ePQ_NOTIFY_ENCRYPTION_TLS)
                {
                    m_ExistingSMTPPortTLS = m_tbSMTPPort.Text;
                }
                else if (m_PreviousEncryption.Mechanism == ePQ_NOTIFY_ENCRYPTION_TYPE.ePQ_NOTIFY_ENCRYPTION_SSL)
                {
                    m_ExistingSMTPPortSSL = m_tbSMTPPort.Text;
                }
                else  
                {
                    m_ExistingDefaultPort = m_tbSMTPPort.Text;
                }
            }  
            // A null item, such as after the combo is cleared, leaves the boxes as they are but is
            // still stored as the previous selection.
            if (mi != null)
            {
                m_tbUser.Text = m_ExistingUserName;
                m_tbPassword.Text = m_ExistingPassword;
                if (mi.Mechanism == ePQ_NOTIFY_ENCRYPTION_TYPE.ePQ_NOTIFY_ENCRYPTION_NONE)
                {
                    m_tbSMTPPort.Text = m_ExistingSMTPPortNoEncryption;
                }
                else if (mi.Mechanism == ePQ_NOTIFY_ENCRYPTION_TYPE.ePQ_NOTIFY_ENCRYPTION_TLS)
                {
                    m_tbSMTPPort.Text = m_ExistingSMTPPortTLS;
                }
                else if (mi.Mechanism == ePQ_NOTIFY_ENCRYPTION_TYPE.ePQ_NOTIFY_ENCRYPTION_SSL)
                {
                    m_tbSMTPPort.Text = m_ExistingSMTPPortSSL;
                }
                else
                {
                    m_tbSMTPPort.Text = m_ExistingDefaultPort;
                }
            }
            m_PreviousEncryption = mi;
        }

        /// <summary>
        /// Same save-and-restore pattern as the encryption handler, but user and password are
        /// cached separately for Basic and NTLM.
        /// </summary>
        private void m_cbAuthentication_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnChanged(null, null);
            SMTPAuthenticationItem mi = m_cbAuthentication.SelectedItem as SMTPAuthenticationItem;

            m_errorProvider.SetError(m_tbUser, null);
            m_errorProvider.SetError(m_tbPassword, null);
            m_errorProvider.SetError(m_tbSMTPPort, null);

            // m_PreviousAuthentication is null on the first selection, so the loaded credentials are not captured.
            // They are lost if the user switches type and then comes back.
            if (m_PreviousAuthentication != null)
            {
                if (m_PreviousAuthentication.Mechanism == ePQ_NOTIFY_SMTP_AUTHENTICATION.ePQ_NOTIFY_SMTP_AUTHENTICATION_BASIC)
                {
                    m_ExistingUserNameBasic = m_tbUser.Text;
                    m_ExistingPasswordBasic = m_tbPassword.Text;
                    m_ExistingSMTPPortBasic = m_tbSMTPPort.Text;
                }
                else if (m_PreviousAuthentication.Mechanism == ePQ_NOTIFY_SMTP_AUTHENTICATION.ePQ_NOTIFY_SMTP_AUTHENTICATION_NTLM)
                {
                    m_ExistingUserNameNTLM = m_tbUser.Text;
                    m_ExistingPasswordNTLM = m_tbPassword.Text;
                    m_ExistingSMTPPortNTLM = m_tbSMTPPort.Text;
                }
                else if (m_PreviousAuthentication.Mechanism == ePQ_NOTIFY_SMTP_AUTHENTICATION.ePQ_NOTIFY_SMTP_AUTHENTICATION_ANONYMOUS)
                {
                    m_ExistingSMTPPortAnonymous = m_tbSMTPPort.Text;
                }
                else
                {
                    m_ExistingDefaultPort = m_tbSMTPPort.Text;
                }
            }  
            if (mi != null)
            {

                // Anonymous disables the credential boxes and empties them; its user and password
                // are not cached when leaving it.
                m_labelUser.Enabled = m_tbUser.Enabled = mi.Mechanism != ePQ_NOTIFY_SMTP_AUTHENTICATION.ePQ_NOTIFY_SMTP_AUTHENTICATION_ANONYMOUS;
                m_labelPassword.Enabled = m_tbPassword.Enabled = mi.Mechanism != ePQ_NOTIFY_SMTP_AUTHENTICATION.ePQ_NOTIFY_SMTP_AUTHENTICATION_ANONYMOUS;

                if (mi.Mechanism == ePQ_NOTIFY_SMTP_AUTHENTICATION.ePQ_NOTIFY_SMTP_AUTHENTICATION_ANONYMOUS)
                {
                    m_tbUser.Text = "";
                    m_tbPassword.Text = "";                    
                    m_tbSMTPPort.Text = m_ExistingSMTPPortAnonymous;
                }
                else if (mi.Mechanism == ePQ_NOTIFY_SMTP_AUTHENTICATION.ePQ_NOTIFY_SMTP_AUTHENTICATION_BASIC)
                {
                    m_tbUser.Text = m_ExistingUserNameBasic;
                    m_tbPassword.Text = m_ExistingPasswordBasic;
                    m_tbSMTPPort.Text = m_ExistingSMTPPortBasic;
                }
                else if (mi.Mechanism == ePQ_NOTIFY_SMTP_AUTHENTICATION.ePQ_NOTIFY_SMTP_AUTHENTICATION_NTLM)
                {
                    m_tbUser.Text = m_ExistingUserNameNTLM;
                    m_tbPassword.Text = m_ExistingPasswordNTLM;
                    m_tbSMTPPort.Text = m_ExistingSMTPPortNTLM;
                }
                else
                {
                    m_tbSMTPPort.Text = m_ExistingDefaultPort;
                }
            }
            m_PreviousAuthentication = mi;
        }
        /// <summary>
        /// Any change, including a programmatic one, means the box no longer holds the handler's
        /// encrypted value, so Apply will send it as a plain Password.
        /// </summary>
        private void m_tbPassword_TextChanged(object sender, EventArgs e)
        {
            OnChanged(null, null);
            m_EncryptedPassword = false;
        }

        /// <summary>
        /// The first key pressed on a loaded encrypted value empties the box before the key is
        /// inserted. The resulting TextChanged clears m_EncryptedPassword, so later keys do not
        /// clear it again.
        /// </summary>
        private void m_tbPassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (m_EncryptedPassword)
            {
                m_tbPassword.Text = "";
                // The eye icon starts hidden and appears only once the user starts typing a new
                // password.
                pictureBox5.Visible = true;
            }
        }

        /// <summary>
        /// Selecting all text on entry lets typing replace the existing value.
        /// </summary>
        private void m_tbPassword_Enter(object sender, EventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (null != tb)
            {
                tb.SelectAll();
            }
        }

        /// <summary>
        /// Toggles masking of the password box between hidden and shown characters.
        /// </summary>
        private void pictureBox5_Click(object sender, EventArgs e)
        {
            if (m_tbPassword.UseSystemPasswordChar == true)
            {
                m_tbPassword.UseSystemPasswordChar = false;
            }
            else
            {
                m_tbPassword.UseSystemPasswordChar = true;
            }
        }

        /// <summary>
        /// Wired to CheckedChanged on both radios, so one switch runs it twice, once for the button
        /// unchecked and once for the one checked. Each run resets the port to "25" and sets the
        /// hidden mode's combo to Disabled, which fires that combo's handler.
        /// </summary>
        private void OnRadioButton_click(object sender, EventArgs e)
        {
            m_tbSMTPPort.Text = "25";
            if (m_rbAuth.Checked)
            {
                m_labelEncryption.Visible = m_cbEncryption.Visible = false;
                m_labelAuthentication.Visible = m_cbAuthentication.Visible = true;
                // Index 0 is the Disabled item, so both lines pick the same entry; the change
                // fires m_cbEncryption_SelectedIndexChanged, which swaps the port cache.
                m_cbEncryption.SelectedIndex = 0;
                m_cbEncryption.SelectedItem = m_seiDisabled;

            }
            else if (m_rbEncrypt.Checked)
            {
                m_labelAuthentication.Visible = m_cbAuthentication.Visible = false;
                m_labelEncryption.Visible = m_cbEncryption.Visible = true;
                m_cbAuthentication.SelectedIndex = 0;
                m_cbAuthentication.SelectedItem = m_saiDisabled;
            }
            // Kept in sync here so Apply knows which mode's credential rules to enforce.
            m_CheckedAuthentication = m_rbAuth.Checked;
            m_CheckedEncryption = m_rbEncrypt.Checked;

        }
        /// <summary>
        /// Returns false to keep the dialog open after a validation or save error. If Load never
        /// completed or no handler was loaded, it returns true without touching the handler.
        /// </summary>
        public override bool Apply()
        {
            // Nothing to save when Load did not finish or found no handler; returning true lets
            // the dialog close.
            if (!initialized || null == m_Handler)
            {
                return true;
            }

            if (!UIMainUtils.CheckControlAccess(this.vproConn, null))
            {
                return false;
            }

            try
            {
                // With no type checked, priority is forced to None. That selection fires
                // OnPriorityChanged and, through it, turns off the remaining credential checks
                // that compare against m_npiNone.
                if (!m_checkErrors.Checked && !m_checkWarnings.Checked && !m_checkInformation.Checked)
                {
                    m_cbPriority.SelectedItem = m_npiNone;
                }

                NotificationPriorityItem mi1 = m_cbPriority.SelectedItem as NotificationPriorityItem;
                if (null != mi1)
                {
                    // The filters are written to the in-memory handler before the field checks;
                    // nothing reaches the protector until set_NotificationHandler below.
                    m_Handler.PriorityFilter = mi1.Priority;
                }

                // ORs the enum flags of the checked boxes. For example, Errors and Warnings give
                // ERROR | WARNING, and no box gives 0.
                m_Handler.TypeFilter = (m_checkErrors.Checked ? ePQ_NOTIFY_TYPE.ePQ_NOTIFY_TYPE_ERROR : 0) |
                                        (m_checkWarnings.Checked ? ePQ_NOTIFY_TYPE.ePQ_NOTIFY_TYPE_WARNING : 0) |
                                        (m_checkInformation.Checked ? ePQ_NOTIFY_TYPE.ePQ_NOTIFY_TYPE_INFORMATION : 0);


                m_errorProvider.SetError(m_tbEmailAddress, null);
                m_errorProvider.SetError(m_tbEmailServer, null);
                m_errorProvider.SetError(m_tbFromAddress, null);

                string ma = m_tbEmailAddress.Text.Trim();
                string ms = m_tbEmailServer.Text.Trim();
                string mf = m_tbFromAddress.Text.Trim();

                string mau = m_cbAuthentication.Text.Trim();
                string men = m_cbEncryption.Text.Trim();
               
                string msp = m_tbSMTPPort.Text.Trim();
                // The port must be non-empty and parse as an Int32; otherwise the field is flagged
                // and Apply returns false.
                int port = 0;
                if (msp.Length > 0)
                {
                    if (!Int32.TryParse(msp, out port))
                    {
                        m_errorProvider.SetError(m_tbSMTPPort, StringTable.GetString("ERR_INVALID_PORT_NUMBER"));
                        m_tbSMTPPort.Focus();
                        return false;
                    }
                }
                else
                {
                    m_errorProvider.SetError(m_tbSMTPPort, StringTable.GetString("ERR_INVALID_PORT_NUMBER"));
                    m_tbSMTPPort.Focus();
                    return false;
                }

                // TAG: FIND_TRANSLATIONS  EmailTestResult
                if (m_Handler.TypeFilter != 0)
                {
                    if ((ma.Length < 3) || (ma.IndexOf('@') < 1))
                    {
                        m_errorProvider.SetError(m_tbEmailAddress, StringTable.GetString("ERR_INVALID_EMAIL_ADDRESS"));
                        m_tbEmailAddress.Focus();
                        return false;
                    }

                    if (ms.Length == 0)
                    {
                        m_errorProvider.SetError(m_tbEmailServer, StringTable.GetString("ERR_INVALID_SMTP_SERVER"));
                        m_tbEmailServer.Focus();
                        return false;
                    }

                    // The From address may be empty; if given, it must pass the same length and
                    // '@' check as the To address.
                    if (mf.Length > 0)
                    {
                        if ((mf.Length < 3) || (mf.IndexOf('@') < 1))
                        {
                            m_errorProvider.SetError(m_tbFromAddress, StringTable.GetString("ERR_INVALID_EMAIL_ADDRESS"));
                            m_tbFromAddress.Focus();
                            return false;
                        }
                    }
                }

                INotifyEmail2 ne = (INotifyEmail2)m_Handler;
                ne.Address = ma;
                ne.AddressFrom = m_tbFromAddress.Text.Trim();
                ne.SMTPServer = ms;


                m_errorProvider.SetError(m_tbUser, null);
                m_errorProvider.SetError(m_tbPassword, null);
                m_errorProvider.SetError(m_cbAuthentication, null);
                m_errorProvider.SetError(m_cbEncryption, null);
                m_errorProvider.SetError(m_tbSMTPPort, null);


                INotifyEmail4 he = (INotifyEmail4)m_Handler;

                SMTPEncryptionItem mi2 = m_cbEncryption.SelectedItem as SMTPEncryptionItem;
                SMTPAuthenticationItem mi3 = m_cbAuthentication.SelectedItem as SMTPAuthenticationItem;

                // The mechanisms are written only when both combos have a selected item.
                if (null != mi2 && null != mi3)
                {
                    he.Encryption = mi2.Mechanism;
                    he.Authentication = mi3.Mechanism;
                }
                // Compares the combos' display text with the literal "--Select--". When both show
                // it and priority is not None, the combo for the active mode is flagged.
                if (mi1 != m_npiNone && mau == "--Select--" && men == "--Select--")
                {
                    if (m_CheckedAuthentication == true)
                    {
                        m_errorProvider.SetError(m_cbAuthentication, StringTable.GetString("ERR_INVALID_SELECTION"));
                        m_cbAuthentication.Focus();
                    }
                    else
                    {
                        m_errorProvider.SetError(m_cbEncryption, StringTable.GetString("ERR_INVALID_SELECTION"));
                        m_cbEncryption.Focus();
                    }
                    return false;
                }



                // Resetting the authentication combo can fire its change handler, which may
                // rewrite the user, password and port boxes before the checks below read them. The
                // port value saved later is the one parsed above.
                if (m_CheckedEncryption == true)
                {
                    m_cbAuthentication.SelectedIndex = 0;
                    m_cbAuthentication.SelectedItem = m_saiDisabled;
                    if (mi1 != m_npiNone)
                    {
                        if (m_tbUser.Text.Trim().Length == 0)
                        {
                            m_errorProvider.SetError(m_tbUser, StringTable.GetString("UIM_ERR_MUST_ENTER_USERNAME"));
                            m_tbUser.Focus();
                            return false;
                        }
                        // The password is not trimmed, so a password of only spaces passes this
                        // check, while the user name must contain a non-space character.
                        if (m_tbPassword.Text.Length == 0)
                        {
                            m_errorProvider.SetError(m_tbPassword, StringTable.GetString("ERR_PASSWORD_REQUIRED"));
                            m_tbPassword.Focus();
                            return false;
                        }
                    }
                }

                if (m_CheckedAuthentication == true)
                {
                    m_cbEncryption.SelectedIndex = 0;
                    m_cbEncryption.SelectedItem = m_seiDisabled;
                    // Authentication mode skips the credential check for Anonymous and when
                    // priority is None.
                    if (mi1 != m_npiNone && mi3.Mechanism != ePQ_NOTIFY_SMTP_AUTHENTICATION.ePQ_NOTIFY_SMTP_AUTHENTICATION_ANONYMOUS)
                    {
                        if (m_tbUser.Text.Trim().Length == 0)
                        {
                            m_errorProvider.SetError(m_tbUser, StringTable.GetString("UIM_ERR_MUST_ENTER_USERNAME"));
                            m_tbUser.Focus();
                            return false;
                        }
                        if (m_tbPassword.Text.Length == 0)
                        {
                            m_errorProvider.SetError(m_tbPassword, StringTable.GetString("ERR_PASSWORD_REQUIRED"));
                            m_tbPassword.Focus();
                            return false;
                        }
                    }
                }
                if (null != m_Handler)
                {
                    he = (INotifyEmail4)m_Handler;
                }
                he.User = m_tbUser.Text;
                // Stores the Int32 parsed from the port box as uint.
                he.ServerPort = (uint)port;
                // A value still marked as the loaded encrypted password is written back unchanged;
                // anything typed goes through the plain Password property.
                if (m_EncryptedPassword == true)
                {
                    he.EncryptedPassword = m_tbPassword.Text;
                }
                else
                {
                    he.Password = m_tbPassword.Text;
                }
                tempEncryptionPort = m_tbSMTPPort.Text;
                
                // Resyncs the mode flags with the radios after a successful write.
                m_CheckedAuthentication = m_rbAuth.Checked;
                m_CheckedEncryption = m_rbEncrypt.Checked;
            }
            catch (Exception exc)
            {
                // TAG: FIND_TRANSLATIONS  ErrorSavingEmailNotifySettings
                Result rv = new Result("ERR_VALIDATING_SETTINGS", new object[0]);
                VProUtils.ShowErrorMessage(this.Handle, this.Text, rv, exc.Message, VProUtils.MessageFlags.Error);
                return false;
            }

            try
            {
                // Pushes the edited handler back to the protector under the same class ID; a
                // failure keeps the dialog open.
                protector.set_NotificationHandler(CLSID_NOTIFY_HANDLER_EMAIL, m_Handler);
            }
            catch (Exception exc)
            {
                // TAG: FIND_TRANSLATIONS  ErrorSavingEmailNotifySettings
                Result rv = new Result("ERR_UPDATING_SETTINGS", new object[0]);
                VProUtils.ShowErrorMessage(this.Handle, this.Text, rv, exc.Message, VProUtils.MessageFlags.Error);
                return false;
            }
            
            try
            {
                // The settings are already stored at this point; the test message only decides
                // whether Apply returns false to keep the dialog open.
                protector.Notify(
                        NOTIFY_TEST_TYPE,
                        NOTIFY_TEST_PRIORITY,
                        0,
                        StringTable.GetString("NOTIFY_TEST_SUBJECT"),
                        StringTable.GetString("NOTIFY_TEST_SOURCE")
                );
        
            }
            catch (System.Runtime.InteropServices.COMException comExc)
            {
                // TAG: FIND_TRANSLATIONS
                if (comExc.ErrorCode == EMAIL_CREDENTIALS_ARE_BLANK)
                {
                    // Blank credentials: answering Yes keeps the dialog open, and No falls through
                    // and finishes as saved.
                    string strMesg = VProUtils.GetErrorMessage(comExc.Message, false) +
                        System.Environment.NewLine + System.Environment.NewLine + StringTable.GetString("ERR_CREDENTIALS_BLANK");
                    if (DialogResult.Yes == AlertDialog.Show(strMesg, this.PageTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        return false;
                    }
                }
                else // All other exceptions ask the user if they want to save.
                {
                    // Any other COM error asks whether to keep the settings: Yes finishes as
                    // saved, and No keeps the dialog open. Exceptions other than COMException are
                    // not caught here.
                    string strMesg = StringTable.Format("ERR_TESTING_NOTIFY_SETTINGS", VProUtils.GetErrorMessage(comExc.Message, false));
                    if (DialogResult.Yes != AlertDialog.Show(strMesg, this.PageTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        return false;
                    }
                }
            }

            // Cleared only on the success path, so any earlier return false leaves the page dirty.
            this.isDirty = false;
           
            return true;
        }
       
        /// <summary>
        /// Disposes the designer container, which owns the ErrorProvider, before the base control
        /// cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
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
            this.components = new System.ComponentModel.Container();
            this.m_labelToAddress = new System.Windows.Forms.Label();
            this.m_tbEmailAddress = new System.Windows.Forms.TextBox();
            this.m_tbFromAddress = new System.Windows.Forms.TextBox();
            this.m_labelFromAddress = new System.Windows.Forms.Label();
            this.m_tbEmailServer = new System.Windows.Forms.TextBox();
            this.m_labelEmailServer = new System.Windows.Forms.Label();
            this.m_labelAuthentication = new System.Windows.Forms.Label();
            this.m_cbAuthentication = new System.Windows.Forms.ComboBox();
            this.m_labelUser = new System.Windows.Forms.Label();
            this.m_tbUser = new System.Windows.Forms.TextBox();
            this.m_tbPassword = new System.Windows.Forms.TextBox();
            this.m_labelPassword = new System.Windows.Forms.Label();
            this.m_errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.m_gbPriorityLevel = new System.Windows.Forms.GroupBox();
            this.m_checkErrors = new System.Windows.Forms.CheckBox();
            this.m_checkWarnings = new System.Windows.Forms.CheckBox();
            this.m_checkInformation = new System.Windows.Forms.CheckBox();
            this.m_cbPriority = new System.Windows.Forms.ComboBox();
            this.m_labelPriority = new System.Windows.Forms.Label();
            this.m_labelEncryption = new System.Windows.Forms.Label();
            this.m_cbEncryption = new System.Windows.Forms.ComboBox();
            this.m_labelSMTPPort = new System.Windows.Forms.Label();
            this.m_tbSMTPPort = new System.Windows.Forms.TextBox();
            this.m_rbAuth = new System.Windows.Forms.RadioButton();
            this.m_rbEncrypt = new System.Windows.Forms.RadioButton();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_errorProvider)).BeginInit();
            this.m_gbPriorityLevel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            this.SuspendLayout();
            // 
            // m_labelToAddress
            // 
            this.m_labelToAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_labelToAddress.AutoSize = true;
            this.m_labelToAddress.Location = new System.Drawing.Point(7, 107);
            this.m_labelToAddress.Name = "m_labelToAddress";
            this.m_labelToAddress.Size = new System.Drawing.Size(253, 20);
            this.m_labelToAddress.TabIndex = 10;
            this.m_labelToAddress.Text = "*To address (admin@domain.com)";
            // 
            // m_tbEmailAddress
            // 
            this.m_tbEmailAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbEmailAddress.Location = new System.Drawing.Point(7, 125);
            this.m_tbEmailAddress.Name = "m_tbEmailAddress";
            this.m_tbEmailAddress.Size = new System.Drawing.Size(390, 26);
            this.m_tbEmailAddress.TabIndex = 11;
            this.m_tbEmailAddress.TextChanged += new System.EventHandler(this.OnChanged);
            // 
            // m_tbFromAddress
            // 
            this.m_tbFromAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbFromAddress.Location = new System.Drawing.Point(7, 168);
            this.m_tbFromAddress.Name = "m_tbFromAddress";
            this.m_tbFromAddress.Size = new System.Drawing.Size(390, 26);
            this.m_tbFromAddress.TabIndex = 13;
            this.m_tbFromAddress.TextChanged += new System.EventHandler(this.OnChanged);
            // 
            // m_labelFromAddress
            // 
            this.m_labelFromAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_labelFromAddress.AutoSize = true;
            this.m_labelFromAddress.Location = new System.Drawing.Point(7, 150);
            this.m_labelFromAddress.Name = "m_labelFromAddress";
            this.m_labelFromAddress.Size = new System.Drawing.Size(113, 20);
            this.m_labelFromAddress.TabIndex = 12;
            this.m_labelFromAddress.Text = "*From address";
            // 
            // m_tbEmailServer
            // 
            this.m_tbEmailServer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbEmailServer.Location = new System.Drawing.Point(7, 211);
            this.m_tbEmailServer.Name = "m_tbEmailServer";
            this.m_tbEmailServer.Size = new System.Drawing.Size(390, 26);
            this.m_tbEmailServer.TabIndex = 15;
            this.m_tbEmailServer.TextChanged += new System.EventHandler(this.OnChanged);
            // 
            // m_labelEmailServer
            // 
            this.m_labelEmailServer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_labelEmailServer.AutoSize = true;
            this.m_labelEmailServer.Location = new System.Drawing.Point(7, 193);
            this.m_labelEmailServer.Name = "m_labelEmailServer";
            this.m_labelEmailServer.Size = new System.Drawing.Size(244, 20);
            this.m_labelEmailServer.TabIndex = 14;
            this.m_labelEmailServer.Text = "*SMTP server (smtp.domain.com)";
            // 
            // m_labelAuthentication
            // 
            this.m_labelAuthentication.AutoSize = true;
            this.m_labelAuthentication.Location = new System.Drawing.Point(7, 274);
            this.m_labelAuthentication.Name = "m_labelAuthentication";
            this.m_labelAuthentication.Size = new System.Drawing.Size(169, 20);
            this.m_labelAuthentication.TabIndex = 16;
            this.m_labelAuthentication.Text = "*SMTP Authentication:";
            // 
            // m_cbAuthentication
            // 
            this.m_cbAuthentication.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cbAuthentication.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbAuthentication.FormattingEnabled = true;
            this.m_cbAuthentication.Location = new System.Drawing.Point(129, 271);
            this.m_cbAuthentication.Name = "m_cbAuthentication";
            this.m_cbAuthentication.Size = new System.Drawing.Size(233, 28);
            this.m_cbAuthentication.TabIndex = 17;
            this.m_cbAuthentication.SelectedIndexChanged += new System.EventHandler(this.m_cbAuthentication_SelectedIndexChanged);
            // 
            // m_labelUser
            // 
            this.m_labelUser.AutoSize = true;
            this.m_labelUser.Location = new System.Drawing.Point(7, 333);
            this.m_labelUser.Name = "m_labelUser";
            this.m_labelUser.Size = new System.Drawing.Size(97, 20);
            this.m_labelUser.TabIndex = 20;
            this.m_labelUser.Text = "*User name:";
            // 
            // m_tbUser
            // 
            this.m_tbUser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbUser.Location = new System.Drawing.Point(206, 331);
            this.m_tbUser.Name = "m_tbUser";
            this.m_tbUser.Size = new System.Drawing.Size(103, 26);
            this.m_tbUser.TabIndex = 21;
            this.m_tbUser.TextChanged += new System.EventHandler(this.OnChanged);
            // 
            // m_tbPassword
            // 
            this.m_tbPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbPassword.Location = new System.Drawing.Point(206, 357);
            this.m_tbPassword.Name = "m_tbPassword";
            this.m_tbPassword.Size = new System.Drawing.Size(103, 26);
            this.m_tbPassword.TabIndex = 23;
            this.m_tbPassword.UseSystemPasswordChar = true;
            this.m_tbPassword.TextChanged += new System.EventHandler(this.m_tbPassword_TextChanged);
            this.m_tbPassword.Enter += new System.EventHandler(this.m_tbPassword_Enter);
            this.m_tbPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_tbPassword_KeyPress);
            // 
            // m_labelPassword
            // 
            this.m_labelPassword.AutoSize = true;
            this.m_labelPassword.Location = new System.Drawing.Point(7, 359);
            this.m_labelPassword.Name = "m_labelPassword";
            this.m_labelPassword.Size = new System.Drawing.Size(88, 20);
            this.m_labelPassword.TabIndex = 22;
            this.m_labelPassword.Text = "*Password:";
            // 
            // m_errorProvider
            // 
            this.m_errorProvider.ContainerControl = this;
            // 
            // m_gbPriorityLevel
            // 
            this.m_gbPriorityLevel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_gbPriorityLevel.Controls.Add(this.m_checkErrors);
            this.m_gbPriorityLevel.Controls.Add(this.m_checkWarnings);
            this.m_gbPriorityLevel.Controls.Add(this.m_checkInformation);
            this.m_gbPriorityLevel.Controls.Add(this.m_cbPriority);
            this.m_gbPriorityLevel.Controls.Add(this.m_labelPriority);
            this.m_gbPriorityLevel.Location = new System.Drawing.Point(7, 7);
            this.m_gbPriorityLevel.Name = "m_gbPriorityLevel";
            this.m_gbPriorityLevel.Size = new System.Drawing.Size(390, 95);
            this.m_gbPriorityLevel.TabIndex = 24;
            this.m_gbPriorityLevel.TabStop = false;
            this.m_gbPriorityLevel.Text = "*Priority Level";
            // 
            // m_checkErrors
            // 
            this.m_checkErrors.AutoSize = true;
            this.m_checkErrors.Location = new System.Drawing.Point(21, 70);
            this.m_checkErrors.Name = "m_checkErrors";
            this.m_checkErrors.Size = new System.Drawing.Size(84, 24);
            this.m_checkErrors.TabIndex = 7;
            this.m_checkErrors.Text = "*Errors";
            this.m_checkErrors.CheckedChanged += new System.EventHandler(this.OnChanged);
            // 
            // m_checkWarnings
            // 
            this.m_checkWarnings.AutoSize = true;
            this.m_checkWarnings.Location = new System.Drawing.Point(130, 70);
            this.m_checkWarnings.Name = "m_checkWarnings";
            this.m_checkWarnings.Size = new System.Drawing.Size(108, 24);
            this.m_checkWarnings.TabIndex = 8;
            this.m_checkWarnings.Text = "*Warnings";
            this.m_checkWarnings.CheckedChanged += new System.EventHandler(this.OnChanged);
            // 
            // m_checkInformation
            // 
            this.m_checkInformation.AutoSize = true;
            this.m_checkInformation.Location = new System.Drawing.Point(245, 70);
            this.m_checkInformation.Name = "m_checkInformation";
            this.m_checkInformation.Size = new System.Drawing.Size(122, 24);
            this.m_checkInformation.TabIndex = 9;
            this.m_checkInformation.Text = "*Information";
            this.m_checkInformation.CheckedChanged += new System.EventHandler(this.OnChanged);
            // 
            // m_cbPriority
            // 
            this.m_cbPriority.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbPriority.FormattingEnabled = true;
            this.m_cbPriority.Location = new System.Drawing.Point(7, 38);
            this.m_cbPriority.Name = "m_cbPriority";
            this.m_cbPriority.Size = new System.Drawing.Size(250, 28);
            this.m_cbPriority.TabIndex = 6;
            this.m_cbPriority.SelectedIndexChanged += new System.EventHandler(this.OnPriorityChanged);
            // 
            // m_labelPriority
            // 
            this.m_labelPriority.AutoSize = true;
            this.m_labelPriority.Location = new System.Drawing.Point(7, 21);
            this.m_labelPriority.Name = "m_labelPriority";
            this.m_labelPriority.Size = new System.Drawing.Size(167, 20);
            this.m_labelPriority.TabIndex = 5;
            this.m_labelPriority.Text = "*Minimum priority level:";
            // 
            // m_labelEncryption
            // 
            this.m_labelEncryption.AutoSize = true;
            this.m_labelEncryption.Location = new System.Drawing.Point(7, 274);
            this.m_labelEncryption.Name = "m_labelEncryption";
            this.m_labelEncryption.Size = new System.Drawing.Size(128, 20);
            this.m_labelEncryption.TabIndex = 16;
            this.m_labelEncryption.Text = "*Encryption type:";
            
            // 
            // m_cbEncryption
            // 
            this.m_cbEncryption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cbEncryption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbEncryption.FormattingEnabled = true;
            this.m_cbEncryption.Location = new System.Drawing.Point(129, 271);
            this.m_cbEncryption.Name = "m_cbEncryption";
            this.m_cbEncryption.Size = new System.Drawing.Size(233, 28);
            this.m_cbEncryption.TabIndex = 17;
            this.m_cbEncryption.SelectedIndexChanged += new System.EventHandler(this.m_cbEncryption_SelectedIndexChanged);
        
            // 
            // m_labelSMTPPort
            // 
            this.m_labelSMTPPort.AutoSize = true;
            this.m_labelSMTPPort.Location = new System.Drawing.Point(7, 305);
            this.m_labelSMTPPort.Name = "m_labelSMTPPort";
            this.m_labelSMTPPort.Size = new System.Drawing.Size(48, 20);
            this.m_labelSMTPPort.TabIndex = 18;
            this.m_labelSMTPPort.Text = "*Port:";
            // 
            // m_tbSMTPPort
            // 
            this.m_tbSMTPPort.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbSMTPPort.Location = new System.Drawing.Point(129, 303);
            this.m_tbSMTPPort.MaxLength = 0;
            this.m_tbSMTPPort.Name = "m_tbSMTPPort";
            this.m_tbSMTPPort.Size = new System.Drawing.Size(180, 26);
            this.m_tbSMTPPort.TabIndex = 19;
            this.m_tbSMTPPort.TextChanged += new System.EventHandler(this.OnChanged);
            // 
            // m_rbAuth
            // 
            this.m_rbAuth.AutoSize = true;
            this.m_rbAuth.Location = new System.Drawing.Point(7, 242);
            this.m_rbAuth.Name = "m_rbAuth";
            this.m_rbAuth.Size = new System.Drawing.Size(143, 24);
            this.m_rbAuth.TabIndex = 26;
            this.m_rbAuth.Text = "*Authentication";
            this.m_rbAuth.CheckedChanged += new System.EventHandler(this.OnRadioButton_click);
            // 
            // m_rbEncrypt
            // 
            this.m_rbEncrypt.AutoSize = true;
            this.m_rbEncrypt.Location = new System.Drawing.Point(170, 242);
            this.m_rbEncrypt.Name = "m_rbEncrypt";
            this.m_rbEncrypt.Size = new System.Drawing.Size(115, 24);
            this.m_rbEncrypt.TabIndex = 27;
            this.m_rbEncrypt.Text = "*Encryption";
            this.m_rbEncrypt.CheckedChanged += new System.EventHandler(this.OnRadioButton_click);
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = global::VPro.GaldaLia.Properties.Resources.EYE_16;
            this.pictureBox5.Location = new System.Drawing.Point(366, 359);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(17, 13);
            this.pictureBox5.TabIndex = 28;
            this.pictureBox5.TabStop = false;
            this.pictureBox5.Visible = false;
            this.pictureBox5.Click += new System.EventHandler(this.pictureBox5_Click);
            // 
            // RADPageOptionsNotSMTP
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = false;
            this.Controls.Add(this.pictureBox5);
            this.Controls.Add(this.m_gbPriorityLevel);
            this.Controls.Add(this.m_tbPassword);
            this.Controls.Add(this.m_labelPassword);
            this.Controls.Add(this.m_tbUser);
            this.Controls.Add(this.m_labelUser);
            this.Controls.Add(this.m_cbAuthentication);
            this.Controls.Add(this.m_labelAuthentication);
            this.Controls.Add(this.m_tbEmailServer);
            this.Controls.Add(this.m_labelEmailServer);
            this.Controls.Add(this.m_tbFromAddress);
            this.Controls.Add(this.m_labelFromAddress);
            this.Controls.Add(this.m_tbEmailAddress);
            this.Controls.Add(this.m_labelToAddress);
            this.Controls.Add(this.m_cbEncryption);
            this.Controls.Add(this.m_labelEncryption);
            this.Controls.Add(this.m_tbSMTPPort);
            this.Controls.Add(this.m_labelSMTPPort);
            this.Controls.Add(this.m_rbAuth);
            this.Controls.Add(this.m_rbEncrypt);
            this.HeaderDescription = "LABEL_OPTIONS_NOTIFY_EMAIL_DESC";
            this.HeaderTitle = "SHORT_NAME_SMTP_EMAIL_NOTIFICATION";
            this.MaximumSize = new System.Drawing.Size(400, 388);
            this.MinimumSize = new System.Drawing.Size(400, 388);
            this.Name = "RADPageOptionsNotSMTP";
            this.PageGroup = "TAB_AGENTPP_NOTIFICATIONS";
            this.PageTitle = "SHORT_NAME_SMTP_EMAIL_NOTIFICATION";
            this.Size = new System.Drawing.Size(400, 388);
            this.Load += new System.EventHandler(this.RADPageOptionsNotSMTP_Load);
            ((System.ComponentModel.ISupportInitialize)(this.m_errorProvider)).EndInit();
            this.m_gbPriorityLevel.ResumeLayout(false);
            this.m_gbPriorityLevel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
