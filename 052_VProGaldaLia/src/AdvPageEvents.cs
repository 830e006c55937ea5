/*
 * Shows the event log records of the connection's protector in a sortable list view and fills the
 * property page with whichever single event is selected. Loading the page, the list becoming
 * visible, or setting the connection while the list is visible after the first load each start a
 * one-second timer. The timer's tick stops it and reloads everything through GetItems.
 * OnEventLogChanged is an asynchronous callback that re-arms itself and appends records from
 * m_LastRecordNumber onward on the UI thread. Refresh and reloading do nothing when
 * m_bCalledFromManager is set.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.Remoting.Messaging;
using System.Security.Permissions;

using Microsoft.Win32;

using VProObj;
using VProAuto;
using VPro.GaldaLia.Properties;

namespace VPro.GaldaLia
{
	/// <summary>
	/// Summary description for AdvPageEvents.
	/// </summary>
	public partial class AdvPageEvents : AdvPageBase
	{
		/// <summary>
		/// Highest record number known to the list. OnEventLogChanged passes it to
		/// get_EventLogRecords, while GetItems passes 0.
		/// </summary>
		private uint					m_LastRecordNumber;
		private bool					m_bCurrentSortAscending;
		/// <summary>
		/// Both constructors pass false to Init, so this stays false unless Init is called some
		/// other way.
		/// </summary>
		private bool					m_bCalledFromManager;
		/// <summary>
		/// Becomes true on the first timer tick. Only after that does assigning Connection while
		/// the list is visible restart the timer.
		/// </summary>
		private bool					m_bDelayedAfterLoad;
		private Timer                   m_Timer;
		/// <summary>
		/// Index 1 is the date column, because Load inserts type at 0 and date at 1.
		/// </summary>
		private int						m_iCurrentSortColumn = 1;
		private MenuItem				m_miRefresh;
		private MenuItem[]				m_ToolMenuItems;
		
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ColumnHeader m_colDate;
        private UI.Controls.SymListView m_listItems;
        private System.Windows.Forms.ColumnHeader m_colType;
        private UCtrlEvtPropPage m_PropertyPage;
        private System.Windows.Forms.ToolStrip m_tsEvents;
        private System.Windows.Forms.ToolStripLabel m_lblEventsTitle;
        private System.Windows.Forms.Panel panel1;

		//Constructors
		 #region Constructors
		[SecurityPermission(SecurityAction.LinkDemand)]
		public AdvPageEvents()
		{
			//	PRQA S 3257 1
			Init(null, false);
		}
		//	PRQA S 3257 3
		[SecurityPermission(SecurityAction.LinkDemand)]
		public AdvPageEvents(VProConnection vProConn)
		{
			Init(vProConn, false);
		}
		#endregion

		[SecurityPermission(SecurityAction.LinkDemand)]
		private void Init(VProConnection vProConn, bool bCalledFromManager)
		{
			DateTime startTime=ProtectorUtils.OutputDebugInfo("AdvPageEvents init Start ");

			InitializeComponent();


			ProtectorUtils.OutputDebugInfo("AdvPageEvents init 1 ", startTime);

			m_lblEventsTitle.Font = UI.Themes.Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_TOOL_STRIP_TEXT, FontStyle.Bold);
			
			m_bCalledFromManager = bCalledFromManager;
			base.Connection = vProConn;
			ProtectorUtils.OutputDebugInfo("AdvPageEvents init 2 ", startTime);

			// The designer code shown never assigns components, so it is null here. Creating it
			// gives the timer an owner that Dispose releases.
			if (components == null)
			{
				components = new System.ComponentModel.Container();
			}
			m_Timer = new Timer(components);
			m_Timer.Interval = 1000;
			m_Timer.Tick += new System.EventHandler(this.Timer_Tick);
			//
			// Menu aitems
			//
			m_miRefresh = new MenuItem(Resources.StringTable.GetString("MENU_REFRESH"), new EventHandler(OnRefresh), Shortcut.F5);

			// SystemEvents.UserPreferenceChanged is a static event. Dispose must remove this
			// handler, or the static event keeps the page reachable.
			SystemEvents.UserPreferenceChanged += new UserPreferenceChangedEventHandler(OnSysColorsChanged); 		
			ProtectorUtils.OutputDebugInfo("AdvPageEvents init 3 ", startTime);
			LocalizeText();
			ProtectorUtils.OutputDebugInfo("AdvPageEvents init 4 ", startTime);
			m_listItems.SmallImageList = ImageService.PrimaryImageList16;

			ProtectorUtils.OutputDebugInfo("AdvPageEvents init end ", startTime);
			
		}

		public void LocalizeText()
		{
			Title = Resources.StringTable.GetString("LABEL_EVENTS_TITLE");
			m_lblEventsTitle.Text = Resources.StringTable.GetString("LABEL_EVENTS_TITLE");
			m_colType.Text = Resources.StringTable.GetString("COL_TYPE");
			m_colDate.Text	= Resources.StringTable.GetString("COL_EVENTS_DATE"); ;
		}

		public override VProConnection Connection
		{
			set 
			{
                VProConnection currentConnection = base.Connection;
                // The base setter runs only when the reference actually changes. The timer check
                // below runs even when the same connection is assigned again.
                if (!object.ReferenceEquals(currentConnection, value))
                {
                    base.Connection = value;
                }
                if (m_listItems.Visible && m_bDelayedAfterLoad)
                {
                    ProtectorUtils.OutputDebugInfo("AdvPageEvents Connection calling !!!!!!!! Start timer!!!!!!!! ");
                    m_Timer.Start();
                }
            }
		}

		#region Properties

		public override MenuItem[] ToolMenuItems
		{
			get
			{
				if (m_ToolMenuItems == null)
					m_ToolMenuItems = new MenuItem[] {m_miRefresh};
				return m_ToolMenuItems;
			}
		}
		
		#endregion

        private void AdvPageEvents_Load(object sender, System.EventArgs e)
        {
            DateTime startTime = ProtectorUtils.OutputDebugInfo("AdvPageEvents AdvPageEvents_Load Start ");
            
            // Rebuilding the columns in a fixed order keeps index 0 as type and 1 as date, which
            // are the indexes the sort column and comparer use.
            m_listItems.Columns.Clear();
            m_listItems.Columns.Insert(0, m_colType);
            m_listItems.Columns.Insert(1, m_colDate);
			
            m_listItems.ListViewItemSorter = new EventItemComparer(m_iCurrentSortColumn, m_bCurrentSortAscending); 

            m_listItems.SortColumn = m_iCurrentSortColumn;
            
            // The first load is not done here. It happens when the timer ticks about a second
            // later.
            m_Timer.Start();
            ProtectorUtils.OutputDebugInfo("AdvPageEvents init end ", startTime);
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            // Stopping first makes each start a one-shot reload. Starts from Load, VisibleChanged
            // and Connection that come before the tick end in a single GetItems call.
            m_Timer.Stop();
            ProtectorUtils.OutputDebugInfo("AdvPageEvents Timer_Tick !!!!! call Init Events And Get Items!!!! ");
            m_bDelayedAfterLoad = true;
            GetItems();
        }

        private void m_listItems_VisibleChanged(object sender, System.EventArgs e)
		{
			if (m_listItems.Visible)
			{
				ProtectorUtils.OutputDebugInfo("AdvPageEvents m_listItems_VisibleChanged !!!!! Start timer!!!! ");
                m_Timer.Start();
			}
		}



		private void m_listItems_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// A row that is not an EventItem clears the property page. The plain error row added
			// by GetItems is one such row.
			if (m_listItems.SelectedItems.Count == 1 && m_listItems.SelectedItems[0] is EventItem)
			{
				m_PropertyPage.Event = (EventItem) m_listItems.SelectedItems[0];
			}
			else
			{
				m_PropertyPage.Event = null;
			}
		}

        private void m_listItems_Enter(object sender, System.EventArgs e)
        {
            // When focus enters an unselected, non-empty list, the first row is selected so the
            // property page has an event to show.
            if (m_listItems.Items.Count > 0 && m_listItems.SelectedItems.Count == 0)
            {
                m_listItems.Items[0].Selected = true;
                m_listItems.Items[0].Focused = true;
            }
        }

        private void m_listItems_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            int	nColIndex = e.Column;
            // For example, with column 1 current and ascending false, clicking column 1 makes it
            // true. Clicking column 0 instead sets column 0 ascending.
            if (nColIndex == m_iCurrentSortColumn)
            {
                m_bCurrentSortAscending = !m_bCurrentSortAscending;
            }
            else
            {
                m_bCurrentSortAscending = true;
            }
            m_iCurrentSortColumn = nColIndex;
            // Assigning a sorter makes the list view re-sort its items with it.
            m_listItems.ListViewItemSorter = new EventItemComparer(nColIndex, m_bCurrentSortAscending); 
        }

		private void OnRefresh(object source, EventArgs e)
		{
			if (!m_bCalledFromManager)
			{
				ProtectorUtils.OutputDebugInfo("AdvPageEvents OnRefresh !!!!!!! Call GetItems !!!!!!!!!! ");
				GetItems();
			}
		}


		private void OnEventLogChanged(IAsyncResult ar)
		{
			try
			{
				// If the finished delegate is not a MethodInvoker, the method returns without
				// starting another wait.
				MethodInvoker asyncInvoker = ((AsyncResult)ar).AsyncDelegate as MethodInvoker;
				if (asyncInvoker  == null)
					return;

				// The finished call is ended before the same delegate is begun again with this
				// method as its callback, which keeps the wait running in a loop.
				asyncInvoker.EndInvoke(ar);

				// start event waiter again
				asyncInvoker.BeginInvoke(new AsyncCallback(OnEventLogChanged),null);
			
				// get new events
				this.Invoke((MethodInvoker)delegate
				{
					// The fetch and the list updates run inside Invoke on the UI thread, because
					// this callback arrives on another thread.
					foreach(IEventLogRecord entry in (object[])((IProtectorAuto4)m_Connection.Protector).get_EventLogRecords(m_LastRecordNumber))
					{
						AddItem(entry);
					}

					// remember last record
					foreach (ListViewItem item in m_listItems.Items)
					{
						EventItem eventItem = item as EventItem;
						if (eventItem != null && eventItem.Event.RecordNumber > m_LastRecordNumber)
							m_LastRecordNumber = eventItem.Event.RecordNumber;
					}
				});
			}
			catch(Exception)
			{
				// Event can not be fired when destroying
			}
		}

		private void OnSysColorsChanged(object sender, UserPreferenceChangedEventArgs e)
		{
			m_listItems.BackColor = SystemColors.Window;
		}

		private void GetItems()
		{
			DateTime startTime = ProtectorUtils.OutputDebugInfo("AdvPageEvents GetItems start ");
			if (!m_bCalledFromManager)
			{
				try
				{
					ProtectorUtils.OutputDebugInfo("AdvPageEvents GetItems 1 ", startTime);
					this.Cursor = Cursors.WaitCursor;
					// EndUpdate is paired with this in finally, so drawing resumes even when the
					// fetch throws.
					m_listItems.BeginUpdate();					
					m_listItems.Items.Clear();

					
					// The list was just cleared and 0 is passed instead of m_LastRecordNumber, so
					// this is a full reload.
					foreach(IEventLogRecord entry in (object[])((IProtectorAuto4)m_Connection.Protector).get_EventLogRecords(0))
					{
						AddItem(entry);
					}

					// remember last record
					if (m_listItems.Items.Count > 0)
						m_LastRecordNumber = ((EventItem)m_listItems.Items[0]).Event.RecordNumber;
					ProtectorUtils.OutputDebugInfo("AdvPageEvents GetItems 2 ", startTime);
					if (m_listItems.Items.Count > 0)
						m_listItems.Items[0].Selected = true;
					ProtectorUtils.OutputDebugInfo("AdvPageEvents GetItems 3 ", startTime);
					// The handler is called directly so the property page is refreshed even when
					// no selection change fires, for example when the list is now empty and the
					// page must be set to null.
					m_listItems_SelectedIndexChanged(this, new EventArgs());
					ProtectorUtils.OutputDebugInfo("AdvPageEvents GetItems 4 ", startTime);
				}
				catch (Exception ex)
				{
					// A failure leaves one plain text row holding the error message. Selecting it
					// clears the property page.
					m_listItems.Items.Add("2::" + VProUtils.GetErrorMessage(ex.Message, false));
				}
				finally
				{
					this.Cursor = Cursors.Default;
					m_listItems.EndUpdate();
				}
			}
			ProtectorUtils.OutputDebugInfo("AdvPageEvents GetItems end ", startTime);
		}

		private void AddItem(IEventLogRecord entry)
		{
			// Inserting each record at index 0 reverses the order in which get_EventLogRecords
			// returns them.
			m_listItems.Items.Insert(0, new EventItem(entry));
		}
        

		/// <summary>
		/// Removes the static preference handler and disposes components, which owns the timer.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				SystemEvents.UserPreferenceChanged -= OnSysColorsChanged;
			}
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvPageEvents));
            this.m_colDate = new System.Windows.Forms.ColumnHeader();
            this.m_listItems = new UI.Controls.SymListView();
            this.m_colType = new System.Windows.Forms.ColumnHeader();
            this.m_PropertyPage = new UCtrlEvtPropPage();
            this.m_tsEvents = new System.Windows.Forms.ToolStrip();
            this.m_lblEventsTitle = new System.Windows.Forms.ToolStripLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.m_tsEvents.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_colDate
            // 
            resources.ApplyResources(this.m_colDate, "m_colDate");
            // 
            // m_listItems
            // 
            this.m_listItems.AscendingSortImage = global::VPro.GaldaLia.Properties.Resources.uptwistarrows16;
            this.m_listItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_colType,
            this.m_colDate});
            this.m_listItems.ColumnSortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.m_listItems.DescendingSortImage = global::VPro.GaldaLia.Properties.Resources.downtwistarrows16;
            resources.ApplyResources(this.m_listItems, "m_listItems");
            this.m_listItems.FullRowSelect = true;
            this.m_listItems.GridLines = true;
            this.m_listItems.HideSelection = false;
            this.m_listItems.MultiSelect = false;
            this.m_listItems.Name = "m_listItems";
            this.m_listItems.OwnerDraw = true;
            this.m_listItems.SortColumn = 0;
            this.m_listItems.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.m_listItems.UseCompatibleStateImageBehavior = false;
            this.m_listItems.View = System.Windows.Forms.View.Details;
            this.m_listItems.Enter += new System.EventHandler(this.m_listItems_Enter);
            this.m_listItems.SelectedIndexChanged += new System.EventHandler(this.m_listItems_SelectedIndexChanged);
            this.m_listItems.VisibleChanged += new System.EventHandler(this.m_listItems_VisibleChanged);
            this.m_listItems.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.m_listItems_ColumnClick);
            // 
            // m_colType
            // 
            resources.ApplyResources(this.m_colType, "m_colType");
            // 
            // m_PropertyPage
            // 
            resources.ApplyResources(this.m_PropertyPage, "m_PropertyPage");
            this.m_PropertyPage.Event = null;
            this.m_PropertyPage.Name = "m_PropertyPage";
            // 
            // m_tsEvents
            // 
            this.m_tsEvents.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_tsEvents.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_lblEventsTitle});
            resources.ApplyResources(this.m_tsEvents, "m_tsEvents");
            this.m_tsEvents.Name = "m_tsEvents";
            // 
            // m_lblEventsTitle
            // 
            resources.ApplyResources(this.m_lblEventsTitle, "m_lblEventsTitle");
            this.m_lblEventsTitle.Name = "m_lblEventsTitle";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.m_listItems);
            this.panel1.Controls.Add(this.m_tsEvents);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // AdvPageEvents
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.m_PropertyPage);
            this.Name = "AdvPageEvents";
            resources.ApplyResources(this, "$this");
            this.Title = "Events";
            this.Load += new System.EventHandler(this.AdvPageEvents_Load);
            this.m_tsEvents.ResumeLayout(false);
            this.m_tsEvents.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
