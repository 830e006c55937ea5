using System;
using System.Security.Permissions;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;

namespace UI.Controls
{
	/// <summary>
	/// This tree tracks its own hot and active node instead of using the base highlighting. It
	/// fires item clicks for both mouse and keyboard, and re-seats hosted custom controls as it
	/// processes window messages.
	/// </summary>
	public class PelvetroSidebarTreeControl : TreeControl
	{
		#region Fields
		// A count from a Mouse_Enter event minus a Mouse_Leave event.  If it is above zero
		// then the mouse is inside the control...
		private int			mouseInsideCount = 0;                  
		private Node		theHotNode;								// The Node object mouse is currently hovering over, null otherwise
		private Node		theActiveNode;							// The currently active Node object after being clicked
		private bool		canRefreshCustCtrls = true;	// When this becomes FALSE, WndProc stops refreshing the custom controls
		private object		padlock = new object();		// Used for locking
		#endregion

		#region Constructor
		public PelvetroSidebarTreeControl()
		{
			InitializeSettings();
		}


		void InitializeSettings()
		{
			SetTreeControlStyle(Themes.Enterprise.PelvetroSidebar.TreeControlStyle);

			// Appearance Settings
			LineVisibility						= Themes.Enterprise.PelvetroSidebar.LineVisibility;
			BorderStyle							= Themes.Enterprise.PelvetroSidebar.BorderStyle;

			// Settings for Groups
			GroupHotTrack						= false;
			GroupBackColor						= Color.FromArgb(196,196,196);
			GroupGradientBack					= true;
			GroupGradientColoring				= TreeGradientColoring.FromTop;
			GroupSelectedBackColor				= Color.FromArgb(196,196,196);
			GroupSelectedNoFocusBackColor		= Color.FromArgb(196,196,196);
			GroupLineColor						= Color.Transparent;
			GroupFont							= Themes.Enterprise.PelvetroSidebar.GroupFont;
			GroupSelectedForeColor				= Color.Black;
			GroupIndentTop						= 12;
			GroupIndentBottom					= 17;
			GroupIndentLeft						= -6;
			GroupLineColor						= Color.White;

			// Settings for Group Items
			ImageGapRight						= 7;
			ImageGapLeft						= 5;
			LabelEdit							= false;
			ForeColor							= Color.FromArgb(51,102,204);
			Font								= Themes.Enterprise.PelvetroSidebar.ItemFont;
			UseHotFontStyle						= true;
			HotFontStyle						= FontStyle.Underline;
			UseSelectedFontStyle				= true;
			SelectedBackColor					= Color.FromArgb(196,196,196);
			SelectedForeColor					= Color.Black;
			TextRenderingHint					= TextRenderingHint.SystemDefault;

			// Settings for control
			BackColor							= Color.FromArgb(233,232,226);
		}
		#endregion

		#region Methods
		void SetActiveNode(Node node)
		{
			theActiveNode = node;
			Refresh();
		}

		void SetHotNode(Node node)
		{
			// The hot node is dropped while the pointer is outside, so a stale hover does not stay
			// highlighted.
			theHotNode = mouseInsideCount > 0 ? node : null;
			Refresh();
		}

		void FireEvent(PelvetroSidebarItem ssi)
		{
			if(ssi != null)
			{
				ssi.FireClickEvent();
				Refresh();
			}
		}

		public bool IsActiveNode(Node node)
		{
			// A null argument is never reported as active, even when no node is active.
			return theActiveNode != null && theActiveNode == node;
		}

		public bool IsHotNode(Node node)
		{
			return theHotNode != null && theHotNode == node;
		}



		#region Custom Control Methods
		/// <summary>
		/// Keeps custom controls properly seated in the sidebar window.  WndProc is an extremely low level way of
		/// attaching on to Windows messages sent to the PelvetroSidebar.  While refreshing is allowed, every message
		/// refreshes the custom controls before the default message handling runs.
		/// </summary>
		/// <param name="msg">The Windows message passed in WndProc</param>
		[SecurityPermission(SecurityAction.LinkDemand)]
 		protected override void WndProc(ref Message msg)
		{
			// Once WM_DESTROY is seen, refreshing stops for good, so child controls are not
			// re-seated while the handle is torn down. The check runs before the refresh, so the
			// destroy message itself is skipped.
			if(canRefreshCustCtrls && (msg.Msg == (int)Win32.Msgs.WM_DESTROY))
			{
				// This locking action is crude, but since this function is run sometimes prior to being loaded, we have
				// to prime the pump by locking and manually allowing refresh until the WM_DESTROY message comes along.
				lock(padlock) { canRefreshCustCtrls = false; }
			}

			if(canRefreshCustCtrls)
			{
				// Called for every message before the base handles it, so its cost is paid on each
				// one.
				RefreshCustomControls();
			}

			// Continue default Windows message handling
 			base.WndProc(ref msg);
		}
 
		void RefreshCustomControls()
		{
			foreach(Node n in Nodes)
			{
				// Exact type match: only top-level nodes of exactly this type are visited, and
				// subclasses are skipped.
				if(n.GetType() == typeof(PelvetroSidebarGroup))
				{
					((PelvetroSidebarGroup)n).RefreshCustomControls();
				}
			}
		}
		#endregion
		#endregion

		#region Events
		protected override void OnMouseMove(MouseEventArgs e)
		{
			// Use custom hotNode processing because the Node.CustomHighlighting eliminates the
			// default font highlighting when HTML font tags are used (i.e. calendar control).
			SetHotNode(GetNodeAt(e.Location));

			base.OnMouseMove(e);
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			Node clickedNode = GetNodeAt(e.Location);

			// The base handler is not invoked, so only sidebar items react to clicks; groups,
			// custom-control nodes and empty space do nothing.
			if(clickedNode != null)
			{
				// Bury items that can't be clicked...
				if(clickedNode is PelvetroSidebarItem)
				{
					SetActiveNode(clickedNode);
					FireEvent(clickedNode as PelvetroSidebarItem);
				}
			}
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			// This is a counter rather than a flag; SetHotNode clears the hot node unless it is
			// above zero.
			mouseInsideCount++;
			Cursor = System.Windows.Forms.Cursors.Hand;
			base.OnMouseEnter(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			mouseInsideCount--;

			// Force another refresh
			RefreshCustomControls();
			base.OnMouseLeave(e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			// Bury items that can't be clicked...
			base.OnKeyDown(e);
			if(SelectedNode is PelvetroSidebarItem)
			{
				if(e.KeyCode == Keys.Space || e.KeyCode == Keys.Return)
				{
					SetActiveNode(SelectedNode);
					FireEvent(SelectedNode as PelvetroSidebarItem);
				}
				else if(e.KeyCode == Keys.Prior 
					|| e.KeyCode == Keys.Next 
					|| e.KeyCode == Keys.Home 
					|| e.KeyCode == Keys.End 
					|| e.KeyCode == Keys.Up 
					|| e.KeyCode == Keys.Down)
				{
					// Need to capture these key events, to get the selected node and
					// re-seat the custom controls on the sidebar (TreeControl bug fix)
					RefreshCustomControls();
					Invalidate();
				}
			}
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp(e);
			if(e.KeyCode == Keys.Prior 
				|| e.KeyCode == Keys.Next 
				|| e.KeyCode == Keys.Home 
				|| e.KeyCode == Keys.End 
				|| e.KeyCode == Keys.Up 
				|| e.KeyCode == Keys.Down)
			{
				// Need to capture these key events, to get the selected node and
				// re-seat the custom controls on the sidebar (TreeControl bug fix)
				RefreshCustomControls();
				// Re-applies the current hot node to force a redraw after keyboard navigation.
				SetHotNode(theHotNode);
			}
		}
		#endregion
	}
}
