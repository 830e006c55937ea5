/*
 * Lets the user pick a recovery point through one of three views, by date, by file name or by
 * system, chosen in a drop-down list whose indexes 0, 1 and 2 map to three child controls built in
 * UserInit. The view-by handler swaps the matching child into the details panel. Date picker
 * changes, selection queries, Next and SystemInfo are routed to the current child or to the child
 * the index names. Child RecoveryPointSelected and RecoveryPointUnselected events are merged into
 * a single RecoveryPointSelectionChanged(bool). On load, UpdateItems is posted to fill all three
 * views, and the date view jumps to its first valid date only once.
 */
using System;
using System.ComponentModel;
using System.Security;
using System.Windows.Forms;
using UI.Controls;

namespace VPro.GaldaLia
{
	/// <summary>
	/// Recovery point selection grid
	/// </summary>
	public class UCtrlRecPointSelection : SymUserControl
	{
		/// <summary>
		/// Mirrors the view-by index: DATE is 0, FILENAME 1 and SYSTEM 2; NONE means no view has
		/// been applied since the last UserInit.
		/// </summary>
		public enum SelectionType
		{
			DATE,
			FILENAME,
			SYSTEM,
			NONE
		};
		public delegate void RecoveryPointSelectionHandler( bool isSelected );
		public event RecoveryPointSelectionHandler RecoveryPointSelectionChanged;
		public delegate void SystemViewSelectionHandler( bool isSystemView );
		public event SystemViewSelectionHandler SystemViewSelection;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ComboBox m_cmbxViewBy;
		private System.Windows.Forms.Label m_lblViewBy;
		private VProConnection m_Connection;
		/// <summary>
		/// The child currently docked in m_pnlDetails; it is null until the first view switch.
		/// </summary>
		private UCtrlRecPointBase m_currentUCtrl;
		private System.Windows.Forms.Panel m_pnlDetails;
		/// <summary>
		/// Shared by the date and system views; its visibility follows the chosen view.
		/// </summary>
		private UCtrlDateTimePickerEx m_dateTimePicker;
		private UCtrlRecPointDate m_dateCtrl;
		private UCtrlRecPointFile m_fileCtrl;
		private UCtrlRecPointSystem m_systemCtrl;
		/// <summary>
		/// Keeps UpdateItems from jumping to the first valid date more than once.
		/// </summary>
		private bool m_bDoneInitFirstTime;
		/// <summary>
		/// When non-empty, UserInit passes it to the date view's constructor.
		/// </summary>
		private string m_sSelectedFileName = null;
		private bool m_bIsP2VSupports = false;

		/// <summary>
		/// Get the current screen
		/// </summary>
		public UCtrlRecPointBase CurrentControl
		{
			get { return m_currentUCtrl; }
		}
		/// <summary>
		/// Sets the VPro connection
		/// </summary>
		public VProConnection Connection
		{
			// Rebuilds all child views with the new connection; with the parameterless constructor
			// this must be set before any member that touches the child views is used.
			set
			{
				m_Connection = value;
				UserInit();
			}
		}

		/// <summary>
		/// Returns the currently selected recovery point
		/// </summary>
		public RestorePointItem SelectedRestorePointItem
		{
			get
			{
				RestorePointItem item = null;
				// Index -1, with nothing chosen, matches no branch and yields null.
				if ( m_cmbxViewBy.SelectedIndex == 0 )
				{
					item = m_dateCtrl.SelectedItem;
				}
				else if ( m_cmbxViewBy.SelectedIndex == 1 )
				{
					item = m_fileCtrl.SelectedItem;
				}
				else if ( m_cmbxViewBy.SelectedIndex == 2 )
				{
					item = m_systemCtrl.SelectedItem;
				}
				return item;
			}
		}

		/// <summary>
		/// Returns the type of selection
		/// </summary>
		private SelectionType m_vbCurSelection = SelectionType.NONE;
		public SelectionType CurrentType
		{
			get { return m_vbCurSelection; }
		}

		/// <summary>
		/// This is Recovery Selection Info
		/// </summary>
		/// 
		public VProObj.IP2vSystemInfo SystemInfo
		{
			get
			{
				if ( m_cmbxViewBy.SelectedIndex == 0 )
				{
					return m_dateCtrl.SystemInfo;
				}
				else if ( m_cmbxViewBy.SelectedIndex == 1 )
				{
					return m_fileCtrl.SystemInfo;
				}
				else if ( m_cmbxViewBy.SelectedIndex == 2 )
				{
					return m_systemCtrl.SystemInfo;
				}
				return null;
			}
			set
			{
				// Only the system view receives the value, while the getter reads from whichever
				// view the index names.
				if ( m_systemCtrl != null )
				{
					m_systemCtrl.SystemInfo = value;
				}
			}
		}
		public string StringUseMySystem
		{
			set
			{
				if ( m_systemCtrl != null )
				{
					m_systemCtrl.StringUseMySystem = value;
				}
			}
		}
		public string StringUseAlternateSystem
		{
			set
			{
				if ( m_systemCtrl != null )
				{
					m_systemCtrl.StringUseAlternateSystem = value;
				}
			}
		}

		public delegate void SelectionMethodChangeHandler( SelectionType selectionType );
		public event SelectionMethodChangeHandler SelectionMethodChanged;

		public event System.EventHandler ViewAllItemChecked;

		/// <summary>
		/// Moves to the next screen, if possible
		/// </summary>
		public bool Next()
		{
			if ( m_cmbxViewBy.SelectedIndex == 0 )
			{
				return( m_dateCtrl.Next() );
			}
			else if ( m_cmbxViewBy.SelectedIndex == 1 )
			{
				return( m_fileCtrl.Next() );
			}
			else if ( m_cmbxViewBy.SelectedIndex == 2 )
			{
				return( m_systemCtrl.Next() );
			}
			// With no view selected, an error box is shown and the move is refused.
			Result res = new Result( "MSG_NO_RECOVERY_POINTS" );
			VProUtils.ShowErrorMessage( this.Handle,
				Resources.StringTable.GetString( "TITLE_SELECT_RECOVERY_POINT" ), res, "", VProUtils.MessageFlags.Error );
			return false;
		}
        

		public UCtrlRecPointSelection()
		{
			InitializeComponent();
		}

		public UCtrlRecPointSelection( VProConnection vProConn )
		{
			InitializeComponent();
			m_Connection = vProConn;
			UserInit();
		}
		public UCtrlRecPointSelection( VProConnection vProConn, bool requiredMinimumSize )
		{
			InitializeComponent();
			m_Connection = vProConn;
			UserInit();
			// Set after UserInit because the three child views are created there.
			m_dateCtrl.RequiredMinimumSize = requiredMinimumSize;
			m_fileCtrl.RequiredMinimumSize = requiredMinimumSize;
			m_systemCtrl.RequiredMinimumSize = requiredMinimumSize;
		}
		public UCtrlRecPointSelection(VProConnection vProConn, bool requiredMinimumSize, string sFileName)
		{
			InitializeComponent();
			m_Connection = vProConn;
			m_sSelectedFileName = sFileName;
			UserInit();
			m_dateCtrl.RequiredMinimumSize = requiredMinimumSize;
			m_fileCtrl.RequiredMinimumSize = requiredMinimumSize;
			m_systemCtrl.RequiredMinimumSize = requiredMinimumSize;
		}

		public UCtrlRecPointSelection(VProConnection vProConn, bool requiredMinimumSize, string sFileName, bool isP2vSupports)
		{
			InitializeComponent();
			m_Connection = vProConn;
			m_sSelectedFileName = sFileName;
			m_bIsP2VSupports = isP2vSupports;
			UserInit();
			m_dateCtrl.RequiredMinimumSize = requiredMinimumSize;
			m_fileCtrl.RequiredMinimumSize = requiredMinimumSize;
			m_systemCtrl.RequiredMinimumSize = requiredMinimumSize;
		}

		public void RaiseSystemViewSelection( bool isSystemView )
		{
			// Invokes the event directly; it has a handler only after UserInit has subscribed
			// ShowSystemView, and invoking it with no handlers throws.
			SystemViewSelection( isSystemView );
		}

		public void OnEdit()
		{
			m_systemCtrl.OnEdit();
		}

		/// <summary>
		/// Creates the three child views, refills the view-by list and wires child events; calling
		/// it again replaces the children with new ones.
		/// </summary>
		private void UserInit()
		{
			LoadStrings();

			if (m_sSelectedFileName != null && m_sSelectedFileName.Length > 0)
			{
				m_dateCtrl = new UCtrlRecPointDate( m_Connection,m_dateTimePicker, m_sSelectedFileName, m_bIsP2VSupports);
			}
			else
			{
				m_dateCtrl = new UCtrlRecPointDate( m_Connection,m_dateTimePicker, m_bIsP2VSupports );
			}
			m_fileCtrl = new UCtrlRecPointFile( m_Connection, null, null, m_bIsP2VSupports);
			m_systemCtrl = new UCtrlRecPointSystem(m_Connection,m_dateTimePicker, m_bIsP2VSupports);
			m_dateTimePicker.Visible = false;

			// Resetting to NONE makes the index-0 assignment below count as a change, so the new
			// date view is docked and refreshed even if DATE was already current.
			m_vbCurSelection = SelectionType.NONE;
			m_cmbxViewBy.Items.Clear();
			m_cmbxViewBy.Items.Add( Resources.StringTable.GetString( "VIEW_BY_DATE" ) );
			m_cmbxViewBy.Items.Add( Resources.StringTable.GetString( "VIEW_BY_FILE_NAME" ) );
			m_cmbxViewBy.Items.Add( Resources.StringTable.GetString( "VIEW_BY_SYSTEM" ) );
			// Raises SelectedIndexChanged, which docks the date view, makes the picker visible
			// again and reports no selection.
			m_cmbxViewBy.SelectedIndex = 0;

			m_dateCtrl.RecoveryPointSelected +=
				new System.EventHandler( RecoveryPointSelected );
			m_dateCtrl.RecoveryPointUnselected +=
				new System.EventHandler( RecoveryPointUnselected );

            m_dateCtrl.ViewAllItemChecked +=
                new System.EventHandler(m_dateCtrl_ViewAllItemChecked);

			m_fileCtrl.RecoveryPointSelected +=
				new System.EventHandler( RecoveryPointSelected );
			m_fileCtrl.RecoveryPointUnselected +=
				new System.EventHandler( RecoveryPointUnselected );

			m_systemCtrl.RecoveryPointSelected +=
				new System.EventHandler( RecoveryPointSelected );
			m_systemCtrl.RecoveryPointUnselected +=
				new System.EventHandler( RecoveryPointUnselected );

			SystemViewSelection += new SystemViewSelectionHandler( ShowSystemView );
		}

		private void ShowSystemView( bool isSystemView )
		{
			// System-only mode locks the list on the system view and hides the view-by controls
			// and the picker; otherwise it returns to the date view and shows them.
			if( isSystemView == true )
			{
				m_cmbxViewBy.SelectedIndex = 2;
				m_cmbxViewBy.Visible = false;
				m_lblViewBy.Visible = false;
				m_dateTimePicker.Visible = false;
				m_systemCtrl.UpdateStatus();
			}
			else
			{
				m_cmbxViewBy.SelectedIndex = 0;
				m_cmbxViewBy.Visible = true;
				m_lblViewBy.Visible = true;
				m_dateTimePicker.Visible = true;
				m_dateCtrl.UpdateStatus();
			}
		}

		public void LoadStrings()
		{
			this.Text = Resources.StringTable.GetString( "TITLE_SELECT_RECOVERY_POINT" );
			m_lblViewBy.Text = Resources.StringTable.GetString( "LBL_VIEW_BY" );
		}

		public override void LocalizeText()
		{
		}
		
		private void UCtrlRecPointSelection_Load(object sender, System.EventArgs e)
		{
			// Posted with BeginInvoke so the fill runs after Load returns.
			BeginInvoke( new MethodInvoker( UpdateItems ) );
		}

		private void UpdateItems()
		{
			// Lets pending messages run before the slow refresh under the wait cursor.
			System.Windows.Forms.Application.DoEvents();
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

			try
			{
				m_dateCtrl.UpdateInfo();
				m_fileCtrl.UpdateInfo();
				m_systemCtrl.UpdateInfo();
				if( !m_bDoneInitFirstTime )
				{
					m_bDoneInitFirstTime = true;
					m_dateCtrl.SetToFirstValidDate();
				}
			}
			catch( System.Exception ) { }
			finally
			{
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}

		private void RecoveryPointUnselected( object sender, System.EventArgs e )
		{
			if ( RecoveryPointSelectionChanged != null )
			{
				RecoveryPointSelectionChanged( false );
			}
		}

		private void RecoveryPointSelected( object sender, System.EventArgs e )
		{
			UCtrlRecPointDate uctrlRPDate = sender as UCtrlRecPointDate;

			if ( RecoveryPointSelectionChanged != null )
			{
				// A date-view selection whose image is not in STATE_OK is reported as not
				// selected, so the date view's SelectedItem must not be null here; selections from
				// the other views are always reported as selected.
				if ( uctrlRPDate != null && uctrlRPDate.SelectedItem.ImageState != VProObj.eIMAGE_STATE.STATE_OK )
				{
					RecoveryPointSelectionChanged( false );
				}
				else
				{
					RecoveryPointSelectionChanged( true );
				}
			}
		}

        public bool ViewAllRecoveryPoint
        {
            get 
            { 
                if ( m_dateCtrl != null )
                {
                    return m_dateCtrl.ViewAllRecoveryPoint;
                }
                return false;
            }
            set 
            { 
                if ( m_dateCtrl != null )
                {
                    m_dateCtrl.ViewAllRecoveryPoint = value;
                }
            }
        }

		public void SetListBoxConextMenu( ContextMenuStrip contextMenu )
		{
			if ( m_dateCtrl != null )
			{
				// Only the date view's list gets the menu.
				m_dateCtrl.m_lvRecPoints.ContextMenuStrip = contextMenu;
			}
		}

        private void m_dateCtrl_ViewAllItemChecked(object sender, System.EventArgs e)
        {
            if (ViewAllItemChecked != null)
            {
                ViewAllItemChecked( sender, e );
            }
        }

		#region Windows Form Designer-generated code
		private void m_cmbxViewBy_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Each branch acts only when the view type really changes, so choosing the same entry
			// again does nothing.
			if ( m_cmbxViewBy.SelectedIndex == 0 )
			{
				if ( m_vbCurSelection != SelectionType.DATE )
				{
					m_vbCurSelection = SelectionType.DATE;
					m_dateTimePicker.Visible = true;
					// Listeners are told there is no selection before the new view is docked.
					RecoveryPointUnselected( null, null );
					ReplaceDisplayedControl(m_dateCtrl);
					// Only the date branch refreshes its view on the switch; the file and system
					// branches do not.
					m_dateCtrl.UpdateInfo();
					if ( SelectionMethodChanged != null )
					{
						SelectionMethodChanged( SelectionType.DATE );
					}
				}
			}
			else if ( m_cmbxViewBy.SelectedIndex == 1 )
			{
				if ( m_vbCurSelection != SelectionType.FILENAME )
				{
					m_vbCurSelection = SelectionType.FILENAME;
					// The file-name view hides the picker, while the date and system views show
					// it.
					m_dateTimePicker.Visible = false;
					RecoveryPointUnselected( null, null );
					ReplaceDisplayedControl(m_fileCtrl);
					if ( SelectionMethodChanged != null )
					{
						SelectionMethodChanged( SelectionType.FILENAME );
					}
				}
			}
			else if ( m_cmbxViewBy.SelectedIndex == 2 )
			{
				if ( m_vbCurSelection != SelectionType.SYSTEM )
				{
					m_vbCurSelection = SelectionType.SYSTEM;
					m_dateTimePicker.Visible = true;
					RecoveryPointUnselected( null, null );
					ReplaceDisplayedControl(m_systemCtrl);
					if ( SelectionMethodChanged != null )
					{
						SelectionMethodChanged( SelectionType.SYSTEM );
					}
				}
			}
		}

		private void ReplaceDisplayedControl( UCtrlRecPointBase uctrl )
		{
			if ( uctrl != null )
			{
				// Layout is suspended while the old view is removed and the new one is docked to
				// fill the panel, then performed once; Activated is called only after the view is
				// in place.
				this.SuspendLayout();
				m_pnlDetails.Controls.Remove( m_currentUCtrl );
				m_currentUCtrl = uctrl;
				m_currentUCtrl.Dock = DockStyle.Fill;
				m_pnlDetails.Controls.Add( m_currentUCtrl );
				this.ResumeLayout( false );
				this.PerformLayout();
				m_currentUCtrl.Activated();
			}
		}

		private void m_dateTimePicker_ValueChanged(object sender, System.EventArgs e)
		{
			// Forwards date changes to whichever view is shown; they are ignored before the first
			// switch.
			if ( m_currentUCtrl != null )
			{
				m_currentUCtrl.DatePickerValueChanged();
			}
		}

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// Designer placeholders such as "*Date" and "*View by:" are replaced by UserInit and
		/// LoadStrings.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_cmbxViewBy = new System.Windows.Forms.ComboBox();
			this.m_lblViewBy = new System.Windows.Forms.Label();
			this.m_pnlDetails = new System.Windows.Forms.Panel();
			this.m_dateTimePicker = new UCtrlDateTimePickerEx();
			this.SuspendLayout();
			// 
			// m_cmbxViewBy
			// 
			this.m_cmbxViewBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cmbxViewBy.FormattingEnabled = true;
			this.m_cmbxViewBy.Items.AddRange(new object[] {
            "*Date",
            "*File name",
            "*System"});
			this.m_cmbxViewBy.Location = new System.Drawing.Point(15, 23);
			this.m_cmbxViewBy.Name = "m_cmbxViewBy";
			this.m_cmbxViewBy.Size = new System.Drawing.Size(121, 21);
			this.m_cmbxViewBy.TabIndex = 1;
			this.m_cmbxViewBy.SelectedIndexChanged += new System.EventHandler(this.m_cmbxViewBy_SelectedIndexChanged);
			// 
			// m_lblViewBy
			// 
			this.m_lblViewBy.AutoSize = true;
			this.m_lblViewBy.Location = new System.Drawing.Point(12, 8);
			this.m_lblViewBy.Name = "m_lblViewBy";
			this.m_lblViewBy.Size = new System.Drawing.Size(51, 13);
			this.m_lblViewBy.TabIndex = 0;
			this.m_lblViewBy.Text = "*View by:";
			// 
			// m_pnlDetails
			// 
			this.m_pnlDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.m_pnlDetails.Location = new System.Drawing.Point(15, 48);
			this.m_pnlDetails.Name = "m_pnlDetails";
			this.m_pnlDetails.Size = new System.Drawing.Size(623, 248);
			this.m_pnlDetails.TabIndex = 3;
			// 
			// m_dateTimePicker
			// 
			this.m_dateTimePicker.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.m_dateTimePicker.BoldDates = new System.DateTime[0];
			this.m_dateTimePicker.CalendarMonthBackground = System.Drawing.SystemColors.ControlLight;
			this.m_dateTimePicker.CalendarTitleBackColor = System.Drawing.SystemColors.Desktop;
			this.m_dateTimePicker.DropDownAlign = System.Windows.Forms.LeftRightAlignment.Right;
			this.m_dateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.m_dateTimePicker.Location = new System.Drawing.Point(550, 22);
			this.m_dateTimePicker.Name = "m_dateTimePicker";
			this.m_dateTimePicker.Size = new System.Drawing.Size(88, 20);
			this.m_dateTimePicker.TabIndex = 2;
			this.m_dateTimePicker.ValueChanged += new System.EventHandler(this.m_dateTimePicker_ValueChanged);
			// 
			// UCtrlRecPointSelection
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.m_dateTimePicker);
			this.Controls.Add(this.m_cmbxViewBy);
			this.Controls.Add(this.m_lblViewBy);
			this.Controls.Add(this.m_pnlDetails);
			this.Name = "UCtrlRecPointSelection";
			this.Size = new System.Drawing.Size(653, 309);
			this.Load += new System.EventHandler(this.UCtrlRecPointSelection_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		#endregion
	}
}
