/*
 * A settings page that lets the user turn a push-button backup event trigger on or off for an
 * image job. On load it checks the box if the job already has a push-button monitor. It shows the
 * controls only when a supported device is found, and enables the box only if the connection's
 * protector lists the push-button monitor type. Checkbox changes notify the parent dialog once
 * loading is done. SetDetails writes the result back into the job's monitor array, while Apply
 * only returns true.
 */
namespace VPro.GaldaLia
{
	using System;
	using System.Text;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using UI.Common;
	using Resources;

	/// <summary>
	/// Summary description for RADPageSchedDevices.
	/// </summary>
	public class RADPageSchedDevices : UI.Forms.RandomAccessDialogPage
	{
		private System.Windows.Forms.Label m_lMaxtorTrademark;
		private System.Windows.Forms.CheckBox m_cbMaxtorOneTouch;
		/// <summary>
		/// Compared with each entry of the protector's SupportedEventMonitors to decide whether the
		/// checkbox can be enabled.
		/// </summary>
		public const string EVENT_MONITOR_PUSHBUTTON = "EventPushButton";
		private System.Windows.Forms.Label m_lTriggerDesc;

		/// <summary>
		/// Set at the end of the Load handler; until then OnChanged ignores CheckedChanged, so
		/// checking the box during load does not mark the page as changed.
		/// </summary>
		private bool m_bInitialized = false;
		private VProConnection m_Connection;
		private VProObj.ImageJob m_ImageJob;
		private System.Windows.Forms.Form parentForm; 
		private System.ComponentModel.IContainer components;

		public RADPageSchedDevices( System.Windows.Forms.Form parentFrm, VProConnection conn, VProObj.ImageJob ij)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			parentForm = parentFrm;
			m_ImageJob = ij;
			m_Connection = conn;
			// Runs after InitializeComponent because it writes into the controls that call
			// creates, replacing the designer's placeholder texts.
			LoadStrings();
		}

		public override void LocalizeText() {}

		private void LoadStrings() 
		{
			this.PageTitle = StringTable.GetString("TAB_EXTERNAL_DEVICES");
			PageGroup = StringTable.GetString("TITLE_EVENT_TRIGGERS");
			HeaderTitle = StringTable.GetString("TAB_EXTERNAL_DEVICES");
			HeaderDescription = StringTable.GetString("UIM_TAB_MSG_TRIGGERS");
			m_lTriggerDesc.Text = StringTable.GetString("UIM_MSG_TRIGGERS_DESC");
			m_cbMaxtorOneTouch.Text = StringTable.GetString("UIM_MSG_MAXTORONETOUCH");
			m_lMaxtorTrademark.Text= StringTable.GetString("UIM_MSG_MAXTOR_ONETOUCH_TRADEMARK");
		}
	
		#region default generated code for this page
		
		private void RADPageSchedDevices_Load(object sender, System.EventArgs e)
		{
			// Disabled first and re-enabled below only on a match, so a box checked from existing
			// monitors can still end up disabled.
			m_cbMaxtorOneTouch.Enabled=false;

			// EventMonitors may be null when the job has no monitors; an empty list is used then,
			// as SetDetails also allows for.
			foreach (object em in (object[])m_ImageJob.EventMonitors ?? new object[0])
			{
				if (em is EventMonitors.PushButtonBackupMonitor) 
				{
					m_cbMaxtorOneTouch.Checked=true;
				}
			}	
			
			// Both controls stay hidden, as set by the designer, unless a device is found.
			if (VProUtils.IsMaxtorFound(m_Connection, m_ImageJob))
			{
				m_cbMaxtorOneTouch.Visible=true;
				m_lMaxtorTrademark.Visible=true;
			}

			// A single match is enough to enable the box; later matches change nothing.
			foreach (string supp in m_Connection.Protector.SupportedEventMonitors as object[])
			{
				if (supp == EVENT_MONITOR_PUSHBUTTON)
				{
					m_cbMaxtorOneTouch.Enabled=true;
				}
			}

			m_bInitialized = true;

		}

		/// <summary>
		/// Uses the same test as the Load handler's visibility check, so the page counts as
		/// available exactly when its controls would be shown.
		/// </summary>
		public bool IsPageAvailable()
		{
			return VProUtils.IsMaxtorFound(m_Connection, m_ImageJob);
		}

		#endregion

		/// <summary>
		/// The job's monitors are not written here; that happens only in SetDetails.
		/// </summary>
		public override bool Apply()
		{
			return true;
		}
	
		/// <summary>
		/// Handles updating the property sheet so that the apply button gets enabled
		/// only when differences from the original have occurred.
		/// </summary>
		/// <param name="sender">The object which sent this event.</param>
		/// <param name="e">The parameters of the event firing.</param>
		private void OnChanged(object sender, System.EventArgs e)
		{
			if( m_bInitialized )
			{
				DlgParent.NotifyDataChanged(this);
			}
		}
		
		public void SetDetails()
		{
			// Splits the current monitors into a flag for push-button ones and a list of all
			// others; for example, [A, PB, B] gives got=true and arry=[A, B].
			bool maxtor=m_cbMaxtorOneTouch.Checked;  
			object[] buttonMons=(object[])m_ImageJob.EventMonitors;
			bool got=false;
			ArrayList arry=new ArrayList();

			if (buttonMons!=null)
			{
				for (int i=0; i<buttonMons.Length; i++)
				{
					if (buttonMons[i] is EventMonitors.PushButtonBackupMonitor)
					{
						got=true;
					}
					else
					{
						arry.Add(buttonMons[i]);
					}
				}
			}

			// The job is written only when the box and the job disagree, so for example an
			// unchecked box with [A, PB, B] becomes [A, B]. If the box and the job already agree,
			// nothing is assigned.
			if (maxtor)
			{
				if (!got)
				{
					arry.Add(new EventMonitors.PushButtonBackupMonitorClass());
					try
					{
						m_ImageJob.EventMonitors = arry.ToArray();
					}
					catch (Exception cEx)
					{
						Result retVal = new Result( "ERR_SAVING_SCHEDULE" );
						// The exception is shown in a message box and not rethrown, so SetDetails
						// returns normally either way.
						VProUtils.ShowErrorMessage( this.Handle, this.Text, retVal, cEx.Message, VProUtils.MessageFlags.Error );
					}
				}
			}
			else
			{
				if (got)
				{
					try
					{
						m_ImageJob.EventMonitors = arry.ToArray();
					}
					catch (Exception cEx)
					{
						Result retVal = new Result( "ERR_SAVING_SCHEDULE" );
						VProUtils.ShowErrorMessage( this.Handle, this.Text, retVal, cEx.Message, VProUtils.MessageFlags.Error );
					}
				}
			}
		}
	
		#region Windows Form Designer generated code
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.m_lMaxtorTrademark = new System.Windows.Forms.Label();
            this.m_cbMaxtorOneTouch = new System.Windows.Forms.CheckBox();
            this.m_lTriggerDesc = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_lMaxtorTrademark
            // 
            this.m_lMaxtorTrademark.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lMaxtorTrademark.Location = new System.Drawing.Point(14, 91);
            this.m_lMaxtorTrademark.Name = "m_lMaxtorTrademark";
            this.m_lMaxtorTrademark.Size = new System.Drawing.Size(371, 32);
            this.m_lMaxtorTrademark.TabIndex = 53;
            this.m_lMaxtorTrademark.Text = "*Maxtor OneTouch is a trademark of Maxtor Corporation.";
            this.m_lMaxtorTrademark.Visible = false;
            // 
            // m_cbMaxtorOneTouch
            // 
            this.m_cbMaxtorOneTouch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cbMaxtorOneTouch.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_cbMaxtorOneTouch.Location = new System.Drawing.Point(14, 63);
            this.m_cbMaxtorOneTouch.Name = "m_cbMaxtorOneTouch";
            this.m_cbMaxtorOneTouch.Size = new System.Drawing.Size(371, 24);
            this.m_cbMaxtorOneTouch.TabIndex = 51;
            this.m_cbMaxtorOneTouch.Text = "*Maxtor OneTouch  is pressed";
            this.m_cbMaxtorOneTouch.Visible = false;
            this.m_cbMaxtorOneTouch.CheckedChanged += new System.EventHandler(this.OnChanged);
            // 
            // m_lTriggerDesc
            // 
            this.m_lTriggerDesc.Location = new System.Drawing.Point(14, 14);
            this.m_lTriggerDesc.Name = "m_lTriggerDesc";
            this.m_lTriggerDesc.Size = new System.Drawing.Size(365, 40);
            this.m_lTriggerDesc.TabIndex = 44;
            this.m_lTriggerDesc.Text = "*In addition to the scheduled backup, create a backup recovery point in response " +
                "to the following event triggers:";
            // 
            // RADPageSchedDevices
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_lMaxtorTrademark);
            this.Controls.Add(this.m_cbMaxtorOneTouch);
            this.Controls.Add(this.m_lTriggerDesc);
            this.HeaderDescription = "UIM_TAB_TITLE_SCHEDULING";
            this.HeaderTitle = "RAD_TITLE_GENERAL";
            this.Name = "RADPageSchedDevices";
            this.PageGroup = "TAB_AGENTPP_DEFAULTS";
            this.PageTitle = "UIM_TAB_TITLE_SCHEDULING";
            this.Size = new System.Drawing.Size(400, 299);
            this.Load += new System.EventHandler(this.RADPageSchedDevices_Load);
            this.ResumeLayout(false);

		}
		
				
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The components container is released only on an explicit dispose, while the base
			// class is disposed in both cases.
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion
	}
}
