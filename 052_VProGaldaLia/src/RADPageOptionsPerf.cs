/*
 * Shows and saves a protector's performance settings: a default throttle slider limited to 10–100
 * and an optional network throughput limit that applies to network, cloud or both. The constructor
 * takes the protector from the connection. The Load handler reads the current values, clamps them
 * and fills the controls. Control events report edits to the parent dialog, but only once Load has
 * finished. Apply checks the input, writes the values back through the protector's interfaces and
 * returns false to keep the dialog open when a value is rejected or a write fails.
 */
using System;
using VPro.GaldaLia.Resources;
using System.Text;
using System.Windows.Forms;
using UI.Forms;
using UI.Controls;
using VProAuto;

namespace VPro.GaldaLia
{
	public class RADPageOptionsPerf : RandomAccessDialogPage
	{
        /// <summary>
        /// The throughput limit accepted in the text box is 200 to 1,048,576 (1024 × 1024) KBytes
        /// per second, inclusive.
        /// </summary>
        const UInt32 MIN_NETWORK_THROTTLE_VAL = 200;
        const UInt32 MAX_NETWORK_THROTTLE_VAL = 1024 * 1024;

        IProtectorAuto m_Protector;
        VProConnection m_VProConn;

        /// <summary>
        /// Set only as the last step of Load, so the slider and text changes made while loading do
        /// not mark the page dirty.
        /// </summary>
        bool initialized;		//  all set to initialized yet
        /// <summary>
        /// Set when the protector fails the network throttle read or cast, so Apply skips writing
        /// network settings the page never showed.
        /// </summary>
        bool throttleHidden;	//  throttle controls hidden at load
        private System.Windows.Forms.GroupBox m_gbxPerformance;
        private System.Windows.Forms.Label m_lblSlow;
        private System.Windows.Forms.Label m_lblFast;
        private System.Windows.Forms.TrackBar m_sldrPerformance;
        private System.Windows.Forms.Label m_lblPerfInfo;
        private System.Windows.Forms.CheckBox m_chkNetworkThrottle;
        private System.Windows.Forms.Label m_lblMaxNetwork;
        private System.Windows.Forms.TextBox m_tbxMaxNetwork;
        private System.Windows.Forms.Label m_lblKBytes;
        private MnemonicLinkLabel m_llTellMeMore;
        private System.Windows.Forms.RadioButton m_rdoNetworkThrottle;
        private System.Windows.Forms.RadioButton m_rdoCloudThrottle;
        private System.Windows.Forms.RadioButton m_rdoNetworkCloudThottle;
		private System.ComponentModel.IContainer components = null;



		/// <summary>
		/// InitializeComponent must run before LocalizeText, because LocalizeText writes to the
		/// controls it creates.
		/// </summary>
		public RADPageOptionsPerf( VProConnection conn )
		{
			//  required by Windows.Forms designer
			InitializeComponent();

            this.m_VProConn = conn;
            this.m_Protector = conn.Protector;

            LocalizeText();
		}

		/// <summary>
		/// Replaces the designer's placeholder texts, the ones marked with "*", with strings from
		/// the string table for the page header and every visible control.
		/// </summary>
		public override void LocalizeText()
		{
			this.PageTitle = StringTable.GetString( "TAB_AGENTPP_PERFORMANCE" );
			this.PageGroup = StringTable.GetString( "TAB_AGENTPP_DEFAULTS" );

			// Fill in the Wizard title and descriptions
			this.HeaderTitle = StringTable.GetString( "TAB_AGENTPP_PERFORMANCE" );
			this.HeaderDescription = StringTable.GetString("RAD_PERFORMANCE_DESC");

            m_gbxPerformance.Text = StringTable.GetString("GBX_DEFAULT_PERFORMANCE");
            m_lblSlow.Text = StringTable.GetString("LABEL_SLOW");
            m_lblFast.Text = StringTable.GetString("LABEL_FAST");
            m_lblPerfInfo.Text = StringTable.GetString("LABEL_REDUCE_OP_SPEED_IMPROVE");
            m_chkNetworkThrottle.Text = StringTable.GetString("CHKBX_ENABLE_NETWORK_THROTTLE");
            m_lblMaxNetwork.Text = StringTable.GetString("LABEL_MAX_NETWORK_THROUGHPUT");
            m_lblKBytes.Text = StringTable.GetString("LABEL_KBYTES_PER_SECOND");
            m_llTellMeMore.Text = StringTable.GetString("CW_SELECT_TELL_ME_MORE_LINK");

            this.m_rdoNetworkThrottle.Text = StringTable.GetString ("RADIO_NETWORK_THROTTLE");
            this.m_rdoCloudThrottle.Text = StringTable.GetString ("RADIO_CLOUD_THROTTLE");
            this.m_rdoNetworkCloudThottle.Text = StringTable.GetString ("RADIO_NETWORK_CLOUD_THROTTLE");
        }

        /// <summary>
        /// Selecting the whole value on focus lets typing replace the old number instead of being
        /// added to it.
        /// </summary>
        private void m_tbxMaxNetwork_Enter(object sender, EventArgs e)
        {
            m_tbxMaxNetwork.SelectAll();
        }

        /// <summary>
        /// The amount field, its labels and the three scope radios are usable only while throttling
        /// is checked; the toggle itself also counts as an edit.
        /// </summary>
        private void m_chkNetworkThrottle_CheckedChanged(object sender, EventArgs e)
        {
            m_tbxMaxNetwork.Enabled = m_chkNetworkThrottle.Checked;
            m_lblMaxNetwork.Enabled = m_chkNetworkThrottle.Checked;
            m_lblKBytes.Enabled = m_chkNetworkThrottle.Checked;
            m_rdoNetworkThrottle.Enabled = m_chkNetworkThrottle.Checked;
            m_rdoCloudThrottle.Enabled = m_chkNetworkThrottle.Checked;
            m_rdoNetworkCloudThottle.Enabled = m_chkNetworkThrottle.Checked;
            OnChanged( sender, e );
        }

        private void RADPageOptionsPerf_Load(object sender, EventArgs e)
        {
            try
            {
                // The slider's Minimum is 10 and Maximum is 100, so the stored value is clamped
                // first; setting a TrackBar outside its range would throw. For example, a stored 5
                // shows as 10 and 150 shows as 100.
                int defPerf = (int)m_Protector.DefaultThrottle;
                if ( defPerf < 10 )
                {
                    m_sldrPerformance.Value = 10;
                }
                else if ( defPerf > 100 )
                {
                    m_sldrPerformance.Value = 100;
                }
                else
                {
                    m_sldrPerformance.Value = defPerf;
                }

                // Cleared first so the field is blank whenever throttling is off.
                m_tbxMaxNetwork.Text = "";

                try
                {
                    // A stored limit of zero means unlimited, so the unsigned test below is
                    // effectively a test for zero.
                    UInt32 networkThrottle = ((IProtectorAuto2)m_Protector).NetworkThrottle;
                    if ( networkThrottle <= 0 )
                    {
                        // Unlimited network usage
                        m_chkNetworkThrottle.Checked = false;
                    }
                    else
                    {
                        m_chkNetworkThrottle.Checked = true;
                        m_tbxMaxNetwork.Text = networkThrottle.ToString();

                        // The three radios share one container, so checking one clears the others;
                        // when both flags are set, checking "both" last leaves it as the only
                        // selection.
                        IProtectorAuto18 protector = (IProtectorAuto18)m_Protector;
                        m_rdoNetworkThrottle.Checked = protector.NetworkBasedThrottle;
                        m_rdoCloudThrottle.Checked = protector.CloudBasedThrottle;
                        if ( (protector.NetworkBasedThrottle) && (protector.CloudBasedThrottle) )
                        {
                            m_rdoNetworkCloudThottle.Checked = true;
                        }
                    }
                }
                catch
                {
                    // Any failure here, such as the protector not supporting these interfaces,
                    // hides every network control and leaves throttling off.
                    throttleHidden = true;
                    m_chkNetworkThrottle.Checked = false;
                    m_chkNetworkThrottle.Visible = false;
                    m_lblMaxNetwork.Visible = false;
                    m_tbxMaxNetwork.Visible = false;
                    m_lblKBytes.Visible = false;
                    m_rdoNetworkThrottle.Visible = false;
                    m_rdoCloudThrottle.Visible = false;
                    m_rdoNetworkCloudThottle.Visible = false;
                }
            }
            catch (Exception ex)
            {
                // A failure outside the network block still lets Load finish and set initialized,
                // so the page can still be applied.
                AlertDialog.Show( StringTable.GetString( "ERR_OPTIONS_PERFORMANCE" ) + "\n" + ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Repeated here because CheckedChanged does not fire if the checkbox stays at its
            // default of false, so the enable state would otherwise never be set.
            m_tbxMaxNetwork.Enabled = m_chkNetworkThrottle.Checked;
            m_lblMaxNetwork.Enabled = m_chkNetworkThrottle.Checked;
            m_lblKBytes.Enabled = m_chkNetworkThrottle.Checked;
            m_rdoNetworkThrottle.Enabled = m_chkNetworkThrottle.Checked;
            m_rdoCloudThrottle.Enabled = m_chkNetworkThrottle.Checked;
            m_rdoNetworkCloudThottle.Enabled = m_chkNetworkThrottle.Checked;

            initialized = true;
        }

        /// <summary>
        /// This handler is shared by the slider, the text box, the checkbox handler and the radios;
        /// it forwards to the parent dialog only after Load completes.
        /// </summary>
        private void OnChanged(object sender, EventArgs e)
        {
            if ( initialized )
            {
                this.DlgParent.NotifyDataChanged( this );
            }
        }

        /// <summary>
        /// Returns false to keep the dialog open. It does so when access is refused, when the input
        /// is invalid or when saving the default throttle fails.
        /// </summary>
        public override bool Apply()
        {
            // A page that was never loaded has nothing to save, so it reports success.
            if (!initialized)
            {
                // if the dialog is refused, There's no need to have the user Discard Changes
                return true;
            }

            if (!UIMainUtils.CheckControlAccess(m_VProConn, null))
            {
                return false;
            }

            try
            {
                // Clamped again to 10–100 before the value is stored as unsigned.
                int defPerf = m_sldrPerformance.Value;
                if (defPerf < 10)
                {
                    defPerf = 10;
                }
                else if (defPerf > 100)
                {
                    defPerf = 100;
                }
                m_Protector.DefaultThrottle = (UInt32)defPerf;

                // Stays 0 when throttling is unchecked, and 0 is written as the unlimited setting.
                UInt32 networkPerf = 0;
                if ( m_chkNetworkThrottle.Checked )
                {
                    try
                    {
                        // Empty or non-numeric text, including pasted text that the key filter
                        // never saw, and numbers too large for UInt32 throw here. For example, 150
                        // is below 200 and gets the same range message, then focus returns to the
                        // box.
                        networkPerf = Convert.ToUInt32( m_tbxMaxNetwork.Text );
                        if ( networkPerf < MIN_NETWORK_THROTTLE_VAL || networkPerf > MAX_NETWORK_THROTTLE_VAL )
                        {
                            throw new Exception();
                        }
                    }
                    catch( Exception )
                    {
                        AlertDialog.Show( StringTable.GetString( "ERR_UPDATING_SETTINGS" ) + "\n" + StringTable.Format("ERR_NUMBER_NOT_IN_RANGE", MIN_NETWORK_THROTTLE_VAL.ToString(), MAX_NETWORK_THROTTLE_VAL.ToString()), this.ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
                        m_tbxMaxNetwork.Focus();
                        return false;
                    }

                    try
                    {
                        // With throttling on, one of the three scope radios must be selected.
                        if ( (!m_rdoNetworkThrottle.Checked) &&
                             (!m_rdoCloudThrottle.Checked) &&
                             (!m_rdoNetworkCloudThottle.Checked) )
                        {
                            throw new Exception();
                        }
                    }
                    catch( Exception )
                    {
                        AlertDialog.Show( StringTable.GetString( "ERR_UPDATING_SETTINGS" ) +
                            StringTable.Format("ERR_NETWORK_CLOUD_THOTTLE_OPTION"), this.ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
                        return false;
                    }
                }

                try
                {
                    // Throwing here jumps to the empty catch, so a page with hidden controls saves
                    // only the default throttle.
                    if ( throttleHidden )
                    {
                        throw new Exception();
                    }
                    ((IProtectorAuto2)m_Protector).NetworkThrottle = networkPerf;
                    IProtectorAuto18 protector = (IProtectorAuto18)m_Protector;
                    if ( networkPerf > 0 )
                    {
                        // The two flags follow the chosen radio. Network gives network true and
                        // cloud false, Cloud gives the reverse, and Both, the only other case that
                        // passes the check above, sets both true.
                        if ( m_rdoNetworkThrottle.Checked )
                        {
                            protector.NetworkBasedThrottle = m_rdoNetworkThrottle.Checked;
                            protector.CloudBasedThrottle = m_rdoCloudThrottle.Checked;
                        }
                        else if ( m_rdoCloudThrottle.Checked )
                        {
                            protector.CloudBasedThrottle = m_rdoCloudThrottle.Checked;
                            protector.NetworkBasedThrottle = m_rdoNetworkThrottle.Checked;
                        }
                        else
                        {
                            protector.NetworkBasedThrottle = protector.CloudBasedThrottle = m_rdoNetworkCloudThottle.Checked;
                        }
                    }
                    else
                    {
                        // With no limit set, both scope flags are cleared.
                        protector.NetworkBasedThrottle = protector.CloudBasedThrottle = false;
                    }
                }
                catch( Exception )
                {
                }
            }
            catch (Exception e)
            {
                // Reached when writing the default throttle throws; any error from the network
                // writes is ignored by the inner catch and does not reach here.
                Result r = new Result( "ERR_GENERIC" );

                VProUtils.ShowErrorMessage( this.Handle, this.Text, r,
                    e.Message, VProUtils.MessageFlags.Error);

                m_sldrPerformance.Focus();
                return false;
            }

			// reset the dirty bit so the dialog will come down
			isDirty = false;

			//  there is no error, so return true
			return true;
		}

        /// <summary>
        /// Opens the help topic for network throttling.
        /// </summary>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand)]
        protected virtual void TellMeMore_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            HelpProvider.DisplayHelp( "tmm_NetworkThrottling.htm" );
        }

        /// <summary>
        /// Only digits and control keys such as backspace reach the box, so typed text stays
        /// numeric; the range is enforced in Apply.
        /// </summary>
        private void MaxNetwork_KeyPress(object sender, KeyPressEventArgs e)
        {
            char keyCode = e.KeyChar;

            if (Char.IsDigit(keyCode))
            {
                //  The character is a digit, so let it be handled by the control
                e.Handled = false;
            }
            else if (Char.IsControl(keyCode))
            {
                //  The character is a control character (such as backspace, delete),
                //    so let it be handled by the control
                e.Handled = false;
            }
            else
            {
                //  The character is not a valid char so whack it
                e.Handled = true;
            }

        }

        /// <summary>
        /// Wired to CheckedChanged on all three radios, so it reports every change of scope
        /// selection.
        /// </summary>
        private void OnRadioButton_click(object sender, EventArgs e)
        {
            OnChanged(sender, e);
        }

        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer's component container only on an explicit dispose, then lets
			// the base page release its own resources.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RADPageOptionsPerf));
            this.m_gbxPerformance = new System.Windows.Forms.GroupBox();
            this.m_lblPerfInfo = new System.Windows.Forms.Label();
            this.m_sldrPerformance = new System.Windows.Forms.TrackBar();
            this.m_lblFast = new System.Windows.Forms.Label();
            this.m_lblSlow = new System.Windows.Forms.Label();
            this.m_chkNetworkThrottle = new System.Windows.Forms.CheckBox();
            this.m_lblMaxNetwork = new System.Windows.Forms.Label();
            this.m_tbxMaxNetwork = new System.Windows.Forms.TextBox();
            this.m_lblKBytes = new System.Windows.Forms.Label();
            this.m_llTellMeMore = new MnemonicLinkLabel();
            m_rdoNetworkThrottle = new System.Windows.Forms.RadioButton ();
            m_rdoCloudThrottle = new System.Windows.Forms.RadioButton ();
            m_rdoNetworkCloudThottle = new System.Windows.Forms.RadioButton ();
            this.m_gbxPerformance.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_sldrPerformance)).BeginInit();
            this.SuspendLayout();
            // 
            // m_gbxPerformance
            // 
            this.m_gbxPerformance.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_gbxPerformance.Controls.Add(this.m_lblPerfInfo);
            this.m_gbxPerformance.Controls.Add(this.m_sldrPerformance);
            this.m_gbxPerformance.Controls.Add(this.m_lblFast);
            this.m_gbxPerformance.Controls.Add(this.m_lblSlow);
            this.m_gbxPerformance.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_gbxPerformance.Location = new System.Drawing.Point(6, 8);
            this.m_gbxPerformance.Name = "m_gbxPerformance";
            this.m_gbxPerformance.Size = new System.Drawing.Size(326, 138);
            this.m_gbxPerformance.TabIndex = 0;
            this.m_gbxPerformance.TabStop = false;
            this.m_gbxPerformance.Text = "*Default Performance";
            // 
            // m_lblPerfInfo
            // 
            this.m_lblPerfInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblPerfInfo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_lblPerfInfo.Location = new System.Drawing.Point(8, 87);
            this.m_lblPerfInfo.Name = "m_lblPerfInfo";
            this.m_lblPerfInfo.Size = new System.Drawing.Size(309, 48);
            this.m_lblPerfInfo.TabIndex = 3;
            this.m_lblPerfInfo.Text = resources.GetString("m_lblPerfInfo.Text");
            // 
            // m_sldrPerformance
            // 
            this.m_sldrPerformance.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_sldrPerformance.Location = new System.Drawing.Point(4, 54);
            this.m_sldrPerformance.Maximum = 100;
            this.m_sldrPerformance.Minimum = 10;
            this.m_sldrPerformance.Name = "m_sldrPerformance";
            this.m_sldrPerformance.Size = new System.Drawing.Size(313, 56);
            this.m_sldrPerformance.TabIndex = 2;
            this.m_sldrPerformance.TickStyle = System.Windows.Forms.TickStyle.None;
            this.m_sldrPerformance.Value = 75;
            this.m_sldrPerformance.ValueChanged += new System.EventHandler(this.OnChanged);
            // 
            // m_lblFast
            // 
            this.m_lblFast.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblFast.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_lblFast.Location = new System.Drawing.Point(205, 26);
            this.m_lblFast.Name = "m_lblFast";
            this.m_lblFast.Size = new System.Drawing.Size(112, 25);
            this.m_lblFast.TabIndex = 1;
            this.m_lblFast.Text = "*Fast";
            this.m_lblFast.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_lblSlow
            // 
            this.m_lblSlow.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_lblSlow.Location = new System.Drawing.Point(8, 26);
            this.m_lblSlow.Name = "m_lblSlow";
            this.m_lblSlow.Size = new System.Drawing.Size(104, 25);
            this.m_lblSlow.TabIndex = 0;
            this.m_lblSlow.Text = "*Slow";
            // 
            // m_chkNetworkThrottle
            // 
            this.m_chkNetworkThrottle.Location = new System.Drawing.Point(7, 168);
            this.m_chkNetworkThrottle.Name = "m_chkNetworkThrottle";
            this.m_chkNetworkThrottle.Size = new System.Drawing.Size(300, 26);
            this.m_chkNetworkThrottle.TabIndex = 1;
            this.m_chkNetworkThrottle.Text = "*&Enable throttling";
            this.m_chkNetworkThrottle.CheckedChanged += new System.EventHandler(this.m_chkNetworkThrottle_CheckedChanged);
            // 
            // m_lblMaxNetwork
            // 
            this.m_lblMaxNetwork.AutoSize = true;
            this.m_lblMaxNetwork.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_lblMaxNetwork.Location = new System.Drawing.Point(12, 233);
            this.m_lblMaxNetwork.Name = "m_lblMaxNetwork";
            this.m_lblMaxNetwork.Size = new System.Drawing.Size(148, 17);
            this.m_lblMaxNetwork.TabIndex = 2;
            this.m_lblMaxNetwork.Text = "*&Maximum throughput:";
            // 
            // m_tbxMaxNetwork
            // 
            this.m_tbxMaxNetwork.Location = new System.Drawing.Point(10, 260);
            this.m_tbxMaxNetwork.Name = "m_tbxMaxNetwork";
            this.m_tbxMaxNetwork.Size = new System.Drawing.Size(100, 23);
            this.m_tbxMaxNetwork.TabIndex = 3;
            this.m_tbxMaxNetwork.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_tbxMaxNetwork.TextChanged += new System.EventHandler(this.OnChanged);
            this.m_tbxMaxNetwork.Enter += new System.EventHandler(this.m_tbxMaxNetwork_Enter);
            this.m_tbxMaxNetwork.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MaxNetwork_KeyPress);
            // 
            // m_lblKBytes
            // 
            this.m_lblKBytes.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_lblKBytes.Location = new System.Drawing.Point(118, 263);
            this.m_lblKBytes.Name = "m_lblKBytes";
            this.m_lblKBytes.Size = new System.Drawing.Size(156, 19);
            this.m_lblKBytes.TabIndex = 4;
            this.m_lblKBytes.Text = "*KBytes per second";
            // 
            // m_llTellMeMore
            // 
            this.m_llTellMeMore.AutoSize = true;
            this.m_llTellMeMore.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_llTellMeMore.Location = new System.Drawing.Point(6, 296);
            this.m_llTellMeMore.Name = "m_llTellMeMore";
            this.m_llTellMeMore.Size = new System.Drawing.Size(95, 17);
            this.m_llTellMeMore.TabIndex = 5;
            this.m_llTellMeMore.TabStop = true;
            this.m_llTellMeMore.Text = "*Tell Me More";
            this.m_llTellMeMore.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.TellMeMore_LinkClicked);
            // 
            // m_rdoNetworkThrottle
            // 
            this.m_rdoNetworkThrottle.AutoSize = true;
            this.m_rdoNetworkThrottle.Location = new System.Drawing.Point(7, 202);
            this.m_rdoNetworkThrottle.Name ="m_rdoNetworkThrottle";
            this.m_rdoNetworkThrottle.Size = new System.Drawing.Size(85, 21);
            this.m_rdoNetworkThrottle.TabIndex = 6;
            this.m_rdoNetworkThrottle.TabStop = true;
            this.m_rdoNetworkThrottle.Text = "*&Network";
            this.m_rdoNetworkThrottle.UseVisualStyleBackColor = true;
            this.m_rdoNetworkThrottle.CheckedChanged += new System.EventHandler(OnRadioButton_click);
            // 
            // m_rdoCloudThrottle
            // 
            this.m_rdoCloudThrottle.AutoSize = true;
            this.m_rdoCloudThrottle.Location = new System.Drawing.Point(119, 203);
            this.m_rdoCloudThrottle.Name ="m_rdoCloudThrottle";
            this.m_rdoCloudThrottle.Size = new System.Drawing.Size(70, 21);
            this.m_rdoCloudThrottle.TabIndex = 7;
            this.m_rdoCloudThrottle.TabStop = true;
            this.m_rdoCloudThrottle.Text = "*&Cloud";
            this.m_rdoCloudThrottle.UseVisualStyleBackColor = true;
            this.m_rdoCloudThrottle.CheckedChanged += new System.EventHandler(OnRadioButton_click);
            // 
            // m_rdoNetworkCloudThottle
            // 
            this.m_rdoNetworkCloudThottle.AutoSize = true;
            this.m_rdoNetworkCloudThottle.Location = new System.Drawing.Point(216, 204);
            this.m_rdoNetworkCloudThottle.Name ="m_rdoNetworkCloudThottle";
            this.m_rdoNetworkCloudThottle.Size = new System.Drawing.Size(63, 21);
            this.m_rdoNetworkCloudThottle.TabIndex = 8;
            this.m_rdoNetworkCloudThottle.TabStop = true;
            this.m_rdoNetworkCloudThottle.Text = "*&Both";
            this.m_rdoNetworkCloudThottle.UseVisualStyleBackColor = true;
            this.m_rdoNetworkCloudThottle.CheckedChanged += new System.EventHandler(OnRadioButton_click);
            // 
            // RADPageOptionsPerf
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_rdoNetworkCloudThottle);
            this.Controls.Add(this.m_rdoCloudThrottle);
            this.Controls.Add(this.m_rdoNetworkThrottle);
            this.Controls.Add(this.m_llTellMeMore);
            this.Controls.Add(this.m_lblKBytes);
            this.Controls.Add(this.m_tbxMaxNetwork);
            this.Controls.Add(this.m_lblMaxNetwork);
            this.Controls.Add(this.m_chkNetworkThrottle);
            this.Controls.Add(this.m_gbxPerformance);
            this.Name = "RADPageOptionsPerf";
            this.HeaderDescription = "RAD_PERFORMANCE_DESC";
            this.HeaderTitle = "TAB_AGENTPP_PERFORMANCE";
            this.PageGroup = "TAB_AGENTPP_DEFAULTS";
            this.PageTitle = "TAB_AGENTPP_PERFORMANCE";
            this.Size = new System.Drawing.Size(334, 341);
            this.Load += new System.EventHandler(this.RADPageOptionsPerf_Load);
            this.m_gbxPerformance.ResumeLayout(false);
            this.m_gbxPerformance.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_sldrPerformance)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
