/*
 * Shows a dialog that reports the state of a system recovery disk and, depending on that state,
 * offers to create one now or to set a reminder. The constructor fixes the status once.
 * LoadStrings, LoadGraphics and SetupControls then each switch on it to fill in text, choose the
 * status image and remove rows from the designer's six-row table. SetupControls must run after
 * LoadStrings, because it selects the first reminder item that LoadStrings adds. The reminder
 * choice is exposed through RemindMeInDays, which the button handlers keep or reset as the dialog
 * closes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using UI.Controls;
using UI.Forms;
using VPro.GaldaLia; // for HelpProvider

namespace VPro.GaldaLia
{
    /// <summary>
    /// Dialog whose content and layout are chosen entirely by the SRDCreationStatus passed to the
    /// constructor; the status does not change afterwards.
    /// </summary>
    public class DlgCreateSrdMessage : UI.Forms.BaseDialog
    {
        #region Constants

        /// <summary>
        /// RTF fragments used to build the rich text message. In RTF a space after a control word
        /// only ends that word and is not shown, so the bold pair switches the middle sentence to
        /// bold and back.
        /// </summary>
        private const string RTFTEXT_BEGIN = @"{\rtf1\ansi ";
        private const string RTFTEXT_END = @"}";
        private const string RTFBOLDTEXT_BEGIN = @" \b ";
        private const string RTFBOLDTEXT_END = @" \b0 ";

        /// <summary>
        /// Applied last in the constructor, after the layout has been pruned, and replaces the
        /// height implied by the designer's 575-pixel client size.
        /// </summary>
        private const int DIALOG_HEIGHT = 455;

        #endregion Constants


        #region Instance Variables

        /// <summary>
        /// The connection and the automation object are used only to pass on to ProcessInvoker when
        /// the user clicks Create Now.
        /// </summary>
        protected VProConnection vproConnection;
        private VProAuto.IProtectorAuto protectorAuto;
        /// <summary>
        /// Decides which strings, image and table rows are used; it is read by all three setup
        /// methods.
        /// </summary>
        private SRDCreationStatus srdCreationStatus;

        #endregion // Instance Variables

        #region Controls

        private IContainer components;
        private SymButton m_btnOK;
        private SymButton m_btnCancelHidden;
        private TableLayoutPanel recoveryDiskStatusPanel;
        private Panel remindMePanel;
        private ComboBox remindMeInCombobox;
        private Label remindMeInLabel;
        private ImageList m_statusImageList;
        private PictureBox pbSRDStatus;
        private Panel statusPanel;
        private SymButton createNowButton;
        private FlowLayoutPanel createMenuInfoPanel;
        private Label createMenuLabel1;
        private Label createMenuLabel2;
        private FlowLayoutPanel viewMenuInfoPanel;
        private Label viewMenuLabel1;
        private Label viewMenuLabel2;
        private Panel srdStatusMessagePanel;
        private Label srdImportantMessageLabel;
        private Label creationStatusHeaderLabel;
        private Panel statusAdditionalInfoPanel;
        private PictureBox pbInformation;
        private TableLayoutPanel srdInfoPanel;
        private Label srdCreatedDateValueLabel;
        private Label srdCreationDateLabel;
        private Label srdLocationLabel;
        private Label srdLocationValueLabel;
        private Label srdLanguageLabel;
        private Label srdPlatformLabel;
        private Label srdLanguageValueLabel;
        private Label srdPlatformValueLabel;
        private Panel additionalInfoMessagePanel;
        private LinkLabel createSRDMessageLinkLabel;
        private RichTextBox useLatestOSRichTextBox;

        #endregion Controls

        #region Construction/Destruction

        /// <summary>
        /// The order matters: InitializeComponent creates the controls everything else touches, and
        /// LoadStrings fills the reminder list before SetupControls selects index 0 in it.
        /// </summary>
        public DlgCreateSrdMessage(VProConnection vproConnection, VProAuto.IProtectorAuto protectorAuto, SRDCreationStatus srdCreationStatus)
        {
            InitializeComponent();
            this.vproConnection = vproConnection;
            this.protectorAuto = protectorAuto;
            this.srdCreationStatus = srdCreationStatus;
            // Replaces the designer's link range (1, 20) with an empty one, so the label shows no
            // clickable span unless the NotCreated case fills it later.
            this.createSRDMessageLinkLabel.LinkArea = new LinkArea(0,0);
            this.RemindMeInDays = 0;
                                                                                
            LoadStrings();
            LoadGraphics();
            SetupControls();
            this.Height = DIALOG_HEIGHT;
        }

        #endregion //Construction/Destruction

        #region Methods

        /// <summary>
        /// Left empty because all visible text is loaded by LoadStrings when the dialog is built.
        /// </summary>
        public override void LocalizeText() { }

        #endregion

        #region Properties

        /// <summary>
        /// Result of the reminder choice: -1 for the last item ("never"), otherwise the selected
        /// index, so 0 means "later" and 1 to 3 mean that many days. It is also 0 after Create Now
        /// succeeds or after Cancel.
        /// </summary>
        public int RemindMeInDays { get; private set; }

        #endregion Properties

        #region OnEvents

        /// <summary>
        /// Loads the strings.
        /// </summary>
        private void LoadStrings()
        {
            // Any exception is swallowed, so a failure partway leaves the remaining controls with
            // their designer placeholder text, which begins with an asterisk.
            try
            {
                Text = Resources.StringTable.GetString("HOME_PAGE_RECOVERYDISK_HDR");
                m_btnOK.Text = Resources.StringTable.GetString("BUTTON_OK");

                srdImportantMessageLabel.Text = Resources.StringTable.GetString("LBL_SRDSTATUS_NOTCREATED_MESSAGE");
                createNowButton.Text = Resources.StringTable.GetString("BUTTON_CREATESRD_NOW");
                remindMeInLabel.Text = Resources.StringTable.GetString("LBL_REMINDME");
                // The order of these five items defines the mapping in OnRemindMeSelectionChange:
                // index 0 is "later", indexes 1 to 3 are day counts, and the last index is
                // "never".
                remindMeInCombobox.Items.Add(Resources.StringTable.GetString("CBX_CRETESRD_REMIND_LATER"));
                remindMeInCombobox.Items.Add(Resources.StringTable.GetString("CBX_CREATESRD_REMIND_1DAY"));
                remindMeInCombobox.Items.Add(Resources.StringTable.GetString("CBX_CREATESRD_REMIND_2DAYS"));
                remindMeInCombobox.Items.Add(Resources.StringTable.GetString("CBX_CREATESRD_REMIND_3DAYS"));
                remindMeInCombobox.Items.Add(Resources.StringTable.GetString("CBX_CREATESRD_REMIND_NEVER"));
                
                createMenuLabel1.Text = Resources.StringTable.GetString("LBL_SRDSTATUS_CREATEMENU1");
                createMenuLabel2.Text = Resources.StringTable.GetString("LBL_SRDSTATUS_CREATEMENU2");

                viewMenuLabel1.Text = Resources.StringTable.GetString("LBL_SRDSTATUS_VIEWMENU1");
                viewMenuLabel2.Text = Resources.StringTable.GetString("LBL_SRDSTATUS_VIEWMENU2");

                statusAdditionalInfoPanel.BackColor = VProConsts.COLOR_INFOBACKGROUND;
                // Builds one RTF document from three strings, with the second in bold; each string
                // passes through GetUnicodeEscapedRtfString before it is spliced between the
                // control words.
                this.useLatestOSRichTextBox.Rtf = RTFTEXT_BEGIN + UIMainUtils.GetUnicodeEscapedRtfString(Resources.StringTable.GetString("LBL_SRD_CREATEMESSAGE1"))
                        + RTFBOLDTEXT_BEGIN + UIMainUtils.GetUnicodeEscapedRtfString(Resources.StringTable.GetString("LBL_SRD_CREATEMESSAGE2")) + RTFBOLDTEXT_END
                        + UIMainUtils.GetUnicodeEscapedRtfString(Resources.StringTable.GetString("LBL_SRD_CREATEMESSAGE3")) + RTFTEXT_END;
                this.useLatestOSRichTextBox.BackColor = VProConsts.COLOR_INFOBACKGROUND;

                // Starts empty; only the NotCreated and NotSupported cases below put text into the
                // link label.
                createSRDMessageLinkLabel.Text = string.Empty;

                switch (this.srdCreationStatus)
                {
                    case SRDCreationStatus.NotCreated:
                        creationStatusHeaderLabel.Text = Resources.StringTable.GetString("LBL_SRDSTATUS_NOTCREATED");
                        VProUtils.FillLinkLabel(createSRDMessageLinkLabel, Resources.StringTable.GetString("LINK_SEE_RECOVERY_MATRIX_MSG"), Resources.StringTable.GetString("LINK_SEE_RECOVERY_MATRIX"));
                        break;
                    case SRDCreationStatus.Created:
                        creationStatusHeaderLabel.Text = Resources.StringTable.GetString("LBL_SRDSTATUS_CREATED");

                        this.srdCreationDateLabel.Text = Resources.StringTable.GetString("LBL_SRDINFO_CREATEDON");
                        // Registry values written when a disk was created; they fill the value
                        // column of srdInfoPanel, which SetupControls shows only for this status.
                        this.srdCreatedDateValueLabel.Text = VProUtils.ReadProductLevelRegistryString("SRDCreationDate");
                        this.srdPlatformLabel.Text = Resources.StringTable.GetString("LBL_SRDINFO_PLATFORM");
                        this.srdPlatformValueLabel.Text = VProUtils.ReadProductLevelRegistryString("SRDCreationPlatform");
                        this.srdLanguageLabel.Text = Resources.StringTable.GetString("LBL_SRDINFO_LANGUAGES");
                        // Compacts the language list to a pixel budget of twice the label width
                        // and cuts it at the end with an ellipsis; with the designer width of 405
                        // the budget is 810 pixels.
                        this.srdLanguageValueLabel.Text = UI.Common.UtilityMethods.GetCompactedText(VProUtils.ReadProductLevelRegistryString("SRDCreationLanguages"), this.srdLanguageValueLabel.Font, this.srdLanguageValueLabel.Width*2, TextFormatFlags.EndEllipsis | TextFormatFlags.ModifyString);
                        this.srdLocationLabel.Text = Resources.StringTable.GetString("LBL_SRDINFO_PATH");
                        // Compacts the location to three times the label width (1215 pixels at the
                        // designer width) and uses a path ellipsis, which shortens the middle of
                        // the path and keeps its start and end.
                        this.srdLocationValueLabel.Text = UI.Common.UtilityMethods.GetCompactedText(VProUtils.ReadProductLevelRegistryString("SRDCreationLocation"), this.srdLocationValueLabel.Font, this.srdLocationValueLabel.Width * 3, TextFormatFlags.PathEllipsis | TextFormatFlags.ModifyString);
                        break;
                    case SRDCreationStatus.Warning:
                        creationStatusHeaderLabel.Text = Resources.StringTable.GetString("LBL_SRDSTATUS_WARNING");
                        break;
                    case SRDCreationStatus.NotSupported:
                        creationStatusHeaderLabel.Text = Resources.StringTable.GetString("LBL_SRDSTATUS_NOTINSTALLED");
                        // Windows Server 2003, or version 6.0 on a client edition, gets the "not
                        // supported" text; any other OS gets the text about installing creation
                        // support.
                        if(UI.Common.OSInfo.IsWin2K3 || (Environment.OSVersion.Version.Major == 6 && Environment.OSVersion.Version.Minor == 0 && UI.Common.WinApiWrapper.CheckIfClientOS()))//Vista 
                        {
                            createSRDMessageLinkLabel.Text = Resources.StringTable.GetString("LBL_SRDSTATUS_NOT_SUPPORTED");
                        }
                        else
                        {
                            createSRDMessageLinkLabel.Text = Resources.StringTable.GetString("LBL_SRDSTATUS_INSTALL_CREATION");
                        }
                        break;
                }

            }
            catch { }
        }

        /// <summary>
        /// Loads the graphics.
        /// </summary>
        private void LoadGraphics()
        {
            // NotSupported has no case, so it keeps the SRD_NotCreated image assigned in
            // InitializeComponent.
            switch(srdCreationStatus)
            {
                case SRDCreationStatus.NotCreated:
                    this.pbSRDStatus.Image = Properties.Resources.SRD_NotCreated;
                    break;

                case SRDCreationStatus.Created:
                    this.pbSRDStatus.Image = Properties.Resources.SRD_CREATED;
                    break;

                case SRDCreationStatus.Warning:
                    this.pbSRDStatus.Image = Properties.Resources.SRD_Warning;
                    break;
            }
        }

        /// <summary>
        /// Setups the controls.
        /// </summary>
        private void SetupControls()
        {
            // Needs the items added by LoadStrings. The designer already attached
            // OnRemindMeSelectionChange, so this assignment runs it once: 0 is not the last index,
            // so RemindMeInDays stays 0 and viewMenuInfoPanel stays hidden.
            remindMeInCombobox.SelectedIndex = 0;   // Remind me in default to Later
            remindMeInCombobox.SelectedIndexChanged += new EventHandler(OnRemindMeSelectionChange);
            // Each case removes controls and row styles from the designer table (rows 0 status, 1
            // info, 2 additional info, 3 remind me, 4 create menu, 5 view menu) and then moves the
            // remaining panels up. Row styles are removed from the highest index down, because
            // removing a lower index first would shift the indexes of the later ones.
            switch(srdCreationStatus)
            {
                case SRDCreationStatus.Created:
                    {
                        statusAdditionalInfoPanel.Visible = false;
                        this.srdInfoPanel.Visible = true;
                        this.srdImportantMessageLabel.Visible = false;
                        this.recoveryDiskStatusPanel.Controls.RemoveByKey(viewMenuInfoPanel.Name);
                        this.recoveryDiskStatusPanel.Controls.RemoveByKey(createMenuInfoPanel.Name);
                        this.recoveryDiskStatusPanel.Controls.RemoveByKey(remindMePanel.Name);
                        this.recoveryDiskStatusPanel.Controls.RemoveByKey(statusAdditionalInfoPanel.Name);

                        // Removes styles 5 to 2 and leaves the two 150-pixel rows that hold
                        // statusPanel and srdInfoPanel.
                        this.recoveryDiskStatusPanel.RowStyles.RemoveAt(5);
                        this.recoveryDiskStatusPanel.RowStyles.RemoveAt(4);
                        this.recoveryDiskStatusPanel.RowStyles.RemoveAt(3);
                        this.recoveryDiskStatusPanel.RowStyles.RemoveAt(2);
                        
                        this.recoveryDiskStatusPanel.RowCount = 2;
                        break;     
                    }

                case SRDCreationStatus.Warning:
                    {
                        this.srdInfoPanel.Visible = false;
                        this.createNowButton.Visible = false;
                        this.createMenuInfoPanel.Visible = false;
                        this.recoveryDiskStatusPanel.Controls.RemoveByKey(createMenuInfoPanel.Name);
                        this.recoveryDiskStatusPanel.Controls.RemoveByKey(srdInfoPanel.Name);

                        // Removing style 4 and then style 1 leaves 150, 110, auto, auto, which
                        // matches the four panels placed in rows 0 to 3 below.
                        this.recoveryDiskStatusPanel.RowStyles.RemoveAt(4);
                        this.recoveryDiskStatusPanel.RowStyles.RemoveAt(1);

                        this.recoveryDiskStatusPanel.SetRow(statusAdditionalInfoPanel, 1);
                        this.recoveryDiskStatusPanel.SetRow(remindMePanel, 2);
                        this.recoveryDiskStatusPanel.SetRow(viewMenuInfoPanel, 3);


                        this.recoveryDiskStatusPanel.RowCount = 4;
                        break;
                    }

                case SRDCreationStatus.NotCreated:
                    {
                        this.srdInfoPanel.Visible = false; 
                        // Only this status attaches the link handler, since only this case of
                        // LoadStrings puts link text into the label.
                        this.createSRDMessageLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(OncreateSRDMessageLinkLabelLinkClicked);
                        
                        this.recoveryDiskStatusPanel.Controls.RemoveByKey(srdInfoPanel.Name);
                        // Leaves the styles 150, 110, auto, auto, auto for the five rows assigned
                        // below.
                        this.recoveryDiskStatusPanel.RowStyles.RemoveAt(1);

                        this.recoveryDiskStatusPanel.SetRow(statusAdditionalInfoPanel, 1);
                        this.recoveryDiskStatusPanel.SetRow(remindMePanel, 2);
                        this.recoveryDiskStatusPanel.SetRow(createMenuInfoPanel, 3);
                        this.recoveryDiskStatusPanel.SetRow(viewMenuInfoPanel, 4);
                        
                        
                        this.recoveryDiskStatusPanel.RowCount = 5;
                        break;
                    }

                case SRDCreationStatus.NotSupported:
                    {
                        this.srdInfoPanel.Visible = false;
                        this.recoveryDiskStatusPanel.Controls.RemoveByKey(viewMenuInfoPanel.Name);
                        this.recoveryDiskStatusPanel.Controls.RemoveByKey(createMenuInfoPanel.Name);
                        this.recoveryDiskStatusPanel.Controls.RemoveByKey(remindMePanel.Name);
                        this.recoveryDiskStatusPanel.Controls.RemoveByKey(srdInfoPanel.Name);
                        
                        // Leaves the styles 150, 110 and auto, with statusPanel in row 0 and the
                        // additional info panel moved to row 1.
                        this.recoveryDiskStatusPanel.RowStyles.RemoveAt(5);
                        this.recoveryDiskStatusPanel.RowStyles.RemoveAt(4);
                        this.recoveryDiskStatusPanel.RowStyles.RemoveAt(1);

                        this.recoveryDiskStatusPanel.SetRow(statusAdditionalInfoPanel, 1);
                        
                        this.recoveryDiskStatusPanel.RowCount = 3;
                        break;
                    }
            }
        }

        /// <summary>
        /// Handles the Clicked event of the createNowButton control.
        /// Launches SRD creation wizard and closes itself
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void CreateNowButtonClicked(object sender, EventArgs e)
        {
            // Launch SRD Creator application
            string srdLaunchPath = System.IO.Path.Combine(Application.StartupPath, "SRDCreator.exe");
            // Win32Exception is caught before Exception because it derives from it. That failure
            // is only logged and no alert is shown, and in both failure paths the dialog stays
            // open.
            try
            {
                // The dialog handle and title are passed along with the path, connection and
                // automation object.
                ProcessInvoker.CreateRecoveryDisk(srdLaunchPath, vproConnection, protectorAuto, this.Handle, this.Text);
                // After a successful launch the dialog closes with Cancel and a reminder value of
                // 0, whatever was selected in the list.
                RemindMeInDays = 0;
                DialogResult = DialogResult.Cancel;
                this.Close();
            }
            catch (Win32Exception win32Ex)
            {
                ProtectorUtils.OutputDebugInfo("MainForm.miCreateRecoveryEnvironmentToolStripMenuItem_Click exception: " + win32Ex.Message);
            }
            catch (Exception ex)
            {
                ProtectorUtils.OutputDebugInfo("MainForm.miCreateRecoveryEnvironmentToolStripMenuItem_Click exception: " + ex.Message);
                UI.Forms.AlertDialog.Show(Resources.StringTable.Format("ERR_CANNOT_LAUNCH_PROGRAM", srdLaunchPath),
                    Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Raised onmodification of Remind me combobox
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void OnRemindMeSelectionChange(object sender, EventArgs e)
        {
            // The last item means "never" and is the only choice that shows the hint panel about
            // the View menu. With the five items loaded, choosing index 4 gives -1, and choosing
            // "2 days" at index 2 gives 2.
            if(remindMeInCombobox.SelectedIndex == (remindMeInCombobox.Items.Count - 1))
            {
                RemindMeInDays = -1;
                viewMenuInfoPanel.Visible = true;
            }
            else
            {
                RemindMeInDays = remindMeInCombobox.SelectedIndex;
                viewMenuInfoPanel.Visible = false;
            }
        }

        #endregion OnEvents

        #region Overriden event handlers

        /// <summary>
        /// Handles the Click event of the OK control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void OK_Click(object sender, EventArgs e)
        {
            // m_btnOK has DialogResult.OK set in the designer, so the dialog closes with OK and
            // keeps the current reminder choice.
            this.Close();
        }

        /// <summary>
        /// Handles the Click event of the Cancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void Cancel_Click(object sender, EventArgs e)
        {
            // m_btnCancelHidden is the form's CancelButton but sits off-screen at x = -1000, so
            // this handler is normally reached by pressing Escape; it discards any reminder
            // choice.
            RemindMeInDays = 0;
            this.Close();
        }       

        private void OncreateSRDMessageLinkLabelLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the help topic on the recovery matrix; this handler is attached only for the
            // NotCreated status.
            HelpProvider.DisplayHelp("srd_recovery_matrix.htm");
        }

        #endregion Overriden event handlers

        #region Overrides

        /// <summary>
        /// Disposes the designer container, which owns m_statusImageList, before the base dialog
        /// cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
        

        #endregion Overrides

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the six-row, two-column table whose row indexes and row styles SetupControls
        /// depends on; changing rows here also requires changing the RemoveAt and SetRow indexes
        /// there.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgCreateSrdMessage));
            this.m_btnOK = new UI.Controls.SymButton();
            this.m_btnCancelHidden = new UI.Controls.SymButton();
            this.recoveryDiskStatusPanel = new System.Windows.Forms.TableLayoutPanel();
            this.srdInfoPanel = new System.Windows.Forms.TableLayoutPanel();
            this.srdCreatedDateValueLabel = new System.Windows.Forms.Label();
            this.srdCreationDateLabel = new System.Windows.Forms.Label();
            this.srdLocationLabel = new System.Windows.Forms.Label();
            this.srdLocationValueLabel = new System.Windows.Forms.Label();
            this.srdLanguageLabel = new System.Windows.Forms.Label();
            this.srdPlatformLabel = new System.Windows.Forms.Label();
            this.srdLanguageValueLabel = new System.Windows.Forms.Label();
            this.srdPlatformValueLabel = new System.Windows.Forms.Label();
            this.statusAdditionalInfoPanel = new System.Windows.Forms.Panel();
            this.additionalInfoMessagePanel = new System.Windows.Forms.Panel();
            this.useLatestOSRichTextBox = new System.Windows.Forms.RichTextBox();
            this.createSRDMessageLinkLabel = new System.Windows.Forms.LinkLabel();
            this.pbInformation = new System.Windows.Forms.PictureBox();
            this.createMenuInfoPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.createMenuLabel1 = new System.Windows.Forms.Label();
            this.createMenuLabel2 = new System.Windows.Forms.Label();
            this.remindMePanel = new System.Windows.Forms.Panel();
            this.remindMeInCombobox = new System.Windows.Forms.ComboBox();
            this.createNowButton = new UI.Controls.SymButton();
            this.remindMeInLabel = new System.Windows.Forms.Label();
            this.statusPanel = new System.Windows.Forms.Panel();
            this.srdStatusMessagePanel = new System.Windows.Forms.Panel();
            this.srdImportantMessageLabel = new System.Windows.Forms.Label();
            this.creationStatusHeaderLabel = new System.Windows.Forms.Label();
            this.pbSRDStatus = new System.Windows.Forms.PictureBox();
            this.viewMenuInfoPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.viewMenuLabel1 = new System.Windows.Forms.Label();
            this.viewMenuLabel2 = new System.Windows.Forms.Label();
            this.m_statusImageList = new System.Windows.Forms.ImageList(this.components);
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.recoveryDiskStatusPanel.SuspendLayout();
            this.srdInfoPanel.SuspendLayout();
            this.statusAdditionalInfoPanel.SuspendLayout();
            this.additionalInfoMessagePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbInformation)).BeginInit();
            this.createMenuInfoPanel.SuspendLayout();
            this.remindMePanel.SuspendLayout();
            this.statusPanel.SuspendLayout();
            this.srdStatusMessagePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSRDStatus)).BeginInit();
            this.viewMenuInfoPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_btnCancelHidden);
            this.BaseButtonBar.Controls.Add(this.m_btnOK);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 535);
            this.BaseButtonBar.Size = new System.Drawing.Size(594, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.recoveryDiskStatusPanel);
            this.ContentArea.Size = new System.Drawing.Size(594, 535);
            // 
            // m_btnOK
            // 
            this.m_btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnOK, true);
            this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_btnOK.Location = new System.Drawing.Point(489, 10);
            this.m_btnOK.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 23);
            this.m_btnOK.TabIndex = 0;
            this.m_btnOK.Text = "*OK";
            this.m_btnOK.UseVisualStyleBackColor = false;
            this.m_btnOK.Click += new System.EventHandler(this.OK_Click);
            // 
            // m_btnCancelHidden
            // 
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnCancelHidden, true);
            this.m_btnCancelHidden.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancelHidden.Location = new System.Drawing.Point(-1000, 10);
            this.m_btnCancelHidden.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnCancelHidden.Name = "m_btnCancelHidden";
            this.m_btnCancelHidden.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancelHidden.TabIndex = 100;
            this.m_btnCancelHidden.Text = "*Cancel";
            this.m_btnCancelHidden.UseVisualStyleBackColor = false;
            this.m_btnCancelHidden.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // recoveryDiskStatusPanel
            // 
            this.recoveryDiskStatusPanel.BackColor = System.Drawing.Color.Transparent;
            this.recoveryDiskStatusPanel.ColumnCount = 2;
            this.recoveryDiskStatusPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 38.09524F));
            this.recoveryDiskStatusPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 61.90476F));
            this.recoveryDiskStatusPanel.Controls.Add(this.srdInfoPanel, 0, 1);
            this.recoveryDiskStatusPanel.Controls.Add(this.statusAdditionalInfoPanel, 0, 2);
            this.recoveryDiskStatusPanel.Controls.Add(this.createMenuInfoPanel, 0, 4);
            this.recoveryDiskStatusPanel.Controls.Add(this.remindMePanel, 0, 3);
            this.recoveryDiskStatusPanel.Controls.Add(this.statusPanel, 0, 0);
            this.recoveryDiskStatusPanel.Controls.Add(this.viewMenuInfoPanel, 0, 5);
            this.recoveryDiskStatusPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.recoveryDiskStatusPanel.Location = new System.Drawing.Point(0, 0);
            this.recoveryDiskStatusPanel.Name = "recoveryDiskStatusPanel";
            this.recoveryDiskStatusPanel.RowCount = 6;
            this.recoveryDiskStatusPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.recoveryDiskStatusPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.recoveryDiskStatusPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.recoveryDiskStatusPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.recoveryDiskStatusPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.recoveryDiskStatusPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.recoveryDiskStatusPanel.Size = new System.Drawing.Size(594, 535);
            this.recoveryDiskStatusPanel.TabIndex = 9;
            // 
            // srdInfoPanel
            // 
            this.srdInfoPanel.ColumnCount = 2;
            this.recoveryDiskStatusPanel.SetColumnSpan(this.srdInfoPanel, 2);
            this.srdInfoPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180F));
            this.srdInfoPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.srdInfoPanel.Controls.Add(this.srdCreatedDateValueLabel, 1, 0);
            this.srdInfoPanel.Controls.Add(this.srdCreationDateLabel, 0, 0);
            this.srdInfoPanel.Controls.Add(this.srdLocationLabel, 0, 3);
            this.srdInfoPanel.Controls.Add(this.srdLocationValueLabel, 1, 3);
            this.srdInfoPanel.Controls.Add(this.srdLanguageLabel, 0, 2);
            this.srdInfoPanel.Controls.Add(this.srdPlatformLabel, 0, 1);
            this.srdInfoPanel.Controls.Add(this.srdLanguageValueLabel, 1, 2);
            this.srdInfoPanel.Controls.Add(this.srdPlatformValueLabel, 1, 1);
            this.srdInfoPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.srdInfoPanel.Location = new System.Drawing.Point(3, 153);
            this.srdInfoPanel.Name = "srdInfoPanel";
            this.srdInfoPanel.RowCount = 4;
            this.srdInfoPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.srdInfoPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.srdInfoPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 42F));
            this.srdInfoPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.srdInfoPanel.Size = new System.Drawing.Size(588, 144);
            this.srdInfoPanel.TabIndex = 17;
            // 
            // srdCreatedDateValueLabel
            // 
            this.srdCreatedDateValueLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.srdCreatedDateValueLabel.Location = new System.Drawing.Point(183, 3);
            this.srdCreatedDateValueLabel.Margin = new System.Windows.Forms.Padding(3);
            this.srdCreatedDateValueLabel.Name = "srdCreatedDateValueLabel";
            this.srdCreatedDateValueLabel.Padding = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.srdCreatedDateValueLabel.Size = new System.Drawing.Size(402, 22);
            this.srdCreatedDateValueLabel.TabIndex = 1;
            this.srdCreatedDateValueLabel.Text = "*<date>";
            // 
            // srdCreationDateLabel
            // 
            this.srdCreationDateLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.srdCreationDateLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.srdCreationDateLabel.Location = new System.Drawing.Point(3, 3);
            this.srdCreationDateLabel.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.srdCreationDateLabel.Name = "srdCreationDateLabel";
            this.srdCreationDateLabel.Padding = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.srdCreationDateLabel.Size = new System.Drawing.Size(177, 25);
            this.srdCreationDateLabel.TabIndex = 0;
            this.srdCreationDateLabel.Text = "*Created On:";
            // 
            // srdLocationLabel
            // 
            this.srdLocationLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.srdLocationLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.srdLocationLabel.Location = new System.Drawing.Point(3, 101);
            this.srdLocationLabel.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.srdLocationLabel.Name = "srdLocationLabel";
            this.srdLocationLabel.Padding = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.srdLocationLabel.Size = new System.Drawing.Size(177, 48);
            this.srdLocationLabel.TabIndex = 6;
            this.srdLocationLabel.Text = "*Recovery Disk Location:";
            // 
            // srdLocationValueLabel
            // 
            this.srdLocationValueLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.srdLocationValueLabel.Location = new System.Drawing.Point(183, 101);
            this.srdLocationValueLabel.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.srdLocationValueLabel.Name = "srdLocationValueLabel";
            this.srdLocationValueLabel.Padding = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.srdLocationValueLabel.Size = new System.Drawing.Size(405, 48);
            this.srdLocationValueLabel.TabIndex = 7;
            this.srdLocationValueLabel.Text = "*<path>";
            // 
            // srdLanguageLabel
            // 
            this.srdLanguageLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.srdLanguageLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.srdLanguageLabel.Location = new System.Drawing.Point(3, 59);
            this.srdLanguageLabel.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.srdLanguageLabel.Name = "srdLanguageLabel";
            this.srdLanguageLabel.Padding = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.srdLanguageLabel.Size = new System.Drawing.Size(177, 39);
            this.srdLanguageLabel.TabIndex = 4;
            this.srdLanguageLabel.Text = "*Language(s):";
            // 
            // srdPlatformLabel
            // 
            this.srdPlatformLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.srdPlatformLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.srdPlatformLabel.Location = new System.Drawing.Point(3, 31);
            this.srdPlatformLabel.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.srdPlatformLabel.Name = "srdPlatformLabel";
            this.srdPlatformLabel.Padding = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.srdPlatformLabel.Size = new System.Drawing.Size(177, 25);
            this.srdPlatformLabel.TabIndex = 2;
            this.srdPlatformLabel.Text = "*Platform";
            // 
            // srdLanguageValueLabel
            // 
            this.srdLanguageValueLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.srdLanguageValueLabel.Location = new System.Drawing.Point(183, 59);
            this.srdLanguageValueLabel.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.srdLanguageValueLabel.Name = "srdLanguageValueLabel";
            this.srdLanguageValueLabel.Padding = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.srdLanguageValueLabel.Size = new System.Drawing.Size(405, 39);
            this.srdLanguageValueLabel.TabIndex = 5;
            this.srdLanguageValueLabel.Text = "*<languages>";
            // 
            // srdPlatformValueLabel
            // 
            this.srdPlatformValueLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.srdPlatformValueLabel.Location = new System.Drawing.Point(183, 31);
            this.srdPlatformValueLabel.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.srdPlatformValueLabel.Name = "srdPlatformValueLabel";
            this.srdPlatformValueLabel.Padding = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.srdPlatformValueLabel.Size = new System.Drawing.Size(405, 25);
            this.srdPlatformValueLabel.TabIndex = 3;
            this.srdPlatformValueLabel.Text = "*<platform>";
            // 
            // statusAdditionalInfoPanel
            // 
            this.statusAdditionalInfoPanel.BackColor = System.Drawing.Color.Transparent;
            this.recoveryDiskStatusPanel.SetColumnSpan(this.statusAdditionalInfoPanel, 2);
            this.statusAdditionalInfoPanel.Controls.Add(this.additionalInfoMessagePanel);
            this.statusAdditionalInfoPanel.Controls.Add(this.pbInformation);
            this.statusAdditionalInfoPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.statusAdditionalInfoPanel.Location = new System.Drawing.Point(6, 306);
            this.statusAdditionalInfoPanel.Margin = new System.Windows.Forms.Padding(6);
            this.statusAdditionalInfoPanel.Name = "statusAdditionalInfoPanel";
            this.statusAdditionalInfoPanel.Padding = new System.Windows.Forms.Padding(5);
            this.statusAdditionalInfoPanel.Size = new System.Drawing.Size(582, 98);
            this.statusAdditionalInfoPanel.TabIndex = 1;
            // 
            // additionalInfoMessagePanel
            // 
            this.additionalInfoMessagePanel.Controls.Add(this.useLatestOSRichTextBox);
            this.additionalInfoMessagePanel.Controls.Add(this.createSRDMessageLinkLabel);
            this.additionalInfoMessagePanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.additionalInfoMessagePanel.Location = new System.Drawing.Point(44, 5);
            this.additionalInfoMessagePanel.Name = "additionalInfoMessagePanel";
            this.additionalInfoMessagePanel.Size = new System.Drawing.Size(533, 88);
            this.additionalInfoMessagePanel.TabIndex = 23;
            // 
            // useLatestOSRichTextBox
            // 
            this.useLatestOSRichTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.useLatestOSRichTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.useLatestOSRichTextBox.Location = new System.Drawing.Point(0, 0);
            this.useLatestOSRichTextBox.Name = "useLatestOSRichTextBox";
            this.useLatestOSRichTextBox.ReadOnly = true;
            this.useLatestOSRichTextBox.Size = new System.Drawing.Size(533, 57);
            this.useLatestOSRichTextBox.TabIndex = 0;
            this.useLatestOSRichTextBox.TabStop = false;
            this.useLatestOSRichTextBox.Text = "*If you have more than one computer in your environment, Jalnelor recommends that you create the Jalnelor System Recovery Disk on the computer that has the latest version of Microsoft Windows.";
            // 
            // createSRDMessageLinkLabel
            // 
            this.createSRDMessageLinkLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.createSRDMessageLinkLabel.LinkArea = new System.Windows.Forms.LinkArea(1, 20);
            this.createSRDMessageLinkLabel.Location = new System.Drawing.Point(0, 57);
            this.createSRDMessageLinkLabel.Name = "createSRDMessageLinkLabel";
            this.createSRDMessageLinkLabel.Padding = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.createSRDMessageLinkLabel.Size = new System.Drawing.Size(533, 31);
            this.createSRDMessageLinkLabel.TabIndex = 1;
            this.createSRDMessageLinkLabel.TabStop = true;
            this.createSRDMessageLinkLabel.Text = "*See Recovery Matrix for more information on selecting the right version of Microsoft Windows for Recovery Disk creation.";
            this.createSRDMessageLinkLabel.UseCompatibleTextRendering = true;
            // 
            // pbInformation
            // 
            this.pbInformation.Image = Properties.Resources.icon_Information_32;
            this.pbInformation.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pbInformation.Location = new System.Drawing.Point(6, 4);
            this.pbInformation.Name = "pbInformation";
            this.pbInformation.Size = new System.Drawing.Size(32, 32);
            this.pbInformation.TabIndex = 21;
            this.pbInformation.TabStop = false;
            // 
            // createMenuInfoPanel
            // 
            this.recoveryDiskStatusPanel.SetColumnSpan(this.createMenuInfoPanel, 2);
            this.createMenuInfoPanel.Controls.Add(this.createMenuLabel1);
            this.createMenuInfoPanel.Controls.Add(this.createMenuLabel2);
            this.createMenuInfoPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.createMenuInfoPanel.Location = new System.Drawing.Point(3, 443);
            this.createMenuInfoPanel.Name = "createMenuInfoPanel";
            this.createMenuInfoPanel.Size = new System.Drawing.Size(588, 42);
            this.createMenuInfoPanel.TabIndex = 10;
            // 
            // createMenuLabel1
            // 
            this.createMenuLabel1.AutoSize = true;
            this.createMenuLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.createMenuInfoPanel.SetFlowBreak(this.createMenuLabel1, true);
            this.createMenuLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.createMenuLabel1.Location = new System.Drawing.Point(3, 3);
            this.createMenuLabel1.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.createMenuLabel1.Name = "createMenuLabel1";
            this.createMenuLabel1.Padding = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.createMenuLabel1.Size = new System.Drawing.Size(267, 16);
            this.createMenuLabel1.TabIndex = 0;
            this.createMenuLabel1.Text = "*You can also create a System Recovery Disk through";
            // 
            // createMenuLabel2
            // 
            this.createMenuLabel2.AutoSize = true;
            this.createMenuLabel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.createMenuLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.createMenuLabel2.Location = new System.Drawing.Point(3, 19);
            this.createMenuLabel2.Name = "createMenuLabel2";
            this.createMenuLabel2.Padding = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.createMenuLabel2.Size = new System.Drawing.Size(265, 16);
            this.createMenuLabel2.TabIndex = 1;
            this.createMenuLabel2.Text = "*Tasks -> Create New System Recovery Disk";
            // 
            // remindMePanel
            // 
            this.recoveryDiskStatusPanel.SetColumnSpan(this.remindMePanel, 2);
            this.remindMePanel.Controls.Add(this.remindMeInCombobox);
            this.remindMePanel.Controls.Add(this.createNowButton);
            this.remindMePanel.Controls.Add(this.remindMeInLabel);
            this.remindMePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.remindMePanel.Location = new System.Drawing.Point(3, 413);
            this.remindMePanel.Name = "remindMePanel";
            this.remindMePanel.Size = new System.Drawing.Size(588, 24);
            this.remindMePanel.TabIndex = 4;
            // 
            // remindMeInCombobox
            // 
            this.remindMeInCombobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.remindMeInCombobox.FormattingEnabled = true;
            this.remindMeInCombobox.Location = new System.Drawing.Point(482, 0);
            this.remindMeInCombobox.Name = "remindMeInCombobox";
            this.remindMeInCombobox.Size = new System.Drawing.Size(98, 21);
            this.remindMeInCombobox.TabIndex = 2;
            this.remindMeInCombobox.SelectedIndexChanged += new System.EventHandler(this.OnRemindMeSelectionChange);
            // 
            // createNowButton
            // 
            this.createNowButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.createNowButton.Location = new System.Drawing.Point(9, 0);
            this.createNowButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.createNowButton.Name = "createNowButton";
            this.createNowButton.Size = new System.Drawing.Size(129, 23);
            this.createNowButton.TabIndex = 0;
            this.createNowButton.Text = "*Create Now";
            this.createNowButton.UseVisualStyleBackColor = false;
            this.createNowButton.Click += new System.EventHandler(this.CreateNowButtonClicked);
            // 
            // remindMeInLabel
            // 
            this.remindMeInLabel.AutoSize = true;
            this.remindMeInLabel.BackColor = System.Drawing.Color.Transparent;
            this.remindMeInLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.remindMeInLabel.Location = new System.Drawing.Point(377, 3);
            this.remindMeInLabel.Margin = new System.Windows.Forms.Padding(0);
            this.remindMeInLabel.Name = "remindMeInLabel";
            this.remindMeInLabel.Size = new System.Drawing.Size(92, 13);
            this.remindMeInLabel.TabIndex = 1;
            this.remindMeInLabel.Text = "*Remind me in:";
            // 
            // statusPanel
            // 
            this.recoveryDiskStatusPanel.SetColumnSpan(this.statusPanel, 2);
            this.statusPanel.Controls.Add(this.srdStatusMessagePanel);
            this.statusPanel.Controls.Add(this.pbSRDStatus);
            this.statusPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.statusPanel.Location = new System.Drawing.Point(3, 3);
            this.statusPanel.Name = "statusPanel";
            this.statusPanel.Size = new System.Drawing.Size(588, 144);
            this.statusPanel.TabIndex = 0;
            // 
            // srdStatusMessagePanel
            // 
            this.srdStatusMessagePanel.Controls.Add(this.srdImportantMessageLabel);
            this.srdStatusMessagePanel.Controls.Add(this.creationStatusHeaderLabel);
            this.srdStatusMessagePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.srdStatusMessagePanel.Location = new System.Drawing.Point(182, 0);
            this.srdStatusMessagePanel.Margin = new System.Windows.Forms.Padding(6);
            this.srdStatusMessagePanel.Name = "srdStatusMessagePanel";
            this.srdStatusMessagePanel.Size = new System.Drawing.Size(406, 144);
            this.srdStatusMessagePanel.TabIndex = 10;
            // 
            // srdImportantMessageLabel
            // 
            this.srdImportantMessageLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.srdImportantMessageLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.srdImportantMessageLabel.Location = new System.Drawing.Point(0, 71);
            this.srdImportantMessageLabel.Margin = new System.Windows.Forms.Padding(0);
            this.srdImportantMessageLabel.Name = "srdImportantMessageLabel";
            this.srdImportantMessageLabel.Padding = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.srdImportantMessageLabel.Size = new System.Drawing.Size(406, 73);
            this.srdImportantMessageLabel.TabIndex = 1;
            this.srdImportantMessageLabel.Text = resources.GetString("srdImportantMessageLabel.Text");
            // 
            // creationStatusHeaderLabel
            // 
            this.creationStatusHeaderLabel.BackColor = System.Drawing.Color.Transparent;
            this.creationStatusHeaderLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.creationStatusHeaderLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.creationStatusHeaderLabel.Location = new System.Drawing.Point(0, 0);
            this.creationStatusHeaderLabel.Margin = new System.Windows.Forms.Padding(15, 15, 0, 0);
            this.creationStatusHeaderLabel.Name = "creationStatusHeaderLabel";
            this.creationStatusHeaderLabel.Padding = new System.Windows.Forms.Padding(3, 20, 3, 0);
            this.creationStatusHeaderLabel.Size = new System.Drawing.Size(406, 71);
            this.creationStatusHeaderLabel.TabIndex = 0;
            this.creationStatusHeaderLabel.Text = "*The Jalnelor System Recovery Disk is not available for this computer.";
            // 
            // pbSRDStatus
            // 
            this.pbSRDStatus.Dock = System.Windows.Forms.DockStyle.Left;
            this.pbSRDStatus.Image = Properties.Resources.SRD_NotCreated;
            this.pbSRDStatus.Location = new System.Drawing.Point(0, 0);
            this.pbSRDStatus.Name = "pbSRDStatus";
            this.pbSRDStatus.Size = new System.Drawing.Size(182, 144);
            this.pbSRDStatus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbSRDStatus.TabIndex = 9;
            this.pbSRDStatus.TabStop = false;
            // 
            // viewMenuInfoPanel
            // 
            this.recoveryDiskStatusPanel.SetColumnSpan(this.viewMenuInfoPanel, 2);
            this.viewMenuInfoPanel.Controls.Add(this.viewMenuLabel1);
            this.viewMenuInfoPanel.Controls.Add(this.viewMenuLabel2);
            this.viewMenuInfoPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.viewMenuInfoPanel.Location = new System.Drawing.Point(3, 491);
            this.viewMenuInfoPanel.Name = "viewMenuInfoPanel";
            this.viewMenuInfoPanel.Size = new System.Drawing.Size(588, 42);
            this.viewMenuInfoPanel.TabIndex = 4;
            this.viewMenuInfoPanel.Visible = false;
            // 
            // viewMenuLabel1
            // 
            this.viewMenuLabel1.AutoSize = true;
            this.viewMenuLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.viewMenuInfoPanel.SetFlowBreak(this.viewMenuLabel1, true);
            this.viewMenuLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.viewMenuLabel1.Location = new System.Drawing.Point(3, 3);
            this.viewMenuLabel1.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.viewMenuLabel1.Name = "viewMenuLabel1";
            this.viewMenuLabel1.Padding = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.viewMenuLabel1.Size = new System.Drawing.Size(363, 16);
            this.viewMenuLabel1.TabIndex = 0;
            this.viewMenuLabel1.Text = "*You can check the recovery disk creation status for this computer through";
            // 
            // viewMenuLabel2
            // 
            this.viewMenuLabel2.AutoSize = true;
            this.viewMenuLabel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.viewMenuLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.viewMenuLabel2.Location = new System.Drawing.Point(3, 19);
            this.viewMenuLabel2.Name = "viewMenuLabel2";
            this.viewMenuLabel2.Padding = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.viewMenuLabel2.Size = new System.Drawing.Size(184, 16);
            this.viewMenuLabel2.TabIndex = 1;
            this.viewMenuLabel2.Text = "*View -> Recovery Disk Status";
            // 
            // m_statusImageList
            // 
            this.m_statusImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_statusImageList.ImageStream")));
            this.m_statusImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.m_statusImageList.Images.SetKeyName(0, "SRD_Created.png");
            this.m_statusImageList.Images.SetKeyName(1, "SRD_NotCreated.png");
            // 
            // DlgCreateSrdMessage
            // 
            this.AcceptButton = this.m_btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_btnCancelHidden;
            this.ClientSize = new System.Drawing.Size(594, 575);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgCreateSrdMessage";
            this.Text = "*Jalnelor System Recovery Disk";
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.recoveryDiskStatusPanel.ResumeLayout(false);
            this.srdInfoPanel.ResumeLayout(false);
            this.statusAdditionalInfoPanel.ResumeLayout(false);
            this.additionalInfoMessagePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbInformation)).EndInit();
            this.createMenuInfoPanel.ResumeLayout(false);
            this.createMenuInfoPanel.PerformLayout();
            this.remindMePanel.ResumeLayout(false);
            this.remindMePanel.PerformLayout();
            this.statusPanel.ResumeLayout(false);
            this.srdStatusMessagePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbSRDStatus)).EndInit();
            this.viewMenuInfoPanel.ResumeLayout(false);
            this.viewMenuInfoPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion Windows Form Designer generated code
    }
}
