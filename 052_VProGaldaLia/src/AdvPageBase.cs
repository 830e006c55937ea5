/*
 * Serves as the base control for pages that react to a VProConnection and drive a sidebar task
 * group. AddComputerNodeChangeHandlers hooks five connection events to protected virtual handlers
 * that do nothing here, so derived pages override only the ones they need.
 * RemoveComputerNodeChangeHandlers detaches those handlers again. SetTaskEnabled and
 * SetTaskVisible find sidebar items by an integer id stored in each item's Tag. Title, TaskGroup,
 * Connection and Initialized are plain settable state the page keeps for its callers.
 */
using System;
using UI.Forms;
using System.ComponentModel;
using System.Windows.Forms;
using UI.Controls;
using UI.Themes;

namespace VPro.GaldaLia
{
	public class AdvPageBase : System.Windows.Forms.UserControl
	{
		private string m_sTitle;
		
		protected bool m_Initialized;
		protected VProConnection m_Connection;
		protected UI.Controls.PelvetroSidebarGroup m_TaskGroup;

		/// <summary>
		/// These delegate instances are created once, on the first AddComputerNodeChangeHandlers
		/// call, and are reused for every later subscribe and unsubscribe; a null
		/// AgentStatusChangedDel means none have been built yet.
		/// </summary>
		private VProConnection.AgentStatusChangedDelegate AgentStatusChangedDel;
		private VProConnection.JobCompletedChangedDelegate JobCompletedChangedDel;
		private VProConnection.VolumesChangedDelegate VolumesChangedDel;
		private VProConnection.ImageJobsChangedDelegate ImageJobsChangedDel;
		private VProConnection.StatusInfoChangedDelegate StatusInfoChangedDel;
		
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public AdvPageBase()
 		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();
			this.BackColor = BaseDialog.ContentAreaBackgroundColor;
		}

		public void AddComputerNodeChangeHandlers(VProConnection vProConn)
		{
			 // Detaching first stops repeated calls with the same connection from stacking
			 // duplicate subscriptions, so each event reaches its handler once.
			 RemoveComputerNodeChangeHandlers(vProConn);
			if (AgentStatusChangedDel == null)
			{
				AgentStatusChangedDel = new VProConnection.AgentStatusChangedDelegate(OnAgentStatusChange);
				JobCompletedChangedDel = new VProConnection.JobCompletedChangedDelegate(OnJobCompletedChange);
				VolumesChangedDel = new VProConnection.VolumesChangedDelegate(OnVolumesChanged);                
				ImageJobsChangedDel = new VProConnection.ImageJobsChangedDelegate(OnImageJobsChanged);
				StatusInfoChangedDel = new VProConnection.StatusInfoChangedDelegate(OnStatusInfoChanged);
			}
			
			vProConn.AgentStatusChanged += AgentStatusChangedDel;
			vProConn.JobCompletedChanged += JobCompletedChangedDel;
			vProConn.VolumesChanged += VolumesChangedDel;                
			vProConn.ImageJobsChanged += ImageJobsChangedDel;                 
			vProConn.StatusInfoChanged += StatusInfoChangedDel;
		}

		public void RemoveComputerNodeChangeHandlers(VProConnection vProConn)
		{
			// Before any Add call the delegates do not exist, so there is nothing to detach.
			if (AgentStatusChangedDel == null)
				return;

			vProConn.AgentStatusChanged		-= AgentStatusChangedDel;
			vProConn.JobCompletedChanged	-= JobCompletedChangedDel;
			vProConn.VolumesChanged			-= VolumesChangedDel;                
			vProConn.ImageJobsChanged		-=  ImageJobsChangedDel;                 
			vProConn.StatusInfoChanged		-= StatusInfoChangedDel;
		}

		protected virtual void OnAgentStatusChange(VProConnection vProConn)
		{}

		protected virtual void OnJobCompletedChange(VProConnection vProConn)
		{}
		
		protected virtual void OnVolumesChanged(VProConnection vProConn)
		{}

		protected virtual void OnImageJobsChanged(VProConnection vProConn)
		{}

		protected virtual void OnStatusInfoChanged(VProConnection vProConn, string statusDescription, int statusProgress)
		{}

		/// <summary>
		/// Enables or disables the first item in TaskGroup whose Tag equals id and repaints the
		/// tree; a missing group, an empty group or an unmatched id changes nothing. Each node must
		/// be a PelvetroSidebarItem with a boxed int Tag, or the cast throws.
		/// </summary>
		protected virtual void SetTaskEnabled(int id, bool enabled)
		{
			if (  ( null == TaskGroup )
				||( 0 == TaskGroup.Nodes.Count ) )
				return;
			
			foreach( UI.Controls.PelvetroSidebarItem item in TaskGroup.Nodes )
			{
				if( id != (int)item.Tag )
					continue;
				
				item.Enabled = enabled;
				TaskGroup.TreeControl.Refresh();
				// Stopping at the first match means any later items sharing the same id keep their
				// old state.
				break;
			}
		}

		/// <summary>
		/// Uses the same lookup as SetTaskEnabled, but toggles Visible.
		/// </summary>
		protected virtual void SetTaskVisible(int id, bool visible)
		{
			if (  ( null == TaskGroup )
				||( 0 == TaskGroup.Nodes.Count ) )
				return;
			
			foreach( UI.Controls.PelvetroSidebarItem item in TaskGroup.Nodes )
			{
				if( id != (int)item.Tag )
					continue;
				
				item.Visible = visible;
				TaskGroup.TreeControl.Refresh();
				break;
			}
		}


		public string Title
		{
			get{ return m_sTitle; }
			set{ m_sTitle = value; }
		}

		public UI.Controls.PelvetroSidebarGroup TaskGroup
		{
			get { return m_TaskGroup; }
			set { m_TaskGroup = value; }
		}
		
		public virtual void Activate(){}

		[Browsable(false)]
		public virtual VProAuto.IProtectorAuto Protector
		{
			get
			{
				// Without a connection there is no protector to hand out, so callers must handle
				// null.
				if(m_Connection == null) return null;				
				return m_Connection.Protector;
			}
		}

		[Browsable(false)]
		public virtual VProConnection Connection
		{
			get { return m_Connection; }
			set { m_Connection = value; }
		}

		public virtual void VolumesChanged() { }
		public virtual void JobsChanged() { }
		
		public virtual bool Initialized
		{
			get { return m_Initialized; }
			set { m_Initialized = value; }
		}

		/// <summary>
		/// Pages with no extra menu entries return null, and derived pages may override these.
		/// </summary>
		public virtual MenuItem[] ToolMenuItems { get{return null;} }
		public virtual MenuItem[] ViewMenuItems { get{return null;} }
	
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvPageBase));
			// 
			// AdvPageBase
			// 
			this.SuspendLayout();
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Name = "AdvPageBase";
			this.ResumeLayout(false);
		}
		#endregion
	} 
}
