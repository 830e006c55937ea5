/*
 * Provides the FTP options page of a settings dialog, with passive or active mode, retry count,
 * timeout in seconds and default port. The constructor builds the controls, keeps the connection
 * and loads localized captions. Once the Load event has run, any radio click, numeric value change
 * or key press in a numeric field tells the parent dialog that the page has changed. Leaving a
 * numeric field runs a range check that resets an empty or out-of-range entry, shows an alert and
 * puts focus back. Nothing here reads values from the connection or writes them to it.
 */
using System;
using System.Windows.Forms;

using UI.Common;
using UI.Controls;
using UI.Forms;
using VProAuto;
namespace VPro.GaldaLia
{
    /// <summary>
    /// FTP option page on CC Agent++Destination tab.
    /// </summary>
    public partial class RADPageOptionsFtp : RandomAccessDialogPage
    {
        /// <summary>
        /// Flag to indicate if the Ftp page has been initialized.
        /// </summary>
        private bool initialized = false;

        /// <summary>
        /// Standard VPro connection object.
        /// </summary>
        protected VProConnection m_Connection = null;

        /// <summary>
        /// Interface to local or synthetic protector object.  Does not need to be released.
        /// </summary>
        private IProtectorAuto m_Protector;

        /// <summary>
        /// Parent Form for this panel.
        /// </summary>
        private System.Windows.Forms.Form parentForm = null;

        /// <summary>
        /// Designer variable
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// Designer-created controls. LocalizeText replaces their captions, and InitializeComponent
        /// sets their starting values, such as a retry count of 5 and a timeout of 60.
        /// </summary>
        private System.Windows.Forms.Label m_labelConnectionMethod;
        private System.Windows.Forms.RadioButton m_radioPassiveMode;
        private System.Windows.Forms.RadioButton m_radioActiveMode;
        private System.Windows.Forms.Label m_labelRetryCount;
        private System.Windows.Forms.NumericUpDown m_nudRetryCount;
        private System.Windows.Forms.Label m_labelSeconds;
        private System.Windows.Forms.NumericUpDown m_nudTimeoutSec;
        private System.Windows.Forms.Label m_labelTimeoutSec;
        private System.Windows.Forms.NumericUpDown m_nudDefaultPort;
        private System.Windows.Forms.Label m_labelDefaultPort;

        /// <summary>
        /// Initializes a new instance of the RADPageOptionsFtp class.
        /// </summary>
        /// <param name="parentFrm">Dialog that will be the container for the options.</param>
        /// <param name="vProConn">Connection to the Protector.</param>
        public RADPageOptionsFtp(System.Windows.Forms.Form parentFrm, VProConnection vProConn)
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // Store parent for future use.
            this.parentForm = parentFrm;

            // Store connection.
            this.m_Connection = vProConn;
            // With a null connection the protector field stays null, and the page is still built.
            if (vProConn != null)
            {
                this.m_Protector = vProConn.Protector;
            }

            // This must run after InitializeComponent because it writes to the labels and radio
            // buttons created there.
            LocalizeText();
        }

        /// <summary>
        /// Load captions from resource file.
        /// </summary>
        public override void LocalizeText()
        {
            // Localize the dialog page.
            this.PageTitle = Resources.StringTable.GetString("RAD_TITLE_FTP");
            // Page and header strings come from the same string table keys that the designer code
            // sets as raw placeholder text.
            this.PageGroup = Resources.StringTable.GetString("TAB_AGENTPP_DESTINATIONS");
            this.HeaderTitle = Resources.StringTable.GetString("RAD_TITLE_FTP");
            this.HeaderDescription = Resources.StringTable.GetString("RAD_FTP_DESC");

            // Localize controls.
            m_labelConnectionMethod.Text = Resources.StringTable.GetString("LABEL_FTP_CONNECTION_METHOD");
            m_radioPassiveMode.Text = Resources.StringTable.GetString("RADIO_FTP_PASSIVE_MODE");
            m_radioActiveMode.Text = Resources.StringTable.GetString("RADIO_FTP_ACTIVE_MODE");
            m_labelRetryCount.Text = Resources.StringTable.GetString("LABEL_FTP_RETRY_COUNT");
            m_labelTimeoutSec.Text = Resources.StringTable.GetString("LABEL_FTP_TIMEOUT");
            m_labelSeconds.Text = Resources.StringTable.GetString("LABEL_UNIT_SECONDS");
            m_labelDefaultPort.Text = Resources.StringTable.GetString("LABEL_FTP_DEFAULTPORT");
        }

        /// <summary>
        /// Selecting all the text on entry lets typed digits replace the whole value.
        /// InitializeComponent also wires this method to the page's own KeyDown, so a key press on
        /// the page selects the retry text as well.
        /// </summary>
        private void m_nudRetryCount_Enter(object sender, System.EventArgs e)
        {
            m_nudRetryCount.Select(0, m_nudRetryCount.Text.Length);
        }

        private void m_nudTimeoutSec_Enter(object sender, System.EventArgs e)
        {
            m_nudTimeoutSec.Select(0, m_nudTimeoutSec.Text.Length);
        }

        #region Data Display and Update for Dialog

        /// <summary>
        /// The page shows the designer's FTP defaults (passive mode, port 21); from here on a
        /// change marks the dialog dirty.
        /// </summary>
        private void RADPageOptionsFtp_Load(object sender, System.EventArgs e)
        {
            // Until this point, changes to controls made during construction do not mark the
            // dialog dirty.
            initialized = true;
        }

        /// <summary>
        /// Handle the event when a control value changes.
        /// </summary>
        /// <param name="sender">The object which raised the event.</param>
        /// <param name="e">Supplemental data sent by the object that raised the event.</param>
        private void OnChanged(object sender, System.EventArgs e)
        {
            // Both OnChanged overloads share this guard, so control events before Load are
            // ignored.
            if (initialized)
            {
                DlgParent.NotifyDataChanged(this);
            }
        }

        /// <summary>
        /// Runs when focus leaves the retry field and keeps the entry within 1..100. Empty text or
        /// a value below 1 becomes 1, and a value above 100 becomes 100.
        /// </summary>
        private void m_nudRetryCount_Leave(object sender, System.EventArgs e)
        {
            // Both values start at zero. If reading them throws, iValue stays 0 and falls into the
            // out-of-range branch.
            int iNUDLen = 0;
            int iValue = 0;
            try
            {
                // The text length is read before Value, so an emptied field is detected from what
                // the user left in it.
                iNUDLen = m_nudRetryCount.Text.Length;
                iValue = int.Parse(m_nudRetryCount.Value.ToString());
            }
            catch
            {
            }
            // For example, if the user clears the field, iNUDLen is 0, Text and Value become 1,
            // and the alert shows the range 1 to 100. If none of the inner cases match, the value
            // stays as it is, but the alert and refocus still happen.
            if (iValue < 1 || iValue > 100 || iNUDLen == 0)
            {
                if (iNUDLen == 0)
                {
                    m_nudRetryCount.Text = "1";
                    // Setting Value raises ValueChanged, which reaches OnChanged and marks the
                    // dialog dirty after Load.
                    m_nudRetryCount.Value = 1;
                }
                else if (m_nudRetryCount.Value < 1)
                {
                    m_nudRetryCount.Text = "1";
                    m_nudRetryCount.Value = 1;
                }
                else if (m_nudRetryCount.Value > 100)
                {
                    m_nudRetryCount.Text = "100";
                    m_nudRetryCount.Value = 100;
                }
                // The caption comes from the containing form through Control.ParentForm, not from
                // the parentForm field. Focus then returns to the field so the user sees the
                // corrected value.
                UI.Forms.AlertDialog.Show(Resources.StringTable.Format("ERR_NUMBER_NOT_IN_RANGE", 1, 100), this.ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                m_nudRetryCount.Focus();
            }
        }

        /// <summary>
        /// Does the same check as the retry Leave handler, with the range 1..600 for the timeout in
        /// seconds.
        /// </summary>
        private void m_nudTimeoutSec_KeyLeave(object sender, System.EventArgs e)
        {
            int iNUDLen = 0;
            int iValue = 0;
            try
            {
                iNUDLen = m_nudTimeoutSec.Text.Length;
                iValue = int.Parse(m_nudTimeoutSec.Value.ToString());
            }
            catch
            {
            }
            // For example, a timeout field left empty is reset to 1 before the alert.
            if (iValue < 1 || iValue > 600 || iNUDLen == 0)
            {
                if (iNUDLen == 0)
                {
                    m_nudTimeoutSec.Text = "1";
                    m_nudTimeoutSec.Value = 1;
                }
                else if (m_nudTimeoutSec.Value < 1)
                {
                    m_nudTimeoutSec.Text = "1";
                    m_nudTimeoutSec.Value = 1;
                }
                else if (m_nudTimeoutSec.Value > 600)
                {
                    m_nudTimeoutSec.Text = "600";
                    m_nudTimeoutSec.Value = 600;
                }
                UI.Forms.AlertDialog.Show(Resources.StringTable.Format("ERR_NUMBER_NOT_IN_RANGE", 1, 600), this.ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                m_nudTimeoutSec.Focus();
            }
        }

        /// <summary>
        /// Wired to KeyDown on all three numeric fields, so any key press there marks the page
        /// changed after Load, including keys that change nothing.
        /// </summary>
        private void OnChanged(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (initialized)
            {
                DlgParent.NotifyDataChanged(this);
            }
        }

        private void m_nudDefaultPort_Enter(object sender, System.EventArgs e)
        {
            m_nudDefaultPort.Select(0, m_nudDefaultPort.Text.Length);
        }

        /// <summary>
        /// Does the same Leave check for the port field, with both the bounds and the alert text
        /// using 1..65536.
        /// </summary>
        private void m_nudDefaultPort_KeyLeave(object sender, System.EventArgs e)
        {
            int iNUDLen = 0;
            int iValue = 0;
            try
            {
                iNUDLen = m_nudDefaultPort.Text.Length;
                iValue = int.Parse(m_nudDefaultPort.Value.ToString());
            }
            catch
            {
            }
            if (iValue < 1 || iValue > 65536 || iNUDLen == 0)
            {
                if (iNUDLen == 0)
                {
                    m_nudDefaultPort.Text = "1";
                    m_nudDefaultPort.Value = 1;
                }
                else if (m_nudDefaultPort.Value < 1)
                {
                    m_nudDefaultPort.Text = "1";
                    m_nudDefaultPort.Value = 1;
                }
                else if (m_nudDefaultPort.Value > 65536)
                {
                    m_nudDefaultPort.Text = "65536";
                    m_nudDefaultPort.Value = 65536;
                }
                UI.Forms.AlertDialog.Show(Resources.StringTable.Format("ERR_NUMBER_NOT_IN_RANGE", 1, 65536), this.ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                m_nudDefaultPort.Focus();
            }
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Designer components are released only on an explicit dispose, while base.Dispose
            // always runs.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_labelConnectionMethod = new System.Windows.Forms.Label();
            this.m_radioPassiveMode = new System.Windows.Forms.RadioButton();
            this.m_radioActiveMode = new System.Windows.Forms.RadioButton();
            this.m_labelRetryCount = new System.Windows.Forms.Label();
            this.m_nudRetryCount = new System.Windows.Forms.NumericUpDown();
            this.m_labelTimeoutSec = new System.Windows.Forms.Label();
            this.m_nudTimeoutSec = new System.Windows.Forms.NumericUpDown();
            this.m_labelSeconds = new System.Windows.Forms.Label();
            this.m_nudDefaultPort = new System.Windows.Forms.NumericUpDown();
            this.m_labelDefaultPort = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_nudRetryCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_nudTimeoutSec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_nudDefaultPort)).BeginInit();
            this.SuspendLayout();
            // 
            // m_labelConnectionMethod
            // 
            this.m_labelConnectionMethod.AutoSize = true;
            this.m_labelConnectionMethod.Location = new System.Drawing.Point(7, 7);
            this.m_labelConnectionMethod.Name = "m_labelConnectionMethod";
            this.m_labelConnectionMethod.Size = new System.Drawing.Size(106, 13);
            this.m_labelConnectionMethod.TabIndex = 0;
            this.m_labelConnectionMethod.Text = "*Connection method:";
            // 
            // m_radioPassiveMode
            // 
            this.m_radioPassiveMode.AutoSize = true;
            this.m_radioPassiveMode.Checked = true;
            this.m_radioPassiveMode.Location = new System.Drawing.Point(7, 28);
            this.m_radioPassiveMode.Name = "m_radioPassiveMode";
            this.m_radioPassiveMode.Size = new System.Drawing.Size(95, 17);
            this.m_radioPassiveMode.TabIndex = 1;
            this.m_radioPassiveMode.TabStop = true;
            this.m_radioPassiveMode.Text = "*&Passive mode";
            this.m_radioPassiveMode.UseVisualStyleBackColor = true;
            this.m_radioPassiveMode.Click += new System.EventHandler(this.OnChanged);
            // 
            // m_radioActiveMode
            // 
            this.m_radioActiveMode.AutoSize = true;
            this.m_radioActiveMode.Location = new System.Drawing.Point(7, 56);
            this.m_radioActiveMode.Name = "m_radioActiveMode";
            this.m_radioActiveMode.Size = new System.Drawing.Size(88, 17);
            this.m_radioActiveMode.TabIndex = 2;
            this.m_radioActiveMode.Text = "*&Active mode";
            this.m_radioActiveMode.UseVisualStyleBackColor = true;
            this.m_radioActiveMode.Click += new System.EventHandler(this.OnChanged);
            // 
            // m_labelRetryCount
            // 
            this.m_labelRetryCount.AutoSize = true;
            this.m_labelRetryCount.Location = new System.Drawing.Point(7, 84);
            this.m_labelRetryCount.Name = "m_labelRetryCount";
            this.m_labelRetryCount.Size = new System.Drawing.Size(69, 13);
            this.m_labelRetryCount.TabIndex = 3;
            this.m_labelRetryCount.Text = "*&Retry count:";
            // 
            // m_nudRetryCount
            // 
            this.m_nudRetryCount.Location = new System.Drawing.Point(7, 105);
            this.m_nudRetryCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_nudRetryCount.Name = "m_nudRetryCount";
            this.m_nudRetryCount.Size = new System.Drawing.Size(82, 20);
            this.m_nudRetryCount.TabIndex = 4;
            this.m_nudRetryCount.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.m_nudRetryCount.Enter += new System.EventHandler(this.m_nudRetryCount_Enter);
            this.m_nudRetryCount.ValueChanged += new System.EventHandler(this.OnChanged);
            this.m_nudRetryCount.Leave += new System.EventHandler(this.m_nudRetryCount_Leave);
            this.m_nudRetryCount.KeyDown += new KeyEventHandler(OnChanged);
            // 
            // m_labelTimeoutSec
            // 
            this.m_labelTimeoutSec.AutoSize = true;
            this.m_labelTimeoutSec.Location = new System.Drawing.Point(7, 133);
            this.m_labelTimeoutSec.Name = "m_labelTimeoutSec";
            this.m_labelTimeoutSec.Size = new System.Drawing.Size(52, 13);
            this.m_labelTimeoutSec.TabIndex = 5;
            this.m_labelTimeoutSec.Text = "*&Timeout:";
            // 
            // m_nudTimeoutSec
            // 
            this.m_nudTimeoutSec.Location = new System.Drawing.Point(7, 154);
            this.m_nudTimeoutSec.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.m_nudTimeoutSec.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_nudTimeoutSec.Name = "m_nudTimeoutSec";
            this.m_nudTimeoutSec.Size = new System.Drawing.Size(82, 20);
            this.m_nudTimeoutSec.TabIndex = 6;
            this.m_nudTimeoutSec.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.m_nudTimeoutSec.Enter += new System.EventHandler(this.m_nudTimeoutSec_Enter);
            this.m_nudTimeoutSec.ValueChanged += new System.EventHandler(this.OnChanged);
            this.m_nudTimeoutSec.Leave += new System.EventHandler(this.m_nudTimeoutSec_KeyLeave);
            this.m_nudTimeoutSec.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnChanged);
            // 
            // m_labelSeconds
            // 
            this.m_labelSeconds.AutoSize = true;
            this.m_labelSeconds.Location = new System.Drawing.Point(91, 158);
            this.m_labelSeconds.Name = "m_labelSeconds";
            this.m_labelSeconds.Size = new System.Drawing.Size(51, 13);
            this.m_labelSeconds.TabIndex = 7;
            this.m_labelSeconds.Text = "*seconds";
            // 
            // m_nudDefaultPort
            // 
            this.m_nudDefaultPort.Location = new System.Drawing.Point(7, 208);
            this.m_nudDefaultPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.m_nudDefaultPort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_nudDefaultPort.Name = "m_nudDefaultPort";
            this.m_nudDefaultPort.Size = new System.Drawing.Size(82, 20);
            this.m_nudDefaultPort.TabIndex = 9;
            this.m_nudDefaultPort.Value = new decimal(new int[] {
            21,
            0,
            0,
            0});
            this.m_nudDefaultPort.Enter += new System.EventHandler(this.m_nudDefaultPort_Enter);
            this.m_nudDefaultPort.ValueChanged += new System.EventHandler(this.OnChanged);
            this.m_nudDefaultPort.Leave += new System.EventHandler(this.m_nudDefaultPort_KeyLeave);
            this.m_nudDefaultPort.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnChanged);
            // 
            // m_labelDefaultPort
            // 
            this.m_labelDefaultPort.AutoSize = true;
            this.m_labelDefaultPort.Location = new System.Drawing.Point(7, 187);
            this.m_labelDefaultPort.Name = "m_labelDefaultPort";
            this.m_labelDefaultPort.Size = new System.Drawing.Size(69, 13);
            this.m_labelDefaultPort.TabIndex = 8;
            this.m_labelDefaultPort.Text = "*Default &port:";
            // 
            // RADPageOptionsFtp
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_nudDefaultPort);
            this.Controls.Add(this.m_labelDefaultPort);
            this.Controls.Add(this.m_labelConnectionMethod);
            this.Controls.Add(this.m_radioPassiveMode);
            this.Controls.Add(this.m_radioActiveMode);
            this.Controls.Add(this.m_nudTimeoutSec);
            this.Controls.Add(this.m_labelSeconds);
            this.Controls.Add(this.m_labelTimeoutSec);
            this.Controls.Add(this.m_nudRetryCount);
            this.Controls.Add(this.m_labelRetryCount);
            this.HeaderDescription = "RAD_FTP_DESC";
            this.HeaderTitle = "RAD_TITLE_FTP";
            this.Name = "RADPageOptionsFtp";
            this.PageGroup = "TAB_AGENTPP_DESTINATIONS";
            this.PageTitle = "RAD_TITLE_FTP";
            this.Size = new System.Drawing.Size(366, 317);
            this.Load += new System.EventHandler(this.RADPageOptionsFtp_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_nudRetryCount_Enter);
            ((System.ComponentModel.ISupportInitialize)(this.m_nudRetryCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_nudTimeoutSec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_nudDefaultPort)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
