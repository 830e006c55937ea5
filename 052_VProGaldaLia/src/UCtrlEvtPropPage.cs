/*
 * Shows the details of one event log entry (date, source, type and message) in a read-only panel.
 * Setting Event stores the item and calls ShowProperties. ShowProperties does nothing until the
 * control has been created; otherwise it moves onto the UI thread and then clears and refills the
 * fields. The entry type is mapped to a localized error, warning or information title, and a
 * ControlAligner lines up the value labels beside their captions. Load only adjusts the text box
 * colour, so an event assigned before creation is not shown until Event is set again.
 */
using System.Windows.Forms;
using VPro;
using VProObj;
using VPro.Resources;
using VPro.GaldaLia;
using System;
using UI.Themes;
using System.Drawing;
using UI.Controls;
using UI;

namespace VPro.GaldaLia
{
    //-------------------------------------------------------------------------
    // UCtrlEvtPropPage
    //-------------------------------------------------------------------------
	public class UCtrlEvtPropPage:SymUserControl
	{
        //---------------------------------------------------------------------
        // Members Variables
        //---------------------------------------------------------------------
        private EventItem m_Event = null;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel m_panelProperties;
        private System.Windows.Forms.TextBox m_tbDescription;
        private System.Windows.Forms.Label m_labelDate;
        private System.Windows.Forms.Label m_labelType;
        private System.Windows.Forms.Label m_labelSource;
        private System.Windows.Forms.Label m_labelDescription;
        private System.Windows.Forms.ToolStrip m_tsEvents;
        private System.Windows.Forms.ToolStripLabel m_lblEventDetailsTitle;
        private System.Windows.Forms.Label m_labelDateValue;
        private System.Windows.Forms.Label m_labelSourceValue;
        private System.Windows.Forms.Label m_labelTypeValue;

		public UCtrlEvtPropPage():base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            // Initialize static strings in the UI
            m_lblEventDetailsTitle.Font = UI.Themes.Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_TOOL_STRIP_TEXT, System.Drawing.FontStyle.Bold);
            LoadStrings();
		}

        //---------------------------------------------------------------------
        // LocalizeText()
        //---------------------------------------------------------------------
        public override void LocalizeText()
        {
        }

        //---------------------------------------------------------------------
        // LoadStrings()
        //---------------------------------------------------------------------
        private void LoadStrings()
        {
            // Captions are formatted with an empty argument so they show their labels alone. The
            // value labels start empty until an event is shown.
            m_lblEventDetailsTitle.Text = StringTable.GetString("HEADER_DETAILS");
            m_labelDate.Text = StringTable.Format("LABEL_EVENTPROPERTY_DATE", "");
            m_labelDescription.Text = StringTable.GetString("LABEL_EVENTPROPERTY_DESCRIPTION");
            m_labelSource.Text = StringTable.Format("LABEL_EVENTPROPERTY_SOURCE", "");
            m_labelType.Text = StringTable.Format("LABEL_EVENTPROPERTY_TYPE", "");
            m_labelDateValue.Text = "";
            m_labelTypeValue.Text = "";
			m_labelDateValue.Text = "";
        }

        //---------------------------------------------------------------------
        // Event
        //---------------------------------------------------------------------
        public EventItem Event
        {
            set
            {
                // Assigning null clears the value fields without showing an error.
                m_Event = value;
                ShowProperties();
            }

            get
            {
                return m_Event;
            }
        }

        //---------------------------------------------------------------------
        // ShowProperties()
        //---------------------------------------------------------------------
        private void ShowProperties()
        {
            // Before the control is created, the call is dropped with a debug trace rather than
            // queued.
            if (!this.Created)
            {
                ProtectorUtils.OutputDebugInfo("UCtrlEvtPropPage ShowProperties not created yet");
                return;
            }
            // The setter may run on another thread. BeginInvoke queues this method on the UI
            // thread and returns at once.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(ShowProperties));
                return;
            }

            try
            {
                SuspendLayout();

                // Fields are cleared first, so a null event or an exception part-way through never
                // leaves values from the previous event.
                m_tbDescription.Text = "";
                m_labelSourceValue.Text = "";
                m_labelDateValue.Text = "";
                m_labelTypeValue.Text = "";

                if (m_Event!=null)
                {
                    string eventType;
                    // Every type other than error or warning, including values not listed here, is
                    // shown as information.
                    switch(m_Event.EntryType)
                    {
                    case  eEVENTLOG_TYPE.EVENTLOG_TYPE_ERROR:
                        eventType  = StringTable.GetString("TITLE_ERROR"); 
                        break;
                    case  eEVENTLOG_TYPE.EVENTLOG_TYPE_WARNING:
                        eventType  = StringTable.GetString("TITLE_WARNING"); 
                        break;
                    default:
                        eventType  = StringTable.GetString("TITLE_INFORMATION");
                        break;
                    }

                    // Set event properties
                    m_tbDescription.Text = ProtectorUtils.FixLineFeeds(m_Event.Message);

                    // The message text has already gone into the text box above. The remaining
                    // values are paired with their captions here for column alignment.
                    ControlAligner ctrlAligner = new ControlAligner();
                    // TimeGenerated is formatted with the default DateTime format of the current
                    // culture, with no time zone conversion.
                    m_labelDateValue.Text = m_Event.TimeGenerated.ToString();
                    ctrlAligner.AddControls(m_labelDate, m_labelDateValue);
                    m_labelSourceValue.Text = m_Event.Source;
                    ctrlAligner.AddControls(m_labelSource, m_labelSourceValue);
                    m_labelTypeValue.Text = eventType;
                    ctrlAligner.AddControls(m_labelType, m_labelTypeValue);
                    // The description caption is added with null in place of a value label,
                    // because its value sits in the text box.
                    ctrlAligner.AddControls(m_labelDescription, null);
                    ctrlAligner.LayoutColumn2();
                }
            }
            catch (Exception exc)
            {
                // Failures are reported in a message box. The finally block still resumes layout.
                Result result = new Result("ERR_EVENT_PROPERTIES");
                VProUtils.ShowErrorMessage(Handle,
                    StringTable.GetString("TITLE_ERROR"), result, exc.Message,
                    VProUtils.MessageFlags.Error);
            }
            finally
            {
                ResumeLayout(false);
            }
        }

        //---------------------------------------------------------------------
        // Event Handlers
        //---------------------------------------------------------------------
		private void UCtrlEvtPropPage_Load(object sender, EventArgs e)
		{
				// The read-only text box takes the control's own background when it loads,
				// replacing the designer default of SystemColors.Control.
				m_tbDescription.BackColor = BackColor;
		}

        //---------------------------------------------------------------------
        // Dispose()
        //---------------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //---------------------------------------------------------------------
        // InitializeComponent()
        //---------------------------------------------------------------------
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCtrlEvtPropPage));
            this.m_panelProperties = new System.Windows.Forms.Panel();
            this.m_labelDateValue = new System.Windows.Forms.Label();
            this.m_labelSourceValue = new System.Windows.Forms.Label();
            this.m_labelTypeValue = new System.Windows.Forms.Label();
            this.m_tbDescription = new System.Windows.Forms.TextBox();
            this.m_labelDate = new System.Windows.Forms.Label();
            this.m_labelType = new System.Windows.Forms.Label();
            this.m_labelSource = new System.Windows.Forms.Label();
            this.m_labelDescription = new System.Windows.Forms.Label();
            this.m_tsEvents = new System.Windows.Forms.ToolStrip();
            this.m_lblEventDetailsTitle = new System.Windows.Forms.ToolStripLabel();
            this.m_panelProperties.SuspendLayout();
            this.m_tsEvents.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_panelProperties
            // 
            resources.ApplyResources(this.m_panelProperties, "m_panelProperties");
            this.m_panelProperties.Controls.Add(this.m_labelDateValue);
            this.m_panelProperties.Controls.Add(this.m_labelSourceValue);
            this.m_panelProperties.Controls.Add(this.m_labelTypeValue);
            this.m_panelProperties.Controls.Add(this.m_tbDescription);
            this.m_panelProperties.Controls.Add(this.m_labelDate);
            this.m_panelProperties.Controls.Add(this.m_labelType);
            this.m_panelProperties.Controls.Add(this.m_labelSource);
            this.m_panelProperties.Controls.Add(this.m_labelDescription);
            this.m_panelProperties.Name = "m_panelProperties";
            // 
            // m_labelDateValue
            // 
            resources.ApplyResources(this.m_labelDateValue, "m_labelDateValue");
            this.m_labelDateValue.AutoEllipsis = true;
            this.m_labelDateValue.Name = "m_labelDateValue";
            this.m_labelDateValue.UseMnemonic = false;
            // 
            // m_labelSourceValue
            // 
            resources.ApplyResources(this.m_labelSourceValue, "m_labelSourceValue");
            this.m_labelSourceValue.AutoEllipsis = true;
            this.m_labelSourceValue.Name = "m_labelSourceValue";
            this.m_labelSourceValue.UseMnemonic = false;
            // 
            // m_labelTypeValue
            // 
            resources.ApplyResources(this.m_labelTypeValue, "m_labelTypeValue");
            this.m_labelTypeValue.AutoEllipsis = true;
            this.m_labelTypeValue.Name = "m_labelTypeValue";
            this.m_labelTypeValue.UseMnemonic = false;
            // 
            // m_tbDescription
            // 
            this.m_tbDescription.AcceptsReturn = true;
            resources.ApplyResources(this.m_tbDescription, "m_tbDescription");
            this.m_tbDescription.BackColor = System.Drawing.SystemColors.Control;
            this.m_tbDescription.Name = "m_tbDescription";
            this.m_tbDescription.ReadOnly = true;
            // 
            // m_labelDate
            // 
            resources.ApplyResources(this.m_labelDate, "m_labelDate");
            this.m_labelDate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_labelDate.Name = "m_labelDate";
            // 
            // m_labelType
            // 
            resources.ApplyResources(this.m_labelType, "m_labelType");
            this.m_labelType.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_labelType.Name = "m_labelType";
            // 
            // m_labelSource
            // 
            resources.ApplyResources(this.m_labelSource, "m_labelSource");
            this.m_labelSource.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_labelSource.Name = "m_labelSource";
            // 
            // m_labelDescription
            // 
            resources.ApplyResources(this.m_labelDescription, "m_labelDescription");
            this.m_labelDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_labelDescription.Name = "m_labelDescription";
            // 
            // m_tsEvents
            // 
            this.m_tsEvents.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_tsEvents.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_lblEventDetailsTitle});
            resources.ApplyResources(this.m_tsEvents, "m_tsEvents");
            this.m_tsEvents.Name = "m_tsEvents";
            // 
            // m_lblEventDetailsTitle
            // 
            resources.ApplyResources(this.m_lblEventDetailsTitle, "m_lblEventDetailsTitle");
            this.m_lblEventDetailsTitle.Name = "m_lblEventDetailsTitle";
            // 
            // UCtrlEvtPropPage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_tsEvents);
            this.Controls.Add(this.m_panelProperties);
            resources.ApplyResources(this, "$this");
            this.Name = "UCtrlEvtPropPage";
            this.Load += new System.EventHandler(this.UCtrlEvtPropPage_Load);
            this.m_panelProperties.ResumeLayout(false);
            this.m_panelProperties.PerformLayout();
            this.m_tsEvents.ResumeLayout(false);
            this.m_tsEvents.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
	}
}
